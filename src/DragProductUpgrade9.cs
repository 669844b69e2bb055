/*
 * Runs one shop button that upgrades a single piece of kitchen equipment or topping. Start reads
 * the owned level for the chosen Product_Type9 and shows matching icons. It then calls LoadInfo,
 * which queries the next rank's row in UpgradeIceCream to fill the price, gem price, unlock level
 * and recommend flag. It greys the button when the player's coins plus convertible gems fall
 * short. ClickButton opens either a locked-info popup or the SetInforProduct9 detail popup, and
 * ShowConvertPopup offers to pay the coin shortfall in gems. LoadInfo and ShowInfo each reopen the
 * database through ConnectDB and close it afterwards.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.IO;
using System;
using System.Data;
using UnityEngine.UI;

public class DragProductUpgrade9 : MonoBehaviour {



    /// <summary>
    /// Popup used by ShowConvertPopup both to confirm a gem-for-coin purchase and to send the
    /// player to the gem shop.
    /// </summary>
    public UIPopupNotEnough uiPopupNotEnough;

    /// <summary>
    /// Each sprite array below is indexed 0 to 2 by Start, so each needs at least three entries for
    /// the type this button serves. Only the array matching _type9 is ever touched.
    /// </summary>
    [SerializeField]
    GameObject[] WafflePan;

    [SerializeField]
    GameObject[] WaffleDish;

    [SerializeField]
    GameObject[] Waffle;

    [SerializeField]
    GameObject[] CreamWaffle;

    [SerializeField]
    GameObject[] Sauce;

    [SerializeField]
    GameObject[] Cherry;

    [SerializeField]
    GameObject[] CookieDough;

    [SerializeField]
    GameObject[] CookiePan;

    [SerializeField]
    GameObject[] CookieDish;

    [SerializeField]
    GameObject[] CreamCookie;

    [SerializeField]
    GameObject[] Chocolate;

    [SerializeField]
    GameObject[] Sprinkes;

    [SerializeField]
    GameObject[] BeerMachine;

    [SerializeField]
    GameObject[] Beer;


    /// <summary>
    /// Player level needed to buy the next rank, read from column 3 in LoadInfo. At max rank
    /// LoadInfo is skipped, so it keeps its inspector or earlier value.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Set by Start and updateState from the level check; ClickButton uses it to choose between the
    /// locked-info popup and the upgrade popup.
    /// </summary>
    public bool unlock;
    /// <summary>
    /// Display name passed to popups and change logs. Start overwrites the database name with
    /// localized text because it assigns after LoadInfo has run.
    /// </summary>
    string _nameItem;
    /// <summary>
    /// Local database file path chosen per platform in ConnectDB.
    /// </summary>
    string path = string.Empty;
    public GameObject popupInfo;
    /// <summary>
    /// Product key matched against the IdProduct column in every query.
    /// </summary>
    public int idProduct;

    /// <summary>
    /// Connection, command and reader are shared fields reused by LoadInfo and ShowInfo; each of
    /// those calls replaces them and closes reader and connection before returning.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// txt1 to txt4 are the popup's level and value labels, filled by OnShowPopupUpgrade in a
    /// layout that depends on the product type.
    /// </summary>
    public Text txtPrice;
    public Text txt1;
    public Text txt2;
    public Text txt3;
    public Text txt4;
    /// <summary>
    /// Price block hidden when the item reaches rank 3, at the same time iconBest is shown.
    /// </summary>
    public GameObject objPrice;
    /// <summary>
    /// Badge shown when the next rank's row has recommend flag 1.
    /// </summary>
    public GameObject recoment;
    /// <summary>
    /// Detail popup component, assigned only in OnShowPopupUpgrade; ShowConvertPopup's confirm
    /// callback calls Upgrade on it, so the detail popup must have been opened first.
    /// </summary>
    SetInforProduct9 infoProduct;
    public Product_Type9 _type9;
    public Image coinIcon;

    /// <summary>
    /// Max-rank marker; ClickButton also checks whether it is active to ignore clicks once nothing
    /// is left to buy.
    /// </summary>
    public GameObject iconBest;
    /// <summary>
    /// Disabled when the item is still level-locked.
    /// </summary>
    public AnimationButton animate;
    /// <summary>
    /// Set only in the gem-conversion confirm callback to mark the purchase as paid partly with
    /// gems.
    /// </summary>
    public bool isBuyConvert;
    /// <summary>
    /// Coin price (column 5) and gem price (column 6) of the next rank, filled by LoadInfo and used
    /// by the affordability checks and the convert popup.
    /// </summary>
    int price;
    int priceGem;
    /// <summary>
    /// Recommend flag from column 7; the value 1 shows the recommend badge and style.
    /// </summary>
    public int indexRecoment;


    /// <summary>
    /// Chooses the database file and opens _conn. On Android the file lives under
    /// persistentDataPath, and if it is missing it is copied out of the packaged APK assets first.
    /// On other platforms dataPath is used. Any exception is only logged, so callers go on with
    /// whatever _conn then holds.
    /// </summary>
    public void ConnectDB()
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
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);   // lay du lieu tu thu muc StreamingAssets xuong   

                // Blocks the main thread until the copy source is fully read, so WriteAllBytes
                // below never receives partial data.
                while (!loadDB.isDone) { }

                File.WriteAllBytes(path, loadDB.bytes);
            }
 // A path stored under this PlayerPrefs key takes priority over the default path, but only when
 // that file still exists.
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
    /// Refreshes the button from saved progress; updateGrade calls it again after an upgrade. Pan
    /// and dish cases show one active sprite per owned unit, so a count of 2 enables slots 0 and 1
    /// and hides slot 2. Topping and machine cases show only the sprite for the current rank, so
    /// rank 2 enables slot 1 alone with sprite name plus "2", and rank 0 shows none. Below rank 3,
    /// the next rank's price row is loaded; at rank 3 the price is replaced by the max marker.
    /// </summary>
    void Start()
    {
        priceGem = 0;
        indexRecoment = 0;
        switch (_type9)
        {
            case Product_Type9.WafflePan:
                // Stores the count in GameSetting so OnShowPopupUpgrade can read it later without
                // a new lookup; every case below does the same with its own field.
                GameSetting.Round_Pan_Num = CreamData.GetValues("PanWaffle");
            
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Round_Pan_Num)
                    {
                        WafflePan[i].SetActive(true);
                        WafflePan[i].GetComponent<Image>().sprite = LoadImage("pan-waffle");
                    }
                    else
                    {
                        WafflePan[i].SetActive(false);
                    }
                }
                if (GameSetting.Round_Pan_Num < 3)
                {
                    // Rank stored in the table is one above the owned count, for example owning 1
                    // pan loads the Rank 2 row.
                    LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item107");

                break;
            case Product_Type9.CookiePan:
                GameSetting.Square_Pan_Num = CreamData.GetValues("PanCookie");

                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Square_Pan_Num)
                    {
                        CookiePan[i].SetActive(true);
                        CookiePan[i].GetComponent<Image>().sprite = LoadImage("pan-cookie");
                    }
                    else
                    {
                        CookiePan[i].SetActive(false);
                    }
                }
                if (GameSetting.Square_Pan_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Square_Pan_Num + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item108");

                break;
            case Product_Type9.WaffleDish:
                GameSetting.Dish_Bugger_Num = CreamData.GetValues("DishWaffle");

                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Bugger_Num)
                    {
                        WaffleDish[i].SetActive(true);
                        WaffleDish[i].GetComponent<Image>().sprite = LoadImage("dish-waffle");
                    }                   
                    else
                    {
                        WaffleDish[i].SetActive(false);
                    }
                }
                if (GameSetting.Dish_Bugger_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Dish_Bugger_Num + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item105");

                break;
            case Product_Type9.CookieDish:
                GameSetting.Dish_Hotdog_Num = CreamData.GetValues("DishCookie");
               
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Hotdog_Num)
                    {
                        CookieDish[i].SetActive(true);
                        CookieDish[i].GetComponent<Image>().sprite = LoadImage("dish-cookie");
                    }                  
                    else
                    {
                        CookieDish[i].SetActive(false);
                    }
                }
                if (GameSetting.Dish_Hotdog_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item106");

                break;
           
            case Product_Type9.Waffle:
                CreamData.WaffleUp = CreamData.GetValues("WaffleUp");
                
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.WaffleUp - 1)
                    {
                        Waffle[i].SetActive(true);
                        Waffle[i].GetComponent<Image>().sprite = LoadImage("waffle-bowl" + CreamData.WaffleUp);
                    }
                    else
                    {
                        Waffle[i].SetActive(false);
                    }
                }
                if (CreamData.WaffleUp < 3)
                {
                    LoadInfo(idProduct, CreamData.WaffleUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item111");

                break;
            case Product_Type9.CreamWaffle:
                CreamData.CreamWaffleUp = CreamData.GetValues("CreamWaffleUp");
              
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.CreamWaffleUp - 1)
                    {
                        CreamWaffle[i].SetActive(true);
                        CreamWaffle[i].GetComponent<Image>().sprite = LoadImage("cream" + CreamData.CreamWaffleUp);
                    }                    
                    else
                    {
                        CreamWaffle[i].SetActive(false);
                    }
                }
                if (CreamData.CreamWaffleUp < 3)
                {
                    LoadInfo(idProduct, CreamData.CreamWaffleUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item112");

                break;
            case Product_Type9.CookieDough:
                CreamData.CookieUp = CreamData.GetValues("CookieUp");

                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.CookieUp - 1)
                    {
                        CookieDough[i].SetActive(true);
                        CookieDough[i].GetComponent<Image>().sprite = LoadImage("btnCookie" + CreamData.CookieUp);
                    }                    
                    else
                    {
                        CookieDough[i].SetActive(false);
                    }
                }
                if (CreamData.CookieUp < 3)
                {
                    LoadInfo(idProduct, CreamData.CookieUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item109");

                break;
            case Product_Type9.Sauce:
                CreamData.SauceUp = CreamData.GetValues("SauceUp");

                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.SauceUp - 1)
                    {
                        Sauce[i].SetActive(true);
                        Sauce[i].GetComponent<Image>().sprite = LoadImage("sauce" + CreamData.SauceUp);
                    }                   
                    else
                    {
                        Sauce[i].SetActive(false);
                    }
                }
                if (CreamData.SauceUp < 3)
                {
                    LoadInfo(idProduct, CreamData.SauceUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item116");

                break;
            case Product_Type9.Cherry:
                CreamData.CherryUp = CreamData.GetValues("CherryUp");
               
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.CherryUp - 1)
                    {
                        Cherry[i].SetActive(true);
                        Cherry[i].GetComponent<Image>().sprite = LoadImage("cherry" + CreamData.CherryUp);
                    }                    
                    else
                    {
                        Cherry[i].SetActive(false);
                    }
                }
                if (CreamData.CherryUp < 3)
                {
                    LoadInfo(idProduct, CreamData.CherryUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item117");

                break;
            case Product_Type9.Beer:
                CreamData.BeerUp = CreamData.GetValues("BeerUp");
                
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.BeerUp - 1)
                    {
                        Beer[i].SetActive(true);
                        Beer[i].GetComponent<Image>().sprite = LoadImage("beer" + CreamData.BeerUp);
                    }
                    else
                    {
                        Beer[i].SetActive(false);
                    }
                }
                if (CreamData.BeerUp < 3)
                {
                    LoadInfo(idProduct, CreamData.BeerUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item119");

                break;
            case Product_Type9.BeerMachine:
                CreamData.BeerMachineUp = CreamData.GetValues("BeerMachineUp");
               
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.BeerMachineUp - 1)
                    {
                        BeerMachine[i].SetActive(true);
                        BeerMachine[i].GetComponent<Image>().sprite = LoadImage("beer-machine" + CreamData.BeerMachineUp);
                    }                
                    else
                    {
                        BeerMachine[i].SetActive(false);
                    }
                }
                if (CreamData.BeerMachineUp < 3)
                {
                    LoadInfo(idProduct, CreamData.BeerMachineUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item118");

                break;
            case Product_Type9.CreamCookie:
                CreamData.CreamCookieUp = CreamData.GetValues("CreamCookieUp");

                // CreamCookie
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.CreamCookieUp - 1)
                    {
                        CreamCookie[i].SetActive(true);
                        CreamCookie[i].GetComponent<Image>().sprite = LoadImage("cream-cookie" + CreamData.CreamCookieUp);
                    }
                    else
                    {
                        CreamCookie[i].SetActive(false);
                    }
                }
                if (CreamData.CreamCookieUp < 3)
                {
                    LoadInfo(idProduct, CreamData.CreamCookieUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item113");

                break;
            case Product_Type9.Chocolate:
                CreamData.ChocolateUp = CreamData.GetValues("ChocolateUp");

                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.ChocolateUp - 1)
                    {
                        Chocolate[i].SetActive(true);
                        Chocolate[i].GetComponent<Image>().sprite = LoadImage("chocolate" + CreamData.ChocolateUp);
                    }
                    else
                    {
                        Chocolate[i].SetActive(false);
                    }
                }
                if (CreamData.ChocolateUp < 3)
                {
                    LoadInfo(idProduct, CreamData.ChocolateUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item115");

                break;
            case Product_Type9.Sprinkes:
                CreamData.SprinkesUp = CreamData.GetValues("SprinkesUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == CreamData.SprinkesUp - 1)
                    {
                        Sprinkes[i].SetActive(true);
                        Sprinkes[i].GetComponent<Image>().sprite = LoadImage("sprinkes" + CreamData.SprinkesUp);
                    }
                    else
                    {
                        Sprinkes[i].SetActive(false);
                    }
                }
                if (CreamData.SprinkesUp < 3)
                {
                    LoadInfo(idProduct, CreamData.SprinkesUp + 1);
                }
                else
                {
                    objPrice.SetActive(false);
                    iconBest.SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item114");

                break;
        }
        // Affordability check runs only after the switch, because it needs price and priceGem from
        // LoadInfo. Example with price 500, coins 200, gems 10, priceGem 2 and exchangeRate 50:
        // convertible money is (10 - 2) * 50 = 400, 200 + 400 = 600 is not below 500, so the
        // button stays active.
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            unlock = true;
            this.animate.enabled = true;
            // Active style is applied first and then replaced by the greyed style if either check
            // below fails.
            SetStatusActive();

            int coin = GameConstan.GetCoin();


            // Not having even the fixed gem price greys the button whatever the coin balance.
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else {
                int money2 = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int amoutGem2 = (price - coin) / GameConstan.exchangeRate;
                if (coin + money2 < price)
                {
                    SetStatusDeacive();
                }
            }
        }
        else
        {
            SetStatusDeacive();
            unlock = false;
            this.animate.enabled = false;

        }


        // Runs after the lock check, so a recommended item always shows the recommend style,
        // overriding a greyed one.
        if (indexRecoment == 1)
        {
            recoment.SetActive(true);
            SetStatusRecoment();
        }
        else
        {
            recoment.SetActive(false);
        }

    }

    /// <summary>
    /// Reads the row for this product at the given rank and copies its columns into the button's
    /// fields and price label. With several matching rows the last one wins; with none, every field
    /// keeps its previous value.
    /// </summary>
    protected void LoadInfo(int id, int index)
    {
        ConnectDB();
        // Ids and ranks are integers, so the quoted values are plain digits.
        string sqlQuery = "select * from UpgradeIceCream where IdProduct='" + id + "' and Rank='" + index + "'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {         
            txtPrice.text = _reader.GetInt32(5).ToString();
            price =  _reader.GetInt32(5);

            levelUnlock = _reader.GetInt32(3);
            _nameItem = _reader.GetString(4);
            priceGem = _reader.GetInt32(6);
            indexRecoment = _reader.GetInt32(7);
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Ignores clicks while an upgrade effect is playing. A locked item opens the shared info popup
    /// with its name; an unlocked one opens the upgrade popup unless it is already at max rank.
    /// </summary>
    public void ClickButton()
    {
        if (UpgradeManage.isEffectUpgrade) 
            return;

        if (unlock == false) //truong hop chua mo khoa
        {
            UpgradeManage.intance.PopupInfo.SetActive(true);
            UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
        }
        else
        {
            if (iconBest.active)
            {
                return;
            }
            OnShowPopupUpgrade();
            SoundManager.instance.SoundButtonClick();
           
        }
    }

    /// <summary>
    /// Hands this button, both prices, the id and the name to the detail popup, then fills its
    /// labels by type. Pan cases and BeerMachine show current and next level numbers in txt1 and
    /// txt2 and their column-2 values in txt3 and txt4. Dish cases show only the two column-2
    /// values. Topping cases show "0" for the current value at rank 0, since no row is read for
    /// rank 0.
    /// </summary>
    void OnShowPopupUpgrade()
    {
        infoProduct = popupInfo.GetComponent<SetInforProduct9>();
        infoProduct.dragProduct = this;
        infoProduct._price = price;
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        infoProduct.nameItem.text = _nameItem;
        switch (_type9)
        {
            case Product_Type9.WafflePan:
                infoProduct._typeName = _type9;
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
                // setNew is parsed from label text, so the ShowInfo call above must have written a
                // number into that label first.
                infoProduct.setNew = int.Parse(txt4.text);

                break;
            case Product_Type9.CookiePan:
                infoProduct._typeName = _type9;
                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);

                break;
            case Product_Type9.WaffleDish:
                infoProduct._typeName = _type9;
                // Dish cases leave setNew untouched.
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);

                break;
            case Product_Type9.CookieDish:
                infoProduct._typeName = _type9;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);

                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);

                break;
            case Product_Type9.Waffle:
                infoProduct._typeName = _type9;
                if (CreamData.WaffleUp > 0)
                {
                    ShowInfo(idProduct, CreamData.WaffleUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.WaffleUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type9.CookieDough:
                infoProduct._typeName = _type9;
                if (CreamData.CookieUp > 0)
                {
                    ShowInfo(idProduct, CreamData.CookieUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.CookieUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                
                break;
            case Product_Type9.Sauce:
                infoProduct._typeName = _type9;
                if (CreamData.SauceUp > 0)
                {
                    ShowInfo(idProduct, CreamData.SauceUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.SauceUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type9.Cherry:
                infoProduct._typeName = _type9;
                if (CreamData.CherryUp > 0)
                {
                    ShowInfo(idProduct, CreamData.CherryUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.CherryUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type9.Beer:
                infoProduct._typeName = _type9;
                if (CreamData.BeerUp > 0)
                {
                    ShowInfo(idProduct, CreamData.BeerUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.BeerUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type9.BeerMachine:
                infoProduct._typeName = _type9;
                txt1.text = CreamData.BeerMachineUp.ToString();
                txt2.text = (CreamData.BeerMachineUp + 1).ToString();
                ShowInfo(idProduct, CreamData.BeerMachineUp, txt3);
                ShowInfo(idProduct, CreamData.BeerMachineUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);

                break;
            case Product_Type9.CreamCookie:
                infoProduct._typeName = _type9;
                if (CreamData.CreamCookieUp > 0)
                {
                    ShowInfo(idProduct, CreamData.CreamCookieUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.CreamCookieUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type9.Chocolate:
                infoProduct._typeName = _type9;
                if (CreamData.ChocolateUp > 0)
                {
                    ShowInfo(idProduct, CreamData.ChocolateUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.ChocolateUp + 1, txt2);
                infoProduct.setNew =int.Parse(txt2.text);

                break;
            case Product_Type9.Sprinkes:
                infoProduct._typeName = _type9;
                if (CreamData.SprinkesUp > 0)
                {
                    ShowInfo(idProduct, CreamData.SprinkesUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.SprinkesUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type9.CreamWaffle:
                infoProduct._typeName = _type9;
                if (CreamData.CreamWaffleUp > 0)
                {
                    ShowInfo(idProduct, CreamData.CreamWaffleUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, CreamData.CreamWaffleUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
        }
        infoProduct._typeName = _type9;
        // Popup is shown only after every field is set, so it opens with the new values.
        popupInfo.SetActive(true);
    }

    /// <summary>
    /// Public entry that reruns Start to reload rank, sprites and price after an upgrade.
    /// </summary>
    public void updateGrade()
    {
        Start();
    }

    /// <summary>
    /// Repeats Start's lock, affordability and recommend steps with the already loaded price and
    /// priceGem, without touching the database. It suits balance changes that leave the rank the
    /// same.
    /// </summary>
    public void updateState()
    {

        if (GameConstan.GetLevelOpen() >= this.levelUnlock)
        {
            unlock = true;
            this.animate.enabled = true;
            SetStatusActive();
            int coin = GameConstan.GetCoin();

            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {
                int money2 = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int amoutGem2 = (price - coin) / GameConstan.exchangeRate;
                if (coin + money2 < price)
                {
                    SetStatusDeacive();
                }
            }
        }
        else
        {
            SetStatusDeacive();
            this.animate.enabled = false;
            unlock = false;
        }


        if (indexRecoment == 1)
        {
            recoment.SetActive(true);
            SetStatusRecoment();
        }
        else
        {
            recoment.SetActive(false);
        }
    }

    string GetNameItem()
    {
        string name = string.Empty;

        return name;

    }
    /// <summary>
    /// Writes column 2 of the row for the given product and rank into txt. If no row matches, the
    /// label keeps its old text.
    /// </summary>
    protected void ShowInfo(int id, int index, Text txt)
    {
        ConnectDB();
        string sqlQuery = "select * from UpgradeIceCream where IdProduct='" + id + "' and Rank='" + index + "'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            txt.text = _reader.GetInt32(2).ToString();
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Looks up a preloaded sprite by name in GameSetting.listCream. It returns null when the name
    /// is absent, and any exception from the lookup is swallowed with the same null result.
    /// </summary>
    public Sprite LoadImage(string name)
    {
        Sprite _spr = null;

        try
        {
            GameSetting.listCream.TryGetValue(name, out _spr);
        }
        catch (System.Exception)
        {
        }
        return _spr;
    }

    /// <summary>
    /// Three visual states share the same targets: the price label's parent Image, the coin icon
    /// and the price text colour. Whichever of these three methods runs last decides the look.
    /// </summary>
    protected void SetStatusActive()
    {
        this.txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        this.coinIcon.sprite = UIUpgrade.instance.coinActive;
        this.txtPrice.color = Color.white;
    }

    protected void SetStatusDeacive()
    {
        this.txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        this.coinIcon.sprite = UIUpgrade.instance.coinDeactive;
        this.txtPrice.color = Color.gray;
    }

    public void SetStatusRecoment()
    {
        this.txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        this.coinIcon.sprite = UIUpgrade.instance.coinActive;
        this.txtPrice.color = Color.white;
    }

    /// <summary>
    /// Offers to cover a coin shortfall with gems. The total gems asked for are the shortfall
    /// converted at exchangeRate plus the fixed priceGem. Example with price 500, coins 200,
    /// exchangeRate 50 and priceGem 2: (500 - 200) / 50 = 6, so 8 gems are asked. If coins plus
    /// spare gems cover the price, the popup's action buys the upgrade; otherwise it closes and
    /// opens the gem popup.
    /// </summary>
    public void ShowConvertPopup()
    {
        int coin = GameConstan.GetCoin();
        int money2 = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
        int amoutGem2 = GameConstan.GemsForCoins(this.price - coin);

        if (coin + money2 >= this.price)
        {
            uiPopupNotEnough.onSetData(this.price, amoutGem2 + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);

            // Values are captured when the popup opens, so the purchase uses the coin and gem
            // numbers shown, even if balances change before the player confirms.
            uiPopupNotEnough.onSetEvent(() =>
            {
                    isBuyConvert = true;
                    // Pays with all current coins plus the computed gems, then lets the detail
                    // popup apply the upgrade, and logs the negative gem change under the item's
                    // name.
                    GameConstan.BuyUpgrade(coin, amoutGem2 + priceGem, true);//convert gem and coin
                    this.infoProduct.Upgrade();
                    uiPopupNotEnough.gameObject.SetActive(false);
                    ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE, -(amoutGem2 + priceGem), _nameItem, string.Empty);
                    MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, _nameItem,null, -(amoutGem2 + priceGem));
            });
        }
        else
        {
            uiPopupNotEnough.onSetData(this.price, amoutGem2 + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(() =>
            {
                uiPopupNotEnough.gameObject.SetActive(false);
                GameSetting.gemPopupShow();
            });
        }
    }
}
