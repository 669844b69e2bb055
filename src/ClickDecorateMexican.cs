/*
 * Drives one clickable decoration slot in the Mexican decorate scene. It shows the in-use
 * decoration sprite and any running purchase timer, adds the slot's coin and wisk bonus
 * percentages into GameSetting, and on click opens either a timed-purchase panel or the decoration
 * popup with prices read from the DecorateMexican SQLite table. OnEnable loads the bonus
 * percentages for two item groups into GameSetting. Unity runs OnEnable before Start, so those
 * values are in place when Start caches components and calls RefeshItem. RefeshItem maps _type to
 * a name key and hands it to CheckItemToUse. Each database method opens its own connection through
 * ConnectDB and closes it when done.
 */
using UnityEngine;
using System;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System.Data;
using System.Linq;
using System.IO;
using UnityEngine.EventSystems;

public class ClickDecorateMexican : MonoBehaviour, IPointerClickHandler
{
    private string path = string.Empty;

    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public Decorate_Type _type;
    /// <summary>
    /// Awake assigns this, so when several slots exist it holds whichever one awoke last.
    /// </summary>
    public static ClickDecorateMexican instance;

    public GameObject popupDecorate;
    public GameObject iconTime;
    public BuyTimeDecorate _buyTimeDecorate;
    /// <summary>
    /// CheckItemToUse sets these three fields from the first timer key it finds, and LoadPriceItem
    /// later reads them to fill the buy-time panel.
    /// </summary>
    private bool isCountTime;
    private int indexItemCountTime;
    private DecorateMexican _decorateMexican;
    private string keyCountTime;
    private Image _this_image;
    private Image _parent_this_image;
    /// <summary>
    /// The button's original local position is captured once in Start, so SetPositionButtonDecorate
    /// always offsets from it rather than from its current position.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero;
    private CountTimeDecorate _count_time;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Uses dataPath on every platform except Android, which uses persistentDataPath. Errors are
    /// only logged, so _conn may stay unopened or null.
    /// </summary>
    void ConnectDB()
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

