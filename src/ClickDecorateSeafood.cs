/*
 * Shows one seafood-shop decoration slot, refreshes its icon from saved purchases, and opens
 * either a buy-time popup or the decorate popup when clicked. Start caches components and calls
 * RefeshItem, which maps _type to a name key and runs CheckItemToUse; that reads
 * PlayerPrefs-backed counters, picks the sprite and may add this slot's bonus to the shared
 * GameSetting totals. On each enable, LoadPercentItem reads bonus percentages from the SQLite
 * table DecorateSeafood into GameSetting. A click refreshes the slot first, so isCountTime and
 * indexItemCountTime are current, then LoadPriceItem fills the static price arrays and picks the
 * popup. Each query opens its own connection through ConnectDB and closes it when done.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ClickDecorateSeafood : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
    public SqliteConnection _conn;

    public SqliteCommand _cmd;

    public SqliteDataReader _reader;

    /// <summary>
    /// Set in Awake, so when several slots exist it points at whichever one woke last.
    /// </summary>
    public static ClickDecorateSeafood instance;

    public Decorate_Type _type;

    public GameObject popupDecorate;

    public GameObject iconTime;

    public BuyTimeDecorate _buyTimeDecorate;

    /// <summary>
    /// Set by CheckItemToUse when a saved countdown key exists for this slot; LoadPriceItem reads
    /// it to pick the popup.
    /// </summary>
    private bool isCountTime;

    /// <summary>
    /// Zero-based slot of the running countdown: key suffix 1 gives 0, and so on.
    /// </summary>
    private int indexItemCountTime;

    private DecorateSeafood _decorateCake;

    /// <summary>
    /// Full countdown key, "Dem8" + name key + suffix, passed to the buy-time popup.
    /// </summary>
    private string keyCountTime;

    private Image _this_image;

    private Image _parent_this_image;

    private CountTimeDecorate _count_time;

    private string path = string.Empty;

    /// <summary>
    /// Local position captured in Start, so SetPositionButtonDecorate always offsets from the
    /// original spot instead of stacking offsets.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sets path to the database file under dataPath, or persistentDataPath on Android, and opens
    /// _conn. If that file is missing, it is first filled from the jar asset through a blocking WWW
    /// read. A path stored under PATH_DATABASE1_1_7 is used instead when that file exists.
    /// Exceptions are logged and not rethrown, so callers go on with whatever _conn holds.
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
            if (!System.IO.File.Exists(path))
            {
                WWW request = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!request.isDone)
                {
                }
                System.IO.File.WriteAllBytes(path, request.bytes);
            }
            // The stored path wins only if its file is still on disk; otherwise the local copy at
            // path is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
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
    /// Loads every row for one IdItem into the DecorateSeafoodData arrays, filling slots in read
    /// order from 0. Columns 3, 4, 5 and 8 feed coin price, gem price, time price and wait time. It
    /// then opens one of two popups and closes the reader and the connection.
    /// </summary>
    private void LoadPriceItem(int index)
    {
        int num = 0;
        ConnectDB();
        string cmdText = "select * from DecorateSeafood where IdItem=" + index;
        _cmd = new SqliteCommand(cmdText, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DecorateSeafoodData.PriceCoin[num] = _reader.GetInt32(3);
            DecorateSeafoodData.PriceGem[num] = _reader.GetInt32(4);
            DecorateSeafoodData.PriceTime[num] = _reader.GetInt32(5);
            DecorateSeafoodData.TimeWait[num] = _reader.GetInt32(8);
            num++;
        }
        // When a countdown is running, the buy-time popup gets the time price for that slot. For
        // example, a key with suffix 2 gives indexItemCountTime 1, so PriceTime[1] is used.
        if (isCountTime || iconTime.activeSelf)
        {
            _buyTimeDecorate.priceTime = DecorateSeafoodData.PriceTime[indexItemCountTime];
            _buyTimeDecorate.keyCountTime = keyCountTime;
            _buyTimeDecorate.type = _type;
            _buyTimeDecorate.gameObject.SetActive(value: true);
        }
        else
        {
            popupDecorate.SetActive(value: true);
        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Reads bonus percentages from the Rank 1 rows of two items: IdItem 1 feeds the set ending in
    /// 1 and IdItem 3 the set ending in 2. If several rows match, the last one read wins.
    /// </summary>
    private void LoadPercentItem()
    {
        ConnectDB();
        string cmdText = "select * from DecorateSeafood where IdItem = 1 and Rank = 1";
        _cmd = new SqliteCommand(cmdText, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Column 6 is the Wisk percent, column 7 the whole-set coin bonus and column 9 the
            // per-item coin bonus.
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }
        _reader.Close();
        // The same connection is reused for the second query; only the reader is closed between
        // them.
        string cmdText2 = "select * from DecorateSeafood where IdItem = 3 and Rank = 1";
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
    /// Runs on every enable, so the percentages are reloaded each time the slot becomes active.
    /// </summary>
    private void OnEnable()
    {
        LoadPercentItem();
    }

    private void Start()
    {
        _this_image = base.gameObject.GetComponent<Image>();
        // Saved before any repositioning, so it is the slot's starting local position.
        _vec_image = _this_image.transform.localPosition;
        _parent_this_image = base.gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decorateCake = popupDecorate.GetComponent<DecorateSeafood>();
        _this_image.enabled = GameSetting.isDecorate;
        RefeshItem();
        // Runs after RefeshItem, which may already have added this slot's bonus to the GameSetting
        // totals.
        UIDecorateControl.instace.UpdatePercent();
    }

    /// <summary>
    /// Finds the first countdown key with suffix 1 to 3 and shows the timer icon only while
    /// decorating. It then picks the parent sprite from the owned counters and the saved image
    /// choice. A running countdown overrides that sprite with the item being timed. Finally it adds
    /// this slot's bonus unless GameSetting.isLockAddPercent is set.
    /// </summary>
    private void CheckItemToUse(string nameKey, string nameImageLoad)
    {
        isCountTime = false;
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.HasKey("Dem8" + nameKey + (i + 1)))
            {
                _count_time.nameKey = nameKey + (i + 1);
                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem8" + nameKey + (i + 1);
                if (GameSetting.isDecorate)
                {
                    iconTime.SetActive(value: true);
                }
                else
                {
                    iconTime.SetActive(value: false);
                }
                break;
            }
        }
        // With no countdown key found, the icon is always hidden, whatever the decorate mode.
        if (!isCountTime)
        {
            iconTime.SetActive(value: false);
        }
        // Checks owned counters with suffixes 0 to 3. Any owned one moves the button, and the
        // saved image choice, if above 0, is shown and ends the loop. If suffix 0 is not owned, or
        // is owned with no saved image, Table and Flower show sprite 0 while the other types hide
        // their parent image.
        for (int j = 0; j < 4; j++)
        {
            if (DecorateSeafoodData.GetValues(nameKey + j) > 0)
            {
                SetPositionButtonDecorate();
                if (DecorateSeafoodData.GetImageUse(nameKey) > 0)
                {
                    _parent_this_image.enabled = true;
                    string name = nameImageLoad + DecorateSeafoodData.GetImageUse(nameKey);
                    _parent_this_image.sprite = LoadSprite(name);
                    break;
                }
                if (j == 0)
                {
                    if (_type != Decorate_Type.Table && _type != Decorate_Type.Flower)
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
                if (_type != Decorate_Type.Table && _type != Decorate_Type.Flower)
                {
                    _parent_this_image.enabled = false;
                }
                else
                {
                    _parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
                }
            }
        }
        // A countdown wins over the saved choice. With indexItemCountTime 0, sprite nameImageLoad
        // + 1 is shown.
        if (GameSetting.isDecorate && (isCountTime || iconTime.activeSelf))
        {
            _parent_this_image.enabled = true;
            string name2 = nameImageLoad + (indexItemCountTime + 1);
            _parent_this_image.sprite = LoadSprite(name2);
        }
        if (!GameSetting.isLockAddPercent)
        {
            CheckPercentCoinGem(nameKey);
        }
    }

    /// <summary>
    /// Moves the button 50 left and 50 up from its original position and shrinks it to 50 by 50.
    /// For example, a start of (100, 20) gives (50, 70), and repeat calls give the same result. Its
    /// first child image is turned on when there is one.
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
    /// Skipped in endless levels. Otherwise it counts the suffixes 0 to 3 that are owned and whose
    /// countdown has finished.
    /// </summary>
    private void CheckPercentCoinGem(string nameKey)
    {
        if (!GameSetting.isEndlessLv)
        {
            // Counts calls until the count reaches 5, which sets the lock. Starting from 0, the
            // fifth call sets it, and CheckItemToUse then stops calling this method.
            if (GameSetting.countAddPercent <= 5)
            {
                GameSetting.countAddPercent++;
                if (GameSetting.countAddPercent == 5)
                {
                    GameSetting.isLockAddPercent = true;
                }
            }
            int num = 0;
            GameSetting.isDecorateFull = false;
            GameSetting.isDecorateItem = false;
            for (int i = 0; i < 4; i++)
            {
                bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem8" + nameKey + i);
                if (DecorateSeafoodData.GetValues(nameKey + i) > 0 && flag)
                {
                    num++;
                }
            }
            // One or more ready items add the per-item bonus. Counters use set 1, and every other
            // type uses set 2.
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
            // Three or more ready items also add the whole-set coin bonus and mark the slot as
            // full.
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
    }

    /// <summary>
    /// Rebuilds the totals from zero over all five name keys. Each call below resets isDecorateFull
    /// and isDecorateItem first, so after this runs they reflect only the last key, _namePicture.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;
        CheckPercentCoinGem2(DecorateSeafoodData._nameChar);
        CheckPercentCoinGem2(DecorateSeafoodData._nameBottle);
        CheckPercentCoinGem2(DecorateSeafoodData._nameTable);
        CheckPercentCoinGem2(DecorateSeafoodData._nameTree);
        CheckPercentCoinGem2(DecorateSeafoodData._namePicture);
    }

    /// <summary>
    /// Works like CheckPercentCoinGem but is chosen by name key and ignores the endless-level check
    /// and the add counter. _nameChar and _nameBottle use set 1; the others use set 2.
    /// </summary>
    private void CheckPercentCoinGem2(string nameKey)
    {
        int num = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem8" + nameKey + i);
            if (DecorateSeafoodData.GetValues(nameKey + i) > 0 && flag)
            {
                num++;
            }
        }
        if (num > 0)
        {
            if (nameKey == DecorateSeafoodData._nameChar || nameKey == DecorateSeafoodData._nameBottle)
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
        // Fewer than 3 ready items stop here, before the whole-set bonus.
        if (num < 3)
        {
            return;
        }
        if (nameKey == DecorateSeafoodData._nameChar || nameKey == DecorateSeafoodData._nameBottle)
        {
            GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
        }
        else
        {
            GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
        }
        GameSetting.isDecorateFull = true;
    }

    /// <summary>
    /// LeftCounter maps to _nameBottle and RightCounter to _nameChar; the other three types map by
    /// their own names. A value outside these five cases does nothing.
    /// </summary>
    public void RefeshItem()
    {
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecorateSeafoodData._nameBottle, DecorateSeafoodData._nameBottle);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(DecorateSeafoodData._nameChar, DecorateSeafoodData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecorateSeafoodData._nameTable, DecorateSeafoodData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecorateSeafoodData._nameTree, DecorateSeafoodData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecorateSeafoodData._namePicture, DecorateSeafoodData._namePicture);
                break;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Ignored outside decorate mode or while the countdown's imgBox is showing.
        if (GameSetting.isDecorate && !_count_time.imgBox.gameObject.activeSelf)
        {
            // Refreshes first so LoadPriceItem sees the current countdown state.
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
            }
        }
    }

    /// <summary>
    /// Looks the name up in GameSetting.listSeafood and returns null when it is not found or the
    /// lookup throws.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite value = null;
        try
        {
            GameSetting.listSeafood.TryGetValue(name, out value);
        }
        catch (Exception)
        {
        }
        return value;
    }
}
