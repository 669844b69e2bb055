/*
 * Drives one tappable decoration spot in the shop scene. When enabled it reads bonus percentages
 * from the DecorateIceCream table in the SQLite database. On Start and on each refresh it works
 * out from saved keys which item the spot shows and whether a purchase timer is running, then adds
 * that category's bonus to the shared GameSetting totals. A tap in decorate mode refreshes that
 * state, tells the DecorateCream popup which category it serves, and loads that category's prices
 * into the shared DecorateCreamData arrays. It then opens either the timer popup or the shopping
 * popup. The static instance field holds whichever spot ran Awake last.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.Events;
using GameSupport;
using System;
using System.Data.SqlClient;
#pragma warning disable 618

public class ClickDecorateCream : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Connection, command and reader are reused by every query below; each query method opens
    /// through ConnectDB and closes before returning.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public static ClickDecorateCream instance;
    public Decorate_Type _type;
    public GameObject popupDecorate;
    public GameObject iconTime;
    void Awake()
    {
        instance = this;
    }
    string path = string.Empty;
    public BuyTimeDecorate _buyTimeDecorate;
    /// <summary>
    /// Set by CheckItemToUse and read by LoadPriceItem, so a refresh must run before prices are
    /// loaded for these to describe the current spot.
    /// </summary>
    private bool isCountTime;
    /// <summary>
    /// Zero-based: a timer key ending in 1 gives 0, which is the price slot and, plus one, the
    /// sprite suffix.
    /// </summary>
    private int indexItemCountTime;
    //Open Sqlite Database, copying it first if it doesn't exist
    void ConnectDB()
    {
        try
        {
            // Android reads from persistentDataPath because the packaged copy sits inside the APK
            // and is reached only through the jar URL below; other platforms read next to the game
            // data.
            if(Application.platform!=RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            if (!System.IO.File.Exists(path))
            {
                // Copies the packaged database out on first run; the empty loop blocks the calling
                // frame until the bytes have arrived.
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);  // this is the path to your StreamingAssets in android
                while (!loadDB.isDone)
                { }
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }
            // A path saved under this PlayerPrefs key takes priority over the computed one, but
            // only when a file exists there.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7")&& System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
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
            // Failures are only logged, so the query methods that follow run with whatever _conn
            // holds.
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Fills the shared price arrays for one category (IdItem 1 to 5) in the order the rows come
    /// back, so row n lands in slot n. Columns 3, 4, 5 and 8 go to PriceCoin, PriceGem, PriceTime
    /// and TimeWait. For example, three rows for IdItem 3 fill slots 0 to 2, which DecorateCream
    /// reads as items 1 to 3.
    /// </summary>
    void LoadPriceItem(int index)
    {
        int count = 0;
        ConnectDB();
        string sqlQuery;
        sqlQuery = "select * from DecorateIceCream where IdItem=@idItem";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _cmd.Parameters.AddWithValue("@idItem", index);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DecorateCreamData.PriceCoin[count] = _reader.GetInt32(3);
            DecorateCreamData.PriceGem[count] = _reader.GetInt32(4);
            DecorateCreamData.PriceTime[count] = _reader.GetInt32(5);
            DecorateCreamData.TimeWait[count] = _reader.GetInt32(8);
            count++;
        }
        // isCountTime and keyCountTime come from the RefeshItem call OnPointerClick makes just
        // before this, so the timer popup gets the price of the item whose wait is running.
        if (isCountTime||iconTime.activeSelf)
        {
            _buyTimeDecorate.priceTime = DecorateCreamData.PriceTime[indexItemCountTime];
            _buyTimeDecorate.keyCountTime = keyCountTime;
            _buyTimeDecorate.type = _type;
            _buyTimeDecorate.gameObject.SetActive(true);
        }
        else
        {
            // The shopping popup is activated only after the arrays are filled, because its
            // OnEnable builds the price rows from them.
            popupDecorate.SetActive(true);
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Reads the rank 1 rows of IdItem 1 and 3 into two bonus sets from columns 6, 7 and 9. Set 1
    /// serves the LeftCounter and RightCounter spots; set 2 serves the other three. With several
    /// rows the last one wins; with none, the earlier values stay.
    /// </summary>
    void LoadPercentItem()
    {
        ConnectDB();
        string sqlQuery;
        sqlQuery = "select * from DecorateIceCream where IdItem = 1 and Rank = 1";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }

        _reader.Close();
        string sqlQuery2;
        sqlQuery2 = "select * from DecorateIceCream where IdItem = 3 and Rank = 1";
        _cmd = new SqliteCommand(sqlQuery2, _conn);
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
        // OnEnable runs before Start, so the percentages are in place before Start's RefeshItem
        // adds this spot's bonus.
        LoadPercentItem();
    }
    // Use this for initialization
    private Image _this_image;
    private Image _parent_this_image;
    /// <summary>
    /// Caches components and the button's starting local position, which SetPositionButtonDecorate
    /// offsets from. The spot's own image shows only in decorate mode, and UpdatePercent is called
    /// after RefeshItem has added this spot's bonus.
    /// </summary>
    void Start()
    {
        _this_image = this.gameObject.GetComponent<Image>();
        _vec_image = _this_image.transform.localPosition;
        _parent_this_image = this.gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decorateCream = popupDecorate.GetComponent<DecorateCream>();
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
    private DecorateCream _decorateCream;
    private string keyCountTime;
    
    private void CheckItemToUse(string nameKey, string nameImageLoad)//Name key trong bang asset
    {
        isCountTime = false;
        // Looks for a timer key 'Dem9' plus nameKey plus 1 to 3. The first one found fills the
        // running-timer fields and hands the key suffix to the countdown component; the timer icon
        // appears only in decorate mode.
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.HasKey("Dem9" + nameKey + (i + 1)))
            {
                _count_time.nameKey = nameKey + (i+1);
                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem9" + nameKey + (i+1);
                if(GameSetting.isDecorate == true)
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
        if (isCountTime==false)
        {
            iconTime.SetActive(false);
        }
        // Scans slots 0 to 3. Any owned slot moves the button aside, and an owned slot with a
        // chosen item (GetImageUse above zero) shows that sprite and stops. Otherwise, at slot 0
        // the Table spot falls back to its '0' sprite and other spots hide the image.
        for (int i = 0; i < 4; i++)
        {
            if(DecorateCreamData.GetValues(nameKey+i)>0)
            {
                SetPositionButtonDecorate();
                if(DecorateCreamData.GetImageUse(nameKey)>0)
                {
                    _parent_this_image.enabled = true;
                    _parent_this_image.sprite = LoadSprite(nameImageLoad + DecorateCreamData.GetImageUse(nameKey));
                    break;
                }
                else
                {
                    if(i==0)
                    {
                        if(_type != Decorate_Type.Table)
                        {
                            _parent_this_image.enabled = false;
                        }
                        else//Default table 
                        {
                            _parent_this_image.sprite = LoadSprite(nameImageLoad + "0");
                        }
                    }
                }
            }
            else
            {
                if(i==0)
                {
                    if (_type != Decorate_Type.Table)
                    {
                        _parent_this_image.enabled = false;
                    }
                    else//Default table 
                    {
                        _parent_this_image.sprite = LoadSprite(nameImageLoad + "0");
                    }
                }
            }
        }
        // In decorate mode a running timer overrides the choice above and shows the item being
        // waited on. For example, a key ending in 2 gives indexItemCountTime 1, and the sprite
        // becomes nameImageLoad plus '2'.
        if (GameSetting.isDecorate)
        {
            if (isCountTime  || iconTime.activeSelf)
            {
                _parent_this_image.enabled = true;
                _parent_this_image.sprite = LoadSprite(nameImageLoad + (indexItemCountTime + 1));
            }
        }
        // Bonus is added only while isLockAddPercent is false; CheckPercentCoinGem sets it on its
        // fifth counted call.
        if(!GameSetting.isLockAddPercent)
        {
            CheckPercentCoinGem(nameKey);
        }
    }
    /// <summary>
    /// Moves the tap button 50 units left and up from the cached start and shrinks it to 50 by 50;
    /// for example, (100, 20) becomes (50, 70). Because it offsets from the cached start, repeated
    /// calls land on the same spot. It also shows the first child's image.
    /// </summary>
    public void SetPositionButtonDecorate()
    {
        _this_image.transform.localPosition = new Vector3(_vec_image.x-50, _vec_image.y + 50, 0);
        _this_image.rectTransform.sizeDelta = new Vector2(50, 50);
        if(_this_image.transform.childCount>0)
        {
            _this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
    }
   
    /// <summary>
    /// Adds this spot's category bonus to the shared totals without resetting them, so each call
    /// stacks. Endless levels add nothing, and countAddPercent locks further additions once it
    /// reaches 5. A slot counts when its saved value is positive and SupportDecorate reports its
    /// timer finished. One or more counted slots add the item bonus; three or more also add the
    /// full-set coin bonus. For example, a Table with 3 slots adds PercentWisk2 and
    /// PercentCoinItem2 + PercentCoinAll2.
    /// </summary>
    private void CheckPercentCoinGem(string nameKey)
    {
        if (GameSetting.isEndlessLv)
            return;
        if (GameSetting.countAddPercent <=5)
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
        for (int i = 0; i < 4; i++)
        {
            bool isFinishTime = SupportDecorate.CheckFinishTimeDecorate("Dem9" + nameKey + i);
            if (DecorateCreamData.GetValues(nameKey + i) > 0 && isFinishTime)
            {
                count++;
            }
        }
        
        if (count > 0)
        {
            if (_type==Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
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
            if (_type==Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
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
    /// Recomputes the totals from zero over all five categories, with the same counting but no
    /// five-call lock. Each CheckPercentCoinGem2 call resets isDecorateFull and isDecorateItem, so
    /// afterwards they describe only the last category, the picture one.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;
        CheckPercentCoinGem2(DecorateCreamData._nameCandy);
        CheckPercentCoinGem2(DecorateCreamData._nameAnimal);
        CheckPercentCoinGem2(DecorateCreamData._nameTable);
        CheckPercentCoinGem2(DecorateCreamData._nameFlower);
        CheckPercentCoinGem2(DecorateCreamData._namePicture);
    }
    private void CheckPercentCoinGem2(string nameKey)
    {
        int count = 0;
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool isFinishTime = SupportDecorate.CheckFinishTimeDecorate("Dem9" + nameKey + i);
            if (DecorateCreamData.GetValues(nameKey + i) > 0 && isFinishTime)
            {
                count++;
            }
        }
        if (count > 0)
        {
            // Candy and animal take set 1, matching the LeftCounter/RightCounter choice in
            // CheckPercentCoinGem.
            if (nameKey == DecorateCreamData._nameCandy || nameKey == DecorateCreamData._nameAnimal)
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
            if (nameKey == DecorateCreamData._nameCandy || nameKey == DecorateCreamData._nameAnimal)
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
    public void RefeshItem()
    {
        // Each spot type maps to one category key, used both as the save-key prefix and the sprite
        // prefix; other types do nothing.
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecorateCreamData._nameCandy, DecorateCreamData._nameCandy);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(DecorateCreamData._nameAnimal, DecorateCreamData._nameAnimal);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecorateCreamData._nameTable, DecorateCreamData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecorateCreamData._nameFlower, DecorateCreamData._nameFlower);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecorateCreamData._namePicture, DecorateCreamData._namePicture);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Taps count only in decorate mode and while the countdown box is hidden. _typeName is set
    /// before LoadPriceItem activates the popup, because the popup's OnEnable builds the list for
    /// that type. IdItem 1 to 5 follows the same type order as RefeshItem.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameSetting.isDecorate ==false)
        {
            return;
        }
        if (_count_time.imgBox.gameObject.activeSelf)
        {
            return;
        }
        RefeshItem();
        _decorateCream._typeName = _type;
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
    /// Looks the name up in GameSetting.listCream; a missing name yields null, which callers assign
    /// as the sprite.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite cream = null;
        try
        {
            GameSetting.listCream.TryGetValue(name, out cream);
        }
        catch (Exception e)
        {
        }
        return cream;
    }
    /// <summary>
    /// Set once in Start; SetPositionButtonDecorate always offsets from this value rather than the
    /// current position.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero;
    private CountTimeDecorate _count_time;
}