            // When no database file exists at the chosen path, the bundled copy is read from the
            // jar URI inside the package and written there, waiting until the load reports done.
            if (!File.Exists(path))
            {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone)
                {

                }
                File.WriteAllBytes(path, loadDB.bytes);
            }

            // A path stored under this PlayerPrefs key takes precedence when its file exists; the
            // copy step above still runs for the default path.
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
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Rows for the item id fill slot 0, then 1, and so on of the DecorateMexicanData arrays, in
    /// the order the reader returns them. Column ordinals 3, 4, 5 and 8 go to coin price, gem
    /// price, time price and wait time.
    /// </summary>
    private void LoadPriceItem(int index)
    {
        int indexI = 0;
        ConnectDB();

        string strCommand = "select * from DecorateMexican where IdItem=@IdItem";
        _cmd = new SqliteCommand(strCommand, _conn);
        _cmd.Parameters.AddWithValue("@IdItem", index);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            DecorateMexicanData.PriceCoin[indexI] = _reader.GetInt32(3);
            DecorateMexicanData.PriceGem[indexI] = _reader.GetInt32(4);
            DecorateMexicanData.PriceTime[indexI] = _reader.GetInt32(5);
            DecorateMexicanData.TimeWait[indexI] = _reader.GetInt32(8);
            indexI++;
        }

        // A running timer, found by CheckItemToUse or shown by the timer icon, opens the buy-time
        // panel with the price of the timed slot instead of the normal decoration popup.
        if (isCountTime || iconTime.activeSelf)
        {
            _buyTimeDecorate.priceTime = DecorateMexicanData.PriceTime[indexItemCountTime];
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
    /// Reads the rank-1 row of item 1 into the group-1 percentages and the rank-1 row of item 3
    /// into the group-2 percentages; if several rows match, the last one read wins.
    /// </summary>
    private void LoadPercentItem()
    {
        ConnectDB();

        string strCommand = "select * from DecorateMexican where IdItem = 1 and Rank = 1";
        _cmd = new SqliteCommand(strCommand, _conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }

        _reader.Close();
        string strCommand2 = "select * from DecorateMexican where IdItem = 3 and Rank = 1";
        _cmd = new SqliteCommand(strCommand2, _conn);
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

    void OnEnable()
    {
        LoadPercentItem();
    }

    void Start()
    {
        // Start needs an Image on this object and on its parent, a CountTimeDecorate on iconTime
        // and a DecorateMexican on popupDecorate.
        _this_image = this.gameObject.GetComponent<Image>();
        _vec_image = _this_image.transform.localPosition;
        _parent_this_image = this.gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decorateMexican = popupDecorate.GetComponent<DecorateMexican>();

        if (GameSetting.isDecorate)
        {
            _this_image.enabled = true;
        }
        else
        {
            _this_image.enabled = false;
        }

        // UpdatePercent runs after RefeshItem so the totals it shows already include this slot's
        // bonus.
        RefeshItem();
        UIDecorateControl.instace.UpdatePercent();
    }

    /// <summary>
    /// The first loop looks for timer keys with suffixes 1 to 3 and stops at the first match. With
    /// name key k and a stored key "Dem4k2", i is 1, so indexItemCountTime is 0-based 1,
    /// keyCountTime is "Dem4k2" and the timer's nameKey is "k2".
    /// </summary>
    private void CheckItemToUse(string nameKey, string nameImageLoad)
    {
        isCountTime = false;

        for (int i = 0; i < 3; i++)
        {            
            if (PlayerPrefs.HasKey("Dem4" + nameKey + (i + 1)))
            {
                _count_time.nameKey = nameKey + (i + 1);
                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem4" + nameKey + (i + 1);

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

        // Ownership is checked for suffixes 0 to 3. If any slot is owned and an in-use index above
        // 0 is stored, that sprite is shown and the loop stops. Otherwise, at i == 0, Table falls
        // back to sprite index 0 and the other types hide the parent image.
        for (int i = 0; i < 4; i++)
        {
            if (DecorateMexicanData.GetValues(nameKey + i) > 0)
            {
                SetPositionButtonDecorate();

                if (DecorateMexicanData.GetImageUse(nameKey) > 0)
                {
                    _parent_this_image.enabled = true;
                    string path = nameImageLoad + DecorateMexicanData.GetImageUse(nameKey);
                    _parent_this_image.sprite = LoadSprite(path);
                    break;
                }

                else if (i == 0)
                {
                    if (_type != Decorate_Type.Table)
                    {
                        _parent_this_image.enabled = false; 
                    }
                    else
                    {
                        _parent_this_image.sprite = LoadSprite(nameImageLoad +0);
                    }
                }
            }
            else if (i == 0)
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

        // In decorate mode a running timer overrides the sprite with the timed variant. For
        // example, indexItemCountTime 1 loads nameImageLoad + "2", the same suffix as the timer
        // key.
        if (GameSetting.isDecorate)
        {
            if (isCountTime || iconTime.activeSelf)
            {
                _parent_this_image.enabled = true;
                string path = nameImageLoad + (indexItemCountTime + 1);
                _parent_this_image.sprite = LoadSprite(path);
            }
        }

        // Bonuses are only added until CheckPercentCoinGem sets the lock.
        if (!GameSetting.isLockAddPercent)
        {
            CheckPercentCoinGem(nameKey);
        }
    }

    /// <summary>
    /// Moves the button 50 units left and up from its original position, shrinks it to 50 by 50,
    /// and enables the first child's Image if one exists. Repeated calls give the same result.
    /// </summary>
    public void SetPositionButtonDecorate()
    {
        _this_image.transform.localPosition = new Vector3(_vec_image.x - 50, _vec_image.y + 50, 0);
        _this_image.rectTransform.sizeDelta = new Vector2(50, 50);

        if(_this_image.transform.childCount > 0)
        {
            _this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    private void CheckPercentCoinGem(string nameKey)
    {
        if (GameSetting.isEndlessLv)
        {
            return;
        }

        // The counter rises by one per call while it is at most 5. Reaching 5 sets the lock, so
        // CheckItemToUse stops calling this method afterwards.
        if (GameSetting.countAddPercent <= 5)
        {
            GameSetting.countAddPercent++;
            if (GameSetting.countAddPercent == 5)
            {
                GameSetting.isLockAddPercent = true;
            }
        }

        int count = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;

        // A slot counts only when it is owned and SupportDecorate reports its "Dem4" timer as
        // finished.
        for (int i = 0; i < 4; i++)
        {
            bool checkTime = SupportDecorate.CheckFinishTimeDecorate("Dem4" + nameKey + i);
            if (DecorateMexicanData.GetValues(nameKey + i) > 0 && checkTime)
            {   
                count++;
            }
        }

        // Any counted slot adds the per-item wisk and coin bonus, and three or more also add the
        // full-set coin bonus. LeftCounter and RightCounter use group 1 and all other types use
        // group 2. For example, three finished Table slots add PercentWisk2, PercentCoinItem2 and
        // PercentCoinAll2. The two flags reflect only the most recent call.
        if (count > 0)
        {
            if(_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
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
        if (count >= 3)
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
    /// Rebuilds both totals from zero across all five name keys. It does not touch the add counter
    /// or the lock.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;

        CheckPercentCoinGem2(DecorateMexicanData._nameChar);
        CheckPercentCoinGem2(DecorateMexicanData._nameAnimal);
        CheckPercentCoinGem2(DecorateMexicanData._nameTable);
        CheckPercentCoinGem2(DecorateMexicanData._nameTree);
        CheckPercentCoinGem2(DecorateMexicanData._namePicture);
    }

    private void CheckPercentCoinGem2(string nameKey)
    {
        int count = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;


        for (int i = 0; i < 4; i++)
        {
            bool checkTime = SupportDecorate.CheckFinishTimeDecorate("Dem4" + nameKey + i);
            if (DecorateMexicanData.GetValues(nameKey + i) > 0 && checkTime)
            {
                count++;
            }
        }

        if (count > 0)
        {
            // Group 1 is chosen here by name key. _nameChar and _nameAnimal are the keys
            // RefeshItem uses for RightCounter and LeftCounter, so this matches the per-type
            // choice in CheckPercentCoinGem.
            if (nameKey == DecorateMexicanData._nameChar || nameKey == DecorateMexicanData._nameAnimal)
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
        if (count >= 3)
        {
            if (nameKey == DecorateMexicanData._nameChar || nameKey == DecorateMexicanData._nameAnimal)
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
    /// The same string serves as both the PlayerPrefs name key and the sprite-name prefix. Types
    /// without a case leave the slot unchanged.
    /// </summary>
    public void RefeshItem()
    {
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecorateMexicanData._nameAnimal, DecorateMexicanData._nameAnimal);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(DecorateMexicanData._nameChar, DecorateMexicanData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecorateMexicanData._nameTable, DecorateMexicanData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecorateMexicanData._nameTree, DecorateMexicanData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecorateMexicanData._namePicture, DecorateMexicanData._namePicture);
                break;
            default:
                break;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored outside decorate mode and while the timer's box image is showing.
        if (!GameSetting.isDecorate)
        {
            return;
        }

        if (_count_time.imgBox.gameObject.activeSelf)
        {
            return;
        }
            
        // RefeshItem runs first so the timer fields are current before LoadPriceItem reads them.
        // The item ids 1 to 5 follow the case order below.
        RefeshItem();
        _decorateMexican._typeName = _type;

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
    /// Looks the name up in GameSetting.listMexican. Any exception is discarded, and null is
    /// returned when the name is absent.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            GameSetting.listMexican.TryGetValue(name, out sprite);
        }
        catch (Exception)
        {

        }

        return sprite;
    }
}
