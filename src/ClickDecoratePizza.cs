/*
 * Shows one decoration spot in the shop and opens its buy popup when tapped, reading prices and
 * bonus percentages from the bundled SQLite database. OnEnable loads the bonus percentages first,
 * then Start sets up the spot's images from saved ownership, selection and build-timer keys and
 * adds this spot's bonus to the shared GameSetting totals. A tap refreshes that state, points the
 * shared DecoratePizza popup at this spot's type and loads that type's prices. Only then does it
 * open either the build-timer popup or the shop popup. The spot and the popup share state through
 * the static DecoratePizzaData arrays and GameSetting fields.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickDecoratePizza : MonoBehaviour, IPointerClickHandler
{
    public SqliteConnection _conn;

    public SqliteCommand _cmd;

    public SqliteDataReader _reader;

    private string path = string.Empty;

    /// <summary>
    /// Holds the last ClickDecoratePizza to run Awake; DecoratePizza calls RefeshItem through it
    /// after a purchase.
    /// </summary>
    public static ClickDecoratePizza instance;

    public Decorate_Type _type;

    public GameObject popupDecorate;

    public GameObject iconTime;

    public BuyTimeDecorate _buyTimeDecorate;

    /// <summary>
    /// Set by CheckItemToUse when one of this spot's three items has a saved build-timer key;
    /// LoadPriceItem reads it to choose which popup to open.
    /// </summary>
    private bool isCountTime;

    /// <summary>
    /// Zero-based slot of the item whose timer was found; slot 0 matches the timer key ending in 1.
    /// </summary>
    private int indexItemCountTime;

    private DecoratePizza _decoratePizza;

    private string keyCountTime;

    private Image _this_image;

    private Image _parent_this_image;

    /// <summary>
    /// Starting local position, captured in Start, so SetPositionButtonDecorate always offsets from
    /// the same point and repeated calls don't drift.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero;

    private CountTimeDecorate _count_time;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks the database file, copies it out of the APK's assets when it is missing on disk, and
    /// opens _conn; any exception is only logged, leaving _conn unopened.
    /// </summary>
    private void ConnectDB()
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            if (!File.Exists(path))
            {
                WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);

                while (!wWW.isDone)
                {
                }

                File.WriteAllBytes(path, wWW.bytes);
            }

            // A database path saved in PlayerPrefs takes precedence over the default path, but
            // only while that file still exists.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// The index is the IdItem value chosen in OnPointerClick (1 to 5, one per spot type). Rows are
    /// copied into the shared price arrays in the order the reader returns them, so slot 0 gets the
    /// first row.
    /// </summary>
    private void LoadPriceItem(int index)
    {
        int num = 0;
        ConnectDB();
        string cmdText = "select * from DecoratePizza where IdItem=" + index;
        _cmd = new SqliteCommand(cmdText, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DecoratePizzaData.PriceCoin[num] = _reader.GetInt32(3);
            DecoratePizzaData.PriceGem[num] = _reader.GetInt32(4);
            DecoratePizzaData.PriceTime[num] = _reader.GetInt32(5);
            DecoratePizzaData.TimeWait[num] = _reader.GetInt32(8);
            num++;
        }

        // The prices must be stored before either popup is activated, because activating
        // DecoratePizza runs its OnEnable, which fills the item slots from these arrays.
        if (isCountTime || iconTime.activeSelf)
        {
            // Charges the time price of the item currently building, using the slot saved by
            // CheckItemToUse.
            _buyTimeDecorate.priceTime = DecoratePizzaData.PriceTime[indexItemCountTime];
            _buyTimeDecorate.keyCountTime = keyCountTime;
            _buyTimeDecorate.type = _type;
            _buyTimeDecorate.gameObject.SetActive(true);
        }
        else
        {
            popupDecorate.SetActive(true);
        }

        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Reads the bonus columns (6 wisk, 7 full-set coin, 9 per-item coin) from the rank 1 rows of
    /// IdItem 1 and IdItem 3. The IdItem 1 row feeds set 1, used by the two counters, and the
    /// IdItem 3 row feeds set 2, used by every other spot. If several rows match, the last one read
    /// wins.
    /// </summary>
    private void LoadPercentItem()
    {
        ConnectDB();
        string cmdText = "select * from DecoratePizza where IdItem = 1 and Rank = 1";
        _cmd = new SqliteCommand(cmdText, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }

        _reader.Close();
        string cmdText2 = "select * from DecoratePizza where IdItem = 3 and Rank = 1";
        _cmd = new SqliteCommand(cmdText2, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PercentWisk2 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll2 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem2 = _reader.GetInt32(9);
        }

        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// OnEnable runs before Start, so the percentages are loaded before Start adds them to the
    /// totals.
    /// </summary>
    private void OnEnable()
    {
        LoadPercentItem();
    }

    private void Start()
    {
        _this_image = gameObject.GetComponent<Image>();
        _vec_image = _this_image.transform.localPosition;
        _parent_this_image = gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decoratePizza = popupDecorate.GetComponent<DecoratePizza>();
        // The spot's own button image is visible only while decorate mode is on.
        if (GameSetting.isDecorate)
        {
            _this_image.enabled = true;
        }
        else
        {
            _this_image.enabled = false;
        }

        RefeshItem();
        UIDecorateControl.instace.UpdatePercent();
    }

    /// <summary>
    /// Uses the keys nameKey plus a digit for ownership, "Dem7" plus that key for build timers, and
    /// GetImageUse(nameKey) for the item chosen for display. It also updates the parent image,
    /// which is what the player sees at the spot.
    /// </summary>
    private void CheckItemToUse(string nameKey, string nameImageLoad)
    {
        isCountTime = false;
        // Stops at the first slot, 1 to 3, that has a timer key. The timer icon is shown only in
        // decorate mode.
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.HasKey("Dem7" + nameKey + (i + 1)))
            {
                _count_time.nameKey = nameKey + (i + 1);
                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem7" + nameKey + (i + 1);
                if (GameSetting.isDecorate)
                {
                    iconTime.SetActive(true);
                }
                else
                {
                    iconTime.SetActive(false);
                }

                break;
            }
        }

        if (!isCountTime)
        {
            iconTime.SetActive(false);
        }

        // Checks ownership keys 0 to 3. An owned item moves the button into its corner, and a
        // selected item (image use above 0) replaces the parent sprite and ends the loop. When
        // slot 0 gets no selected item, Table spots show sprite 0 and other spots hide their
        // image.
        for (int j = 0; j < 4; j++)
        {
            if (DecoratePizzaData.GetValues(nameKey + j) > 0)
            {
                SetPositionButtonDecorate();
                if (DecoratePizzaData.GetImageUse(nameKey) > 0)
                {
                    _parent_this_image.enabled = true;
                    _parent_this_image.sprite = LoadSprite(nameImageLoad + DecoratePizzaData.GetImageUse(nameKey));
                    break;
                }

                if (j == 0)
                {
                    if (_type != Decorate_Type.Table)
                    {
                        _parent_this_image.enabled = false;
                    }
                    else
                    {
                        _parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
                    }
                }
            }
            else if (j == 0)
            {
                if (_type != Decorate_Type.Table)
                {
                    _parent_this_image.enabled = false;
                }
                else
                {
                    _parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
                }
            }
        }

        // While an item is still building in decorate mode, the spot previews it. For example, a
        // timer found on key ending in 2 gives indexItemCountTime 1 and loads sprite 2.
        if (GameSetting.isDecorate && (isCountTime || iconTime.activeSelf))
        {
            _parent_this_image.enabled = true;
            _parent_this_image.sprite = LoadSprite(nameImageLoad + (indexItemCountTime + 1));
        }

        // Once isLockAddPercent is set, later refreshes no longer add to the totals.
        if (!GameSetting.isLockAddPercent)
        {
            CheckPercentCoinGem(nameKey);
        }
    }

    /// <summary>
    /// Moves the button 50 units left and 50 up from its start and shrinks it to 50 by 50. The
    /// first child's image is enabled if the button has one.
    /// </summary>
    public void SetPositionButtonDecorate()
    {
        _this_image.transform.localPosition = new Vector3(_vec_image.x - 50f, _vec_image.y + 50f, 0f);
        _this_image.rectTransform.sizeDelta = new Vector2(50f, 50f);
        if (_this_image.transform.childCount > 0)
        {
            _this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Adds this spot's bonus to the shared totals. An item counts only if it is owned and
    /// SupportDecorate.CheckFinishTimeDecorate returns true for its timer key. One counted item
    /// adds the per-item wisk and coin bonus, and three or more also add the full-set coin bonus.
    /// </summary>
    private void CheckPercentCoinGem(string nameKey)
    {
        if (GameSetting.isEndlessLv)
        {
            return;
        }

        // Counts calls while adding percentages and locks further adding on the fifth call.
        // Starting from 0, calls one to five raise the count to 5 and set the lock.
        if (GameSetting.countAddPercent <= 5)
        {
            GameSetting.countAddPercent++;
            if (GameSetting.countAddPercent == 5)
            {
                GameSetting.isLockAddPercent = true;
            }
        }

        int num = 0;
        // These flags are reset on every call, so afterwards they describe only the spot checked
        // last.
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem7" + nameKey + i);
            if (DecoratePizzaData.GetValues(nameKey + i) > 0 && flag)
            {
                num++;
            }
        }

        if (num > 0)
        {
            if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
            {
                GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
            }
            else
            {
                GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
            }

            GameSetting.isDecorateItem = true;
        }

        if (num >= 3)
        {
            if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
            {
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
            }
            else
            {
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
            }

            GameSetting.isDecorateFull = true;
        }
    }

    /// <summary>
    /// Each spot type uses one DecoratePizzaData name for both its keys and its sprite prefix;
    /// other enum values do nothing.
    /// </summary>
    public void RefeshItem()
    {
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecoratePizzaData._nameDrink, DecoratePizzaData._nameDrink);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(DecoratePizzaData._nameFood, DecoratePizzaData._nameFood);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecoratePizzaData._nameTable, DecoratePizzaData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecoratePizzaData._nameTree, DecoratePizzaData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecoratePizzaData._namePicture, DecoratePizzaData._namePicture);
                break;
        }
    }

    /// <summary>
    /// Zeroes both totals and sums all five categories again, so the result does not depend on how
    /// many earlier adds took place.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;
        CheckPercentCoinGem2(DecoratePizzaData._nameDrink);
        CheckPercentCoinGem2(DecoratePizzaData._nameFood);
        CheckPercentCoinGem2(DecoratePizzaData._nameTable);
        CheckPercentCoinGem2(DecoratePizzaData._nameTree);
        CheckPercentCoinGem2(DecoratePizzaData._namePicture);
    }

    /// <summary>
    /// Does the same sum as CheckPercentCoinGem but chooses the set by key name instead of _type,
    /// and has no call counter or lock. Example: a drink spot with three counted items adds
    /// PercentWisk1 to wisk and PercentCoinItem1 plus PercentCoinAll1 to coin.
    /// </summary>
    private void CheckPercentCoinGem2(string nameKey)
    {
        int num = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem7" + nameKey + i);
            if (DecoratePizzaData.GetValues(nameKey + i) > 0 && flag)
            {
                num++;
            }
        }

        if (num > 0)
        {
            if (nameKey == DecoratePizzaData._nameDrink || nameKey == DecoratePizzaData._nameFood)
            {
                GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
            }
            else
            {
                GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
            }

            GameSetting.isDecorateItem = true;
        }

        if (num >= 3)
        {
            if (nameKey == DecoratePizzaData._nameDrink || nameKey == DecoratePizzaData._nameFood)
            {
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
            }
            else
            {
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
            }

            GameSetting.isDecorateFull = true;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!GameSetting.isDecorate)
        {
            return;
        }

        // Taps are ignored while the timer box image is showing.
        if (_count_time.imgBox.gameObject.activeSelf)
        {
            return;
        }

        // Refreshing first makes the timer fields current for LoadPriceItem's popup choice.
        // _typeName is set before the popup is activated because DecoratePizza.OnEnable builds its
        // list from it.
        RefeshItem();
        _decoratePizza._typeName = _type;
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                LoadPriceItem(1);
                break;
            case Decorate_Type.RightCounter:
                LoadPriceItem(2);
                break;
            case Decorate_Type.Table:
                LoadPriceItem(3);
                break;
            case Decorate_Type.Flower:
                LoadPriceItem(4);
                break;
            case Decorate_Type.Machine:
                LoadPriceItem(5);
                break;
        }
    }

    /// <summary>
    /// Looks the sprite up by name in GameSetting.listPizza. It returns null when the name is
    /// absent or the lookup throws.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite value = null;
        try
        {
            GameSetting.listPizza.TryGetValue(name, out value);
        }
        catch (Exception)
        {
        }

        return value;
    }
}
