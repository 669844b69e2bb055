/*
 * Runs one clickable decoration spot. Its Decorate_Type picks an item name, and the spot reads
 * that item's owned, in-use and countdown state from PlayerPrefs through DecorateDonutData to
 * choose the parent Image's sprite from GameSetting.listDonut. A click loads price rows from the
 * SQLite DecorateDonut table into DecorateDonutData's static arrays, then opens either the
 * buy-time popup or the decorate popup. OnEnable reads bonus percentages into GameSetting.
 * CheckItemToUse adds per-spot bonuses into the shared GameSetting totals until a lock is set, and
 * CheckPercentCoinGemAll rebuilds those totals from zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.IO;

public class ClickDecorateDonut : MonoBehaviour, IPointerClickHandler {
    /// <summary>
    /// Each ConnectDB call replaces _conn, and every query reuses these fields, so callers close
    /// the reader before the connection.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Set in Awake, so when several spots exist it holds whichever spot woke last.
    /// </summary>
    public static ClickDecorateDonut instance;
    public Decorate_Type _type;
    public GameObject popupDecorate;
    public GameObject iconTime;

    public BuyTimeDecorate _buyTimeDecorate;

    /// <summary>
    /// isCountTime, indexItemCountTime and keyCountTime are set by CheckItemToUse and read by
    /// LoadPriceItem to fill the buy-time popup.
    /// </summary>
    private bool isCountTime = false;
    private int indexItemCountTime = 0;

    private DecorateDonut _decorateDonut;
    private string path = string.Empty;
    /// <summary>
    /// The local position captured in Start; SetPositionButtonDecorate offsets from it, so repeated
    /// calls do not drift.
    /// </summary>
    private Vector3 _vec_image = Vector3.zero;
    private string keyCountTime;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void ConnectDB()
    {
        try
        {
            // On Android the database file lives under persistentDataPath; if it is absent there,
            // it is copied out of the packaged assets through a jar:file URL.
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
              
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // The loop spins on the calling thread, blocking the frame until the bytes are
                // available.
                while (!loadDB.isDone) { }//Chờ Load hoàn thành

                File.WriteAllBytes(path, loadDB.bytes);
            }

            // A path stored under this PlayerPrefs key takes precedence, but only while that file
            // exists; otherwise the default path is used.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            else
                _conn = new SqliteConnection("URI=file:" + path);

            _conn.Open();

        }
        catch (Exception e)
        {
            // Exceptions are only logged and never rethrown, so callers go on with whatever _conn
            // holds.
            Debug.Log(e.ToString());
        }
    }

    private Image _this_image, _parent_this_image;
    private CountTimeDecorate _count_time;
    /// <summary>
    /// Unity runs OnEnable before Start on first activation, so LoadPercentItem has filled the
    /// percentages before RefeshItem can add bonuses here.
    /// </summary>
    void Start()
    {
        _this_image = this.gameObject.GetComponent<Image>();
        _vec_image = _this_image.transform.localPosition;

        _parent_this_image = this.gameObject.transform.parent.GetComponent<Image>();
        _count_time = iconTime.GetComponent<CountTimeDecorate>();
        _decorateDonut = popupDecorate.GetComponent<DecorateDonut>();

        // The clickable image itself is shown only in decorate mode.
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

    void CheckItemToUse(string nameKey, string nameImageLoad)
    {
        isCountTime = false;
        // Countdown keys are checked for suffixes 1 to 3, and the first one found wins; for
        // nameKey "table" with "Dem5table2" present, indexItemCountTime becomes 1 and
        // _count_time.nameKey becomes "table2".
        for (int i = 0; i < 3; i++)
        {

            if (PlayerPrefs.HasKey("Dem5" + nameKey + (i+1)))
            {
                _count_time.nameKey = nameKey + (i+1);
              
                isCountTime = true;
                indexItemCountTime = i;
                keyCountTime = "Dem5" + nameKey + (i + 1);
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

        // Ownership is checked for suffixes 0 to 3. The first owned item that also has an in-use
        // image sets the sprite to nameImageLoad plus that image number and ends the loop.
        for (int i = 0; i < 4; i++)
        {
            if (DecorateDonutData.GetValues(nameKey + i) > 0)
            {
                SetPositionButtonDecorate();

                if (DecorateDonutData.GetImageUse(nameKey) > 0)
                {
                    _parent_this_image.enabled = true;
                    string _img_name = nameImageLoad + DecorateDonutData.GetImageUse(nameKey);
                    _parent_this_image.sprite = LoadSprite(_img_name);
                
                    break;
                }
                else
                {
                    // Only index 0 sets the default look. LeftCounter, Flower and Machine hide the
                    // parent image, and the other types show the "0" sprite.
                    if (i == 0)
                    {
						if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.Flower || _type == Decorate_Type.Machine)
                        {
                            _parent_this_image.enabled = false;
                        }
                        else
                        {
                            _parent_this_image.sprite = LoadSprite(nameImageLoad + "0");
                        }
                        
                    }
                }
            }
            else
            {
                if (i == 0)
                {
                   
					if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.Flower || _type == Decorate_Type.Machine)
                    {
                        _parent_this_image.enabled = false;
                    }
                    else
                    {
                        _parent_this_image.sprite = LoadSprite(nameImageLoad + "0");
                    }
                    
                }
            }
        }

        // In decorate mode a running countdown overrides the sprite chosen above; with
        // indexItemCountTime 1 the sprite is nameImageLoad + "2".
        if (GameSetting.isDecorate)
        {
            if (isCountTime || iconTime.activeSelf)
            {
                _parent_this_image.enabled = true;
                string _img_name = nameImageLoad + (indexItemCountTime + 1);
                _parent_this_image.sprite = LoadSprite(_img_name);
            }
        }

        // Bonuses are added here only until the lock is set after four calls.
        if (!GameSetting.isLockAddPercent)
        {
            CheckPercentCoinGem(nameKey);
        }
        
    }

    public void SetPositionButtonDecorate()
    {
        // Shrinks the button to 50 by 50 and moves it 50 left and 50 up from the Start position,
        // then enables its first child's Image.
        _this_image.transform.localPosition = new Vector3(_vec_image.x - 50, _vec_image.y + 50, 0);
        _this_image.rectTransform.sizeDelta = new Vector2(50, 50);

        if (_this_image.transform.childCount > 0)
        {
            _this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Counts items whose owned value (suffix 0 to 3) is above zero and whose matching "Dem5"
    /// countdown SupportDecorate reports as finished, then adds bonuses to the GameSetting totals.
    /// </summary>
    private void CheckPercentCoinGem(string nameKey)
    {
        if (GameSetting.isEndlessLv)
            return;

        // The fourth increment sets the lock, once each of the room's four spots has added.
        if (GameSetting.countAddPercent <= 5)
        {
            GameSetting.countAddPercent++;
            if  (GameSetting.countAddPercent == 4)
            {
                //set lock 
                GameSetting.isLockAddPercent = true;
            }
        }
        int _countDeCorate = 0;

        // Both flags are reset on every call, so after several spots they describe only the spot
        // checked last.
        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool _checkFinistTime = SupportDecorate.CheckFinishTimeDecorate("Dem5" + nameKey + i);
            if (DecorateDonutData.GetValues(nameKey + i) > 0 && _checkFinistTime)
            {
                _countDeCorate++;
            }
        }
        // Any counted item adds the item bonus once, whatever the count. Counters use set 1 and
        // other types use set 2; for example, three counted Table items add PercentWisk2,
        // PercentCoinItem2 and PercentCoinAll2.
        if (_countDeCorate > 0)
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

        // Three or more counted items also add the full-set coin bonus.
        if (_countDeCorate >= 3)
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
    /// Totals are zeroed and then summed over the four item names. Because each call resets the
    /// flags, isDecorateFull and isDecorateItem end up reflecting _nameTree only.
    /// </summary>
    public void CheckPercentCoinGemAll()
    {
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;

        CheckPercentCoinGem2(DecorateDonutData._nameAnimal);
        CheckPercentCoinGem2(DecorateDonutData._nameCandy);
        CheckPercentCoinGem2(DecorateDonutData._nameTable);
        CheckPercentCoinGem2(DecorateDonutData._nameTree);
    }

    private void CheckPercentCoinGem2(string nameKey)
    {
        int _countDeCorate = 0;

        GameSetting.isDecorateFull = false;
        GameSetting.isDecorateItem = false;
        for (int i = 0; i < 4; i++)
        {
            bool _checkFinistTime = SupportDecorate.CheckFinishTimeDecorate("Dem5" + nameKey + i);
            if (DecorateDonutData.GetValues(nameKey + i) > 0 && _checkFinistTime)
            {
                _countDeCorate++;
            }
        }
        if (_countDeCorate > 0)
        {
            // Set 1 is chosen by the candy name, which RefeshItem maps to LeftCounter.
            if (nameKey == DecorateDonutData._nameCandy)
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

        if (_countDeCorate >= 3)
        {
            if (nameKey == DecorateDonutData._nameCandy)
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
        // RightCounter and unlisted types leave the spot's state untouched.
        switch (_type)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(DecorateDonutData._nameCandy, DecorateDonutData._nameCandy);
                break;
            case Decorate_Type.RightCounter:
                break;
            case Decorate_Type.Table:
                CheckItemToUse(DecorateDonutData._nameTable, DecorateDonutData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(DecorateDonutData._nameTree, DecorateDonutData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(DecorateDonutData._nameAnimal, DecorateDonutData._nameAnimal);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies each row for this IdItem into the next array slot, in the order the rows are
    /// returned: column 3 is the coin price, 4 the gem price, 5 the time price and 8 the wait time.
    /// </summary>
    private void LoadPriceItem(int index)
    {
        int i = 0;
        ConnectDB();
        string _query = "select * from DecorateDonut where IdItem=" + index;
        _cmd = new SqliteCommand(_query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DecorateDonutData.PriceCoin[i] = _reader.GetInt32(3);
            DecorateDonutData.PriceGem[i] = _reader.GetInt32(4);
            DecorateDonutData.PriceTime[i] = _reader.GetInt32(5);
            DecorateDonutData.TimeWait[i] = _reader.GetInt32(8);
            i++;
        }

		// While a countdown runs, the buy-time popup is filled with the price of the counting
		// item; otherwise the decorate popup opens.
		if (isCountTime || iconTime.activeSelf)
        {
            _buyTimeDecorate.priceTime = DecorateDonutData.PriceTime[indexItemCountTime];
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
    /// Set 1 comes from the rank 1 row of IdItem 1 and set 2 from the rank 1 row of IdItem 3, using
    /// columns 6, 7 and 9. If several rows match, the last one wins; if none match, the values stay
    /// as they were.
    /// </summary>
    private void LoadPercentItem()
    {
        ConnectDB();
        string _query = "select * from DecorateDonut where IdItem = 1 and Rank = 1";
        _cmd = new SqliteCommand(_query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PercentWisk1 = _reader.GetInt32(6);
            GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
            GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
        }
        _reader.Close();

        _query = "select * from DecorateDonut where IdItem = 3 and Rank = 1";
        _cmd = new SqliteCommand(_query, _conn);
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
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!GameSetting.isDecorate)
        {
            return;
        }
        //dang qua time return
        if (_count_time.imgBox.gameObject.activeSelf)
        {
            return;
        }
       

        // Refreshing first keeps the countdown fields current for LoadPriceItem; while the lock is
        // unset, this call can also add bonuses again.
        RefeshItem();
        _decorateDonut._typeName = _type;

		// These IdItem values (1, 3, 4, 5) select the price rows, and 1 and 3 match the rows
		// LoadPercentItem reads.
		switch (_type)
        {
            case Decorate_Type.LeftCounter:
                LoadPriceItem(1);
                break;
            case Decorate_Type.RightCounter:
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
    /// Returns null when the name is not in the dictionary, and also when the lookup throws.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            GameSetting.listDonut.TryGetValue(name, out sprite);
        }
        catch (System.Exception)
        {
        }
       
        return sprite;
    }

    /// <summary>
    /// Runs on every enable, so the percentages are read again from the database each time the spot
    /// is enabled.
    /// </summary>
    void OnEnable()
    {
        LoadPercentItem();
    }
}
