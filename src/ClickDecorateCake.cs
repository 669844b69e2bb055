/*
 * Drives one tappable decoration spot in the shop. When enabled, it reads bonus percentages from
 * the DecorateCake table. On start, it shows which item is placed or still waiting, and adds that
 * spot's bonus into the shared GameSetting totals. A tap re-evaluates the spot, tells the
 * DecorateCake popup which type to list, loads that type's price rows, and opens either the timer
 * purchase popup or the decoration popup. The connection, command and reader fields are shared by
 * the query methods, and each of those methods opens and closes them itself.
 */
using GameSupport;
using Mono.Data.Sqlite;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One component sits on each spot's button image, and its parent Image shows the placed
/// decoration.
/// </summary>
public class ClickDecorateCake : MonoBehaviour, IPointerClickHandler
{
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Assigned in Awake, so with several spots in a scene it holds whichever one awoke last;
    /// DecorateCake calls RefeshItem through it after a purchase.
    /// </summary>
    public static ClickDecorateCake instance;

    private string path = string.Empty;

    public Decorate_Type _type;

    public GameObject popupDecorate;

    public GameObject iconTime;

    public BuyTimeDecorate _buyTimeDecorate;
    /// <summary>
    /// Set by CheckItemToUse when a Dem2-prefixed key exists for item 1 to 3. indexItemCountTime is
    /// zero-based (0 means item 1), and keyCountTime holds the full prefixed key.
    /// </summary>
    private bool isCountTime = false;
    private int indexItemCountTime;
    private DecorateCake _decorateCake;
    private string keyCountTime;

    private Image _this_image;
    private Image _parent_this_image;
    private CountTimeDecorate _count_time;

    /// <summary>
    /// The button's local position captured in Start, so SetPositionButtonDecorate always offsets
    /// from the original spot and never from an already moved one.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero; 
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Picks the database file: under dataPath on other platforms, under persistentDataPath on
    /// Android. If the file is missing, it is copied out of the APK assets through a jar: URL, and
    /// the method blocks until the load is done. A path saved in PlayerPrefs wins when that file
    /// exists. Exceptions are only logged, which can leave _conn unopened for the caller.
    /// </summary>
    private void ConnectDB()
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
                path = Application.dataPath + "/" + GameConstan.dataName;
            else
                path = Application.persistentDataPath + "/" + GameConstan.dataName;

            if (!System.IO.File.Exists(path))
            {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone) { }
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            else
                _conn = new SqliteConnection("URI=file:" + path);
            _conn.Open();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Fills the shared DecorateCakeData arrays, one slot per returned row in reader order, for the
    /// given IdItem. Columns 3, 4, 5 and 8 become the coin price, gem price, timer price and wait
    /// hours. DecorateCake reads these arrays when it is enabled, so they are filled before either
    /// popup is activated.
    /// </summary>
    private void LoadPriceItem(int index)
    {
        int n = 0;
        ConnectDB();
        string script = "select * from DecorateCake where IdItem=@IdItem";

        _cmd = new SqliteCommand(script, _conn);
        _cmd.Parameters.AddWithValue("@IdItem", index);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            DecorateCakeData.PriceCoin[n] = _reader.GetInt32(3);
            DecorateCakeData.PriceGem[n] = _reader.GetInt32(4);
            DecorateCakeData.PriceTime[n] = _reader.GetInt32(5);
            DecorateCakeData.TimeWait[n] = _reader.GetInt32(8);
            n++;
        }

        // A pending timer routes to the timer purchase popup instead. Example: item 2 waiting
        // gives indexItemCountTime 1, so the popup gets PriceTime[1], which comes from the second
        // row read.
        if (isCountTime || iconTime.activeSelf)
        {
            _buyTimeDecorate.priceTime = DecorateCakeData.PriceTime[indexItemCountTime];
            _buyTimeDecorate.keyCountTime = keyCountTime;
            _buyTimeDecorate.type = _type;

            _buyTimeDecorate.gameObject.SetActive(true);
        }
        else
            popupDecorate.SetActive(true);

        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Loads two bonus sets from Rank 1 rows: IdItem 1 feeds set 1, which the counters use, and
    /// IdItem 3 feeds set 2, which the other spots use. Columns 6, 7 and 9 are the wisk, coin-all
    /// and coin-item percentages. If several rows match, the last one read wins.
    /// </summary>
    private void LoadPercentItem()
    {
        ConnectDB();
        string script = "select * from DecorateCake where IdItem = 1 and Rank = 1";

        _cmd = new SqliteCommand(script, _conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }

        _reader.Close();
        string script1 = "select * from DecorateCake where IdItem = 3 and Rank = 1";
        _cmd = new SqliteCommand(script1, _conn);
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
    /// OnEnable runs before Start, so the percentages are in place before Start's RefeshItem adds
    /// them into the totals.
    /// </summary>
    private void OnEnable()
    {
        LoadPercentItem();
    }

    /// <summary>
    /// Caches the button image, the parent decoration image, the countdown and the popup. The
    /// button shows only in decorate mode.
    /// </summary>
    void Start()
    {
        _this_image = gameObject.GetComponent<Image>();
        _vec_image = _this_image.transform.localPosition;
        _parent_this_image = gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decorateCake = popupDecorate.GetComponent<DecorateCake>();

        if (GameSetting.isDecorate)
            _this_image.enabled = true;
        else
            _this_image.enabled = false;
        
        RefeshItem();

        // Runs after RefeshItem, so this spot's bonus is already added to the totals when the
        // display updates.
        UIDecorateControl.instace.UpdatePercent();
    }

    /// <summary>
    /// Decides what the spot shows. First it checks keys Dem2+nameKey+1 to 3, and the first key
    /// found marks a pending timer. Next it scans owned flags nameKey+0 to 3: an owned item moves
    /// the button, and a stored in-use index shows sprite nameImageLoad+index, such as "table2". At
    /// i == 0 with nothing owned or chosen, non-Table spots hide the decoration and Table falls
    /// back to nameImageLoad+0. In decorate mode a pending timer overrides all of this.
    /// </summary>
    void CheckItemToUse(string nameKey, string nameImageLoad)
    {
        isCountTime = false;
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.HasKey("Dem2" + nameKey + (i + 1)))
            {
                _count_time.nameKey = nameKey + (i + 1);

                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem2" + nameKey + (i + 1);
                // The timer state is recorded either way; only the icon depends on decorate mode.
                if (GameSetting.isDecorate)
                    iconTime.SetActive(true);
                else
                    iconTime.SetActive(false);
                break;
            }
        }
        if (!isCountTime)
            iconTime.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            if (DecorateCakeData.GetValues(nameKey + i) > 0)
            {
                SetPositionButtonDecorate();
                if (DecorateCakeData.GetImageUse(nameKey) > 0)
                {
                    _parent_this_image.enabled = true;
                    string _path = nameImageLoad + DecorateCakeData.GetImageUse(nameKey);
                    _parent_this_image.sprite = LoadSprite(_path);
                    break;
                }
                else if (i == 0 && _type != Decorate_Type.Table)
                    _parent_this_image.enabled = false;
                else if (i == 0 && _type == Decorate_Type.Table)
                {
                    _parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
                }
            }
            else if (i == 0 && _type != Decorate_Type.Table)
                _parent_this_image.enabled = false;
            else if (i == 0 && _type == Decorate_Type.Table)
            {
                _parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
            }
        }

        if (GameSetting.isDecorate)
        {
            // Shows the item being waited for. Example: a key for item 3 gives indexItemCountTime
            // 2, so the sprite is nameImageLoad+3.
            if (isCountTime || iconTime.activeSelf)
            {
                _parent_this_image.enabled = true;
                string _path = nameImageLoad + (indexItemCountTime + 1);
                _parent_this_image.sprite = LoadSprite(_path);
            }
        }

        if (!GameSetting.isLockAddPercent)
            CheckPercentCoinGem(nameKey);
    }

    /// <summary>
    /// Marks a spot that already owns an item: the button shrinks to 50x50, moves 50 left and 50 up
    /// from its Start position, and its first child image, if any, is shown. DecorateCake also
    /// calls this on the spot it just bought for.
    /// </summary>
    public void SetPositionButtonDecorate()
    {
        _this_image.transform.localPosition = new Vector3(_vec_image.x - 50, _vec_image.y + 50, 0);
        _this_image.rectTransform.sizeDelta = new Vector2(50, 50);
        if (_this_image.transform.childCount > 0)
            _this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
    }
    /// <summary>
    /// Adds this spot's bonus to the running totals, except in endless levels, and never resets
    /// them. It counts owned items among indexes 0 to 3 whose Dem2 key SupportDecorate reports
    /// finished. A count of one or more adds the wisk and coin-item bonus; three or more also adds
    /// the coin-all bonus. Counters use set 1, the other spots set 2.
    /// </summary>
    void CheckPercentCoinGem(string nameKey)
    {
        if (GameSetting.isEndlessLv)
            return;
        // Counts additions. Starting from zero, the fifth call sets the lock, so CheckItemToUse
        // makes no further additions on later refreshes.
        if (GameSetting.countAddPercent <= 5)
        {
            GameSetting.countAddPercent++;
            if (GameSetting.countAddPercent == 5)
                GameSetting.isLockAddPercent = true;
        }
        int n = 0;
        // Both flags are reset per call, so after several calls they describe only the last spot
        // checked.
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool finishTime = SupportDecorate.CheckFinishTimeDecorate("Dem2" + nameKey + i);
            if (DecorateCakeData.GetValues(nameKey + i) > 0 && finishTime)
                n++;
        }

        if (n > 0)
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
        if (n >= 3)
        {
            if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
            else
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
            GameSetting.isDecorateFull = true;
        }
    }

    /// <summary>
    /// Rebuilds the totals from zero across all five keys without needing a spot instance or the
    /// lock. Crown and Bag use set 1, matching LeftCounter and RightCounter in the per-spot
    /// version. The two flags end up describing the Machine key, which is checked last.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;

        CheckPercentCoinGem2(DecorateCakeData._nameBag);
        CheckPercentCoinGem2(DecorateCakeData._nameCrown);
        CheckPercentCoinGem2(DecorateCakeData._nameTable);
        CheckPercentCoinGem2(DecorateCakeData._nameFlower);
        CheckPercentCoinGem2(DecorateCakeData._nameMachine);
    }
    void CheckPercentCoinGem2(string nameKey)
    {
        int n = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool finishTime = SupportDecorate.CheckFinishTimeDecorate("Dem2" + nameKey + i);
            if (DecorateCakeData.GetValues(nameKey + i) > 0 && finishTime)
                n++;
        }

        if (n > 0)
        {
            if (nameKey == DecorateCakeData._nameCrown || nameKey == DecorateCakeData._nameBag)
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
        if (n >= 3)
        {
            if (nameKey == DecorateCakeData._nameCrown || nameKey == DecorateCakeData._nameBag)
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
            else
                GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
            GameSetting.isDecorateFull = true;
        }
    }

    /// <summary>
    /// Maps the spot type to its data key and placed-sprite prefix. Table, Flower and Machine use
    /// prefixes that differ from the popup thumbnail prefixes in DecorateCake.
    /// </summary>
    public void RefeshItem()
    {
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecorateCakeData._nameCrown, DecorateCakeData._nameCrown);

                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(DecorateCakeData._nameBag, DecorateCakeData._nameBag);

                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecorateCakeData._nameTable, "table");
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecorateCakeData._nameFlower, "flower");
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecorateCakeData._nameMachine, "picture");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Taps are ignored outside decorate mode or while the countdown's imgBox is showing.
    /// RefeshItem runs first so isCountTime is current when LoadPriceItem picks a popup. _typeName
    /// is set before activation so the popup's OnEnable lists this type; IdItem 1 to 5 follows the
    /// type order.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!GameSetting.isDecorate)
            return;
        if (_count_time.imgBox.gameObject.activeSelf)
            return;
        RefeshItem();
        _decorateCake._typeName = _type;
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
            default:
                break;
        }
    }

    /// <summary>
    /// Returns null when the name is not in GameSetting.listCake; any exception also gives null.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            GameSetting.listCake.TryGetValue(name, out sprite);
        }
        catch (Exception)
        {
        }
        return sprite;
    }
}
