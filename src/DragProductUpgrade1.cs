/*
 * Drives one upgrade button on the upgrade screen, for the product or kitchen item chosen by
 * _type1. On Start it reads the item's saved count or level from MexicanData and shows the
 * matching sprites. It then queries the UpgradeMexican table in a local SQLite file for the next
 * rank's coin price, gem price, unlock level and recommend flag, and colours the price badge by
 * whether the player's level, coins and gems cover that rank. A click opens a shared detail popup
 * filled by further per-rank queries, and ShowConvertPopup lets a coin shortfall be paid in gems.
 * updateGrade reruns the whole setup after an upgrade, while updateState only recolours from
 * values already loaded.
 */
using System;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class DragProductUpgrade1 : MonoBehaviour
{
    /// <summary>
    /// Popup used by ShowConvertPopup to show the coin price and gem total and to hold the action
    /// run on confirm.
    /// </summary>
    public UIPopupNotEnough uiPopupNotEnough;
    [SerializeField]
    private GameObject[] Pan_Burrito;
    [SerializeField]
    private GameObject[] Pan_Taco;
    [SerializeField]
    private GameObject[] Dish_Burrito;
    [SerializeField]
    private GameObject[] Dish_Taco;
    /// <summary>
    /// From this array on, each array holds one slot per level: only index level minus one is
    /// shown, with a sprite whose name ends in the level number.
    /// </summary>
    [SerializeField]
    private GameObject[] Burrito;
    [SerializeField]
    private GameObject[] Taco;
    [SerializeField]
    private GameObject[] Cheese;
    [SerializeField]
    private GameObject[] Tomato;
    [SerializeField]
    private GameObject[] MeatTaco;
    [SerializeField]
    private GameObject[] GuacamoleMachine;
    [SerializeField]
    private GameObject[] Salad;
    [SerializeField]
    private GameObject[] Guacamole;
    [SerializeField]
    private GameObject[] Soda;
    [SerializeField]
    private GameObject[] SodaMachine;
    [SerializeField]
    private GameObject[] MeatBurrito;
    [SerializeField]
    private GameObject[] Rice;
    /// <summary>
    /// Shown while the player's open level is below levelUnlock. Start hides it once that level is
    /// reached; updateState never changes it.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;

    /// <summary>
    /// Player level needed for the next rank, read by LoadInfo from column 3 of that rank's row and
    /// compared with GameConstan.GetLevelOpen().
    /// </summary>
    public int levelUnlock;

    /// <summary>
    /// Set by Start and updateState from the level check; while it is false, ClickButton opens only
    /// the info popup.
    /// </summary>
    public bool unlock;

    /// <summary>
    /// Name used in popups and change logs. LoadInfo writes the database name, but Start then
    /// replaces it with localized text, so later code sees the localized name.
    /// </summary>
    private string _nameItem;

    public GameObject popupInfo;

    /// <summary>
    /// Product key paired with a rank in every UpgradeMexican query.
    /// </summary>
    public int idProduct;

    /// <summary>
    /// Filled by ConnectDB with the writable location of the database file.
    /// </summary>
    private string path = string.Empty;

    /// <summary>
    /// Shared by LoadInfo and ShowInfo. Each of those calls opens a fresh connection through
    /// ConnectDB and closes it before returning, so no connection stays open between calls.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Coin price of the next rank. OnShowPopupUpgrade parses this text back into the popup's
    /// price, so it must hold a plain integer.
    /// </summary>
    public Text txtPrice;

    /// <summary>
    /// Labels of the detail popup. Pan and machine types write the rank numbers into txt1 and txt2
    /// and the per-rank values into txt3 and txt4; the other types write per-rank values straight
    /// into txt1 and txt2.
    /// </summary>
    public Text txt1;
    public Text txt2;
    public Text txt3;
    public Text txt4;

    /// <summary>
    /// Labels for a rank that costs both coins and gems; shown through objPriceAll rather than
    /// objPrice.
    /// </summary>
    public Text txtPriceCoin;
    public Text txtPriceGem;

    /// <summary>
    /// objPrice holds the coin-only price and objPriceAll the coin-and-gem price. At most one of
    /// them is shown, and both are hidden once the item is at its top level.
    /// </summary>
    public GameObject objPrice;
    public GameObject objPriceAll;
    /// <summary>
    /// Badge shown when the next rank's recommend column is 1.
    /// </summary>
    public GameObject recoment;
    /// <summary>
    /// Set each time OnShowPopupUpgrade runs. ShowConvertPopup's confirm action calls Upgrade on
    /// it, so the detail popup must have been opened first.
    /// </summary>
    SetInfoProduct1 infoProduct;
    public Image coinIcon;
    public Product_Type1 _type1;
    public GameObject iconBest;
    public AnimationButton animate;
    /// <summary>
    /// Set to true just before a gem-converted purchase is charged; nothing in this class sets it
    /// back.
    /// </summary>
    public bool isBuyConvert;
    /// <summary>
    /// Coin price from column 5 and gem price from column 6 of the next rank's row, both filled by
    /// LoadInfo and used in the affordability checks.
    /// </summary>
    int price;
    int priceGem;
    /// <summary>
    /// Recommend flag of the next rank, from column 7. A value of 1 shows the recoment badge and
    /// applies the recommend colours.
    /// </summary>
    public int indexRecoment;

    /// <summary>
    /// Opens _conn on the database file, copying the file out of the packaged assets the first time
    /// it is missing from the writable path. A path saved under the PlayerPrefs key takes priority
    /// over the default when that file exists. Any exception is only logged, so callers continue
    /// with whatever _conn holds.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // On Android the packaged file sits inside the APK and cannot be opened as a plain
            // file, so the writable persistent data folder is used there. Other platforms use the
            // data folder.
            if (Application.platform == RuntimePlatform.Android)
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            else
                path = Application.dataPath + "/" + GameConstan.dataName;
            if (!System.IO.File.Exists(path))
            {
                // The jar: URL reads the database from the assets folder inside the APK.
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins on the calling thread until the load finishes, so the write below gets the
                // complete bytes.
                while (!load.isDone)
                { }
                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            // The stored path is used only while its file still exists; otherwise the default path
            // chosen above is used.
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
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Rebuilds the button from the saved count or level of the item chosen by _type1, then sets
    /// its locked, affordable and recommended state. Each case reads the value with
    /// MexicanData.GetValues into a shared static and shows the sprites. While that value is below
    /// 3, the case calls LoadInfo with the value plus one to price the next rank. The localized
    /// name set at the end of each case replaces the name LoadInfo read.
    /// </summary>
    void Start()
    {
        // Reset before the switch, so gem price and recommend flag from an earlier run cannot
        // carry over into a rank whose row is not loaded.
        priceGem = 0;
        indexRecoment = 0;
        // The cases differ only in the static, array, sprite name and text key they use. The
        // default case changes nothing before the status checks.
        switch (_type1)
        {
            case Product_Type1.Pan_Burrito:
                GameSetting.Round_Pan_Num = MexicanData.GetValues("PanBurrito");
                // Pans and dishes are counts, so the first count slots are shown. With a count of
                // 2, slots 0 and 1 get the pan sprite, slot 2 is hidden, and rank 3 is loaded.
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Round_Pan_Num)
                    {
                        Pan_Burrito[i].SetActive(true);
                        Pan_Burrito[i].GetComponent<Image>().sprite = LoadImage("pan-burrito");
                    }
                    else
                    {
                        Pan_Burrito[i].SetActive(false);
                    }
                }
                // 3 is the highest count, so the next rank's price is shown only below it.
                if (GameSetting.Round_Pan_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
                    // A gem price above 0 switches from the coin-only display to the combined coin
                    // and gem display.
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    // At the top level, LoadInfo is skipped. price and levelUnlock keep whatever
                    // they held before, priceGem and indexRecoment stay 0, and the unlock checks
                    // below use those values.
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    // Index 4 is the object shown once the item has reached its last rank.
                    Pan_Burrito[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item37");
                break;
            case Product_Type1.Pan_Taco:
                GameSetting.Square_Pan_Num = MexicanData.GetValues("PanTaco");
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Square_Pan_Num)
                    {
                        Pan_Taco[i].SetActive(true);
                        Pan_Taco[i].GetComponent<Image>().sprite = LoadImage("pan-taco");
                    }
                    else
                    {
                        Pan_Taco[i].SetActive(false);
                    }
                }
                if (GameSetting.Square_Pan_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Square_Pan_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Pan_Taco[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item1");
                break;
            case Product_Type1.Dish_Burrito:
                GameSetting.Dish_Bugger_Num = MexicanData.GetValues("DishBurrito");
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Bugger_Num)
                    {
                        Dish_Burrito[i].SetActive(true);
                        Dish_Burrito[i].GetComponent<Image>().sprite = LoadImage("dish-food");
                    }
                    else
                    {
                        Dish_Burrito[i].SetActive(false);
                    }
                }
                if (GameSetting.Dish_Bugger_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Dish_Bugger_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Dish_Burrito[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item38");
                break;
            case Product_Type1.Dish_Taco:
                GameSetting.Dish_Hotdog_Num = MexicanData.GetValues("DishTaco");
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Hotdog_Num)
                    {
                        Dish_Taco[i].SetActive(true);
                        Dish_Taco[i].GetComponent<Image>().sprite = LoadImage("dish-food");
                    }
                    else
                    {
                        Dish_Taco[i].SetActive(false);
                    }
                }
                if (GameSetting.Dish_Hotdog_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Dish_Taco[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item44");
                break;
            case Product_Type1.Burrito:
                MexicanData.BurritoUp = MexicanData.GetValues("BurritoUp");
                // Burrito and the items after it are levels 1 to 3, with one slot per level. With
                // BurritoUp at 2, only slot 1 is shown, with the sprite "btnBurrito2", and rank 3
                // is loaded. A level of 0 leaves all three slots hidden.
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.BurritoUp - 1)
                    {
                        Burrito[i].SetActive(true);
                        Burrito[i].GetComponent<Image>().sprite = LoadImage("btnBurrito" + MexicanData.BurritoUp);
                    }
                    else
                    {
                        Burrito[i].SetActive(false);
                    }
                }
                // Level 3 is the highest, so the next rank is priced only below it.
                if (MexicanData.BurritoUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.BurritoUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Burrito[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item39");
                break;
            case Product_Type1.Taco:
                MexicanData.TacoUp = MexicanData.GetValues("TacoUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.TacoUp - 1)
                    {
                        Taco[i].SetActive(true);
                        Taco[i].GetComponent<Image>().sprite = LoadImage("btnTaco" + MexicanData.TacoUp);
                    }
                    else
                    {
                        Taco[i].SetActive(false);
                    }
                }
                if (MexicanData.TacoUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.TacoUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Taco[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item45");
                break;
            case Product_Type1.MeatBurrito:
                MexicanData.MeatBurritoUp = MexicanData.GetValues("MeatBurritoUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.MeatBurritoUp - 1)
                    {
                        MeatBurrito[i].SetActive(true);
                        MeatBurrito[i].GetComponent<Image>().sprite = LoadImage("meat-burrito" + MexicanData.MeatBurritoUp);
                    }
                    else
                    {
                        MeatBurrito[i].SetActive(false);
                    }
                }
                if (MexicanData.MeatBurritoUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.MeatBurritoUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    MeatBurrito[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item40");
                break;
            case Product_Type1.MeatTaco:
                MexicanData.MeatTacoUp = MexicanData.GetValues("MeatTacoUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.MeatTacoUp - 1)
                    {
                        MeatTaco[i].SetActive(true);
                        MeatTaco[i].GetComponent<Image>().sprite = LoadImage("meat-taco" + MexicanData.MeatTacoUp);
                    }
                    else
                    {
                        MeatTaco[i].SetActive(false);
                    }
                }
                if (MexicanData.MeatTacoUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.MeatTacoUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    MeatTaco[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item46");
                break;
            case Product_Type1.Salad:
                MexicanData.SaladUp = MexicanData.GetValues("SaladUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.SaladUp - 1)
                    {
                        Salad[i].SetActive(true);
                        Salad[i].GetComponent<Image>().sprite = LoadImage("salad" + MexicanData.SaladUp);
                    }
                    else
                    {
                        Salad[i].SetActive(false);
                    }
                }
                if (MexicanData.SaladUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.SaladUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Salad[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item50");
                break;
            case Product_Type1.Cheese:
                MexicanData.CheeseUp = MexicanData.GetValues("CheeseUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.CheeseUp - 1)
                    {
                        Cheese[i].SetActive(true);
                        Cheese[i].GetComponent<Image>().sprite = LoadImage("btnCheese" + MexicanData.CheeseUp);
                    }
                    else
                    {
                        Cheese[i].SetActive(false);
                    }
                }
                if (MexicanData.CheeseUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.CheeseUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Cheese[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item52");
                break;
            case Product_Type1.Soda:
                MexicanData.SodaUp = MexicanData.GetValues("SodaUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.SodaUp - 1)
                    {
                        Soda[i].SetActive(true);
                        Soda[i].GetComponent<Image>().sprite = LoadImage("soda" + MexicanData.SodaUp);
                    }
                    else
                    {
                        Soda[i].SetActive(false);
                    }
                }
                if (MexicanData.SodaUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.SodaUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Soda[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item101");
                break;
            case Product_Type1.Rice:
                MexicanData.RiceUp = MexicanData.GetValues("RiceUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.RiceUp - 1)
                    {
                        Rice[i].SetActive(true);
                        Rice[i].GetComponent<Image>().sprite = LoadImage("rice" + MexicanData.RiceUp);
                    }
                    else
                    {
                        Rice[i].SetActive(false);
                    }
                }
                if (MexicanData.RiceUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.RiceUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Rice[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item26");
                break;
            case Product_Type1.Tomato:
                MexicanData.TomatoUp = MexicanData.GetValues("TomatoUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.TomatoUp - 1)
                    {
                        Tomato[i].SetActive(true);
                        Tomato[i].GetComponent<Image>().sprite = LoadImage("tomato" + MexicanData.TomatoUp);
                    }
                    else
                    {
                        Tomato[i].SetActive(false);
                    }
                }
                if (MexicanData.TomatoUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.TomatoUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Tomato[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item51");
                break;
            case Product_Type1.Guacamole:
                MexicanData.GuacamolUp = MexicanData.GetValues("GuacamolUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.GuacamolUp - 1)
                    {
                        Guacamole[i].SetActive(true);
                        Guacamole[i].GetComponent<Image>().sprite = LoadImage("guacamol" + MexicanData.GuacamolUp);
                    }
                    else
                    {
                        Guacamole[i].SetActive(false);
                    }
                }
                if (MexicanData.GuacamolUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.GuacamolUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    Guacamole[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item48");
                break;
            case Product_Type1.SodaMachine:
                MexicanData.SodaMachineUp = MexicanData.GetValues("SodaMachineUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.SodaMachineUp - 1)
                    {
                        SodaMachine[i].SetActive(true);
                        SodaMachine[i].GetComponent<Image>().sprite = LoadImage("cola-machine" + MexicanData.SodaMachineUp);
                    }
                    else
                    {
                        SodaMachine[i].SetActive(false);
                    }
                }
                if (MexicanData.SodaMachineUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.SodaMachineUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    SodaMachine[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item100");
                break;
            case Product_Type1.GuacamoleMachine:
                MexicanData.GuacamolMachineUp = MexicanData.GetValues("GuacamolMachineUp");
                for (int i = 0; i < 3; i++)
                {
                    if (i == MexicanData.GuacamolMachineUp - 1)
                    {
                        GuacamoleMachine[i].SetActive(true);
                        GuacamoleMachine[i].GetComponent<Image>().sprite = LoadImage("btnGuacamole" + MexicanData.GuacamolMachineUp);
                    }
                    else
                    {
                        GuacamoleMachine[i].SetActive(false);
                    }
                }
                if (MexicanData.GuacamolMachineUp < 3)
                {
                    LoadInfo(idProduct, MexicanData.GuacamolMachineUp + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPrice.SetActive(false);
                    objPriceAll.SetActive(false);
                    GuacamoleMachine[4].SetActive(true);
                }
                _nameItem = LocalizationText.GetText("item49");
                break;
            default:
                break;
        }

        // Unlock and affordability check. The badge first gets the enabled look and is then greyed
        // if the gems cannot cover the gem price, or if coins plus the coin value of the remaining
        // gems fall short of the coin price.
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            this.animate.enabled = true;
            unlock = true;
            SetStatusActive();
            int coin = GameConstan.GetCoin();
            // Too few gems for the gem price alone greys the badge, whatever the coin balance.
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {
                // Coin value of the gems left after paying the gem price. With 5 gems, priceGem 2
                // and an exchangeRate of 10, this is 30. With 300 coins and a price of 320, the
                // total of 330 is enough, so the badge stays enabled.
                int rateFomGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int gemDis = (price - coin) / GameConstan.exchangeRate;
                if (coin + rateFomGem < price)
                {
                    SetStatusDeacive();
                }
            }
        }
        else
        {
            // A locked item shows the lock icon, gets the disabled look and has its button
            // animation turned off.
            iconLock.SetActive(true);
            SetStatusDeacive();
            unlock = false;
            this.animate.enabled = false;
        }

        // Checked after the status colours, so a recommended rank shows the recommend look even
        // when it is locked or not affordable.
        if (this.indexRecoment == 1)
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
    /// Loads the row for product id and rank index into txtPrice, price, levelUnlock, _nameItem,
    /// priceGem and indexRecoment. Columns are read by position, so the code depends on the table's
    /// column order. If several rows match, the last one wins; if none match, every field keeps its
    /// earlier value.
    /// </summary>
    protected void LoadInfo(int id, int index)
    {
        ConnectDB();
        string sql = "select * from UpgradeMexican where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(sql, _conn);
        // Both values are bound as strings, so the comparison in the query follows SQLite's rules
        // for the column types.
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            txtPrice.text = _reader.GetInt32(5).ToString();
            price = _reader.GetInt32(5);
            levelUnlock = _reader.GetInt32(3);
            _nameItem = _reader.GetString(4);
            priceGem = _reader.GetInt32(6);
            indexRecoment = _reader.GetInt32(7);
        }
        // The reader is closed before the connection, and both are closed on each call, because
        // the next query opens a new connection through ConnectDB.
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Click handler that checks its guards in order. Nothing happens while an upgrade effect
    /// plays. A locked item opens only the info popup. Nothing happens while iconBest is active.
    /// Otherwise the detail popup opens and the click sound plays.
    /// </summary>
    public void ClickButton()
    {
        if (UpgradeManage.isEffectUpgrade)
            return;

        if (!unlock)
        {
            // The shared info popup gets this item's name as its title, then the handler returns
            // without opening the upgrade popup.
            UpgradeManage.intance.PopupInfo.SetActive(true);
            UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
            return;
        }

        if (iconBest.active)
            return;

        OnShowPopupUpgrade();
        SoundManager.instance.SoundButtonClick();
    }


    /// <summary>
    /// Fills the shared detail popup with this item's price, gem price, id, name and type, plus the
    /// current and next rank values from ShowInfo, then shows it. setNew receives the next rank's
    /// value as an integer, parsed back from the label ShowInfo has just written.
    /// </summary>
    void OnShowPopupUpgrade()
    {
        infoProduct = popupInfo.GetComponent<SetInfoProduct1>();
        infoProduct.dragProduct = this;
        infoProduct._price = int.Parse(txtPrice.text);
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        infoProduct.nameItem.text = _nameItem;

        switch (_type1)
        {
            case Product_Type1.Pan_Burrito:
                infoProduct._typeName = _type1;
                // Pans show the counts themselves, for example 2 and 3, in txt1 and txt2, and the
                // per-rank values in txt3 and txt4.
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type1.Pan_Taco:
                infoProduct._typeName = _type1;
                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            // Dish types fill only txt1 and txt2 and do not set setNew, so the popup keeps its
            // previous setNew value.
            case Product_Type1.Dish_Burrito:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;
            case Product_Type1.Dish_Taco:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;
            // Level items show the current and next rank values in txt1 and txt2 and pass the next
            // one to setNew.
            case Product_Type1.Burrito:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.BurritoUp, txt1);
                ShowInfo(idProduct, MexicanData.BurritoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Taco:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.TacoUp, txt1);
                ShowInfo(idProduct, MexicanData.TacoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.MeatBurrito:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.MeatBurritoUp, txt1);
                ShowInfo(idProduct, MexicanData.MeatBurritoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.MeatTaco:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.MeatTacoUp, txt1);
                ShowInfo(idProduct, MexicanData.MeatTacoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Salad:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.SaladUp, txt1);
                ShowInfo(idProduct, MexicanData.SaladUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Cheese:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.CheeseUp, txt1);
                ShowInfo(idProduct, MexicanData.CheeseUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Soda:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.SodaUp, txt1);
                ShowInfo(idProduct, MexicanData.SodaUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Rice:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.RiceUp, txt1);
                ShowInfo(idProduct, MexicanData.RiceUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Tomato:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.TomatoUp, txt1);
                ShowInfo(idProduct, MexicanData.TomatoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type1.Guacamole:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, MexicanData.GuacamolUp, txt1);
                ShowInfo(idProduct, MexicanData.GuacamolUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // Machines use the same four-label layout as the pans.
            case Product_Type1.SodaMachine:
                infoProduct._typeName = _type1;
                txt1.text = MexicanData.SodaMachineUp.ToString();
                txt2.text = (MexicanData.SodaMachineUp + 1).ToString();
                ShowInfo(idProduct, MexicanData.SodaMachineUp, txt3);
                ShowInfo(idProduct, MexicanData.SodaMachineUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type1.GuacamoleMachine:
                infoProduct._typeName = _type1;
                txt1.text = MexicanData.GuacamolMachineUp.ToString();
                txt2.text = (MexicanData.GuacamolMachineUp + 1).ToString();
                ShowInfo(idProduct, MexicanData.GuacamolMachineUp, txt3);
                ShowInfo(idProduct, MexicanData.GuacamolMachineUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            default:
                break;
        }
        // The type is set again after the switch, so a type that falls to the default case is
        // still passed to the popup.
        infoProduct._typeName = _type1;
        popupInfo.SetActive(true);
    }

    /// <summary>
    /// Reruns the full Start setup, which reads the level and the next rank again; used after an
    /// upgrade changes them.
    /// </summary>
    public void updateGrade()
    {
        Start();
    }
    /// <summary>
    /// Recolours from the price, gem price, unlock level and recommend flag already loaded, without
    /// running any query. Unlike the locked branch in Start, it leaves iconLock unchanged.
    /// </summary>
    public void updateState()
    {
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            this.animate.enabled = true;
            unlock = true;
            SetStatusActive();
            int coin = GameConstan.GetCoin();
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {
                int rateFomGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int gemDis = (price - coin) / GameConstan.exchangeRate;
                if (coin + rateFomGem < price)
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

        if (this.indexRecoment == 1)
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
	/// Writes column 2 of the row for id and rank into txt. If no row matches, txt keeps its old
	/// text; if several match, the last row wins. Like LoadInfo, it opens and closes its own
	/// connection through ConnectDB.
	/// </summary>
	protected void ShowInfo(int id,int index, Text txt)
	{
		ConnectDB();
		string sql = "select * from UpgradeMexican where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(sql, _conn);
		_cmd.Parameters.AddWithValue("@id", id.ToString());
		_cmd.Parameters.AddWithValue("@rank", index.ToString());
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			txt.text = _reader.GetInt32(2).ToString();
		}
		_reader.Close();
		_conn.Close();
	}

    /// <summary>
    /// Looks the sprite up by name in the shared GameSetting.listMexican table. Returns null when
    /// the name is not found, and any exception from the lookup is swallowed and gives the same
    /// null result.
    /// </summary>
    public Sprite LoadImage(string name)
    {
        Sprite imageSprite = null;
        try
        {
            GameSetting.listMexican.TryGetValue(name, out imageSprite);
        }
        catch (Exception e)
        {
        }
        return imageSprite;
    }

    /// <summary>
    /// Enabled look: both price badges get the enabled background, the coin icon gets its active
    /// sprite, and the price text turns white.
    /// </summary>
    protected void SetStatusActive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }

    /// <summary>
    /// Disabled look: both price badges get the disabled background, the coin icon gets its
    /// inactive sprite, and the price text turns grey.
    /// </summary>
    protected void SetStatusDeacive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        coinIcon.sprite = UIUpgrade.instance.coinDeactive;
        txtPrice.color = Color.gray;
    }

    /// <summary>
    /// Recommend look: uses the active coin icon and white text like the enabled look, and replaces
    /// whichever look was set before.
    /// </summary>
    public void SetStatusRecoment()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }

    /// <summary>
    /// Covers a coin shortfall with gems. gemDis is the shortfall divided by exchangeRate, rounding
    /// up. With an exchangeRate of 10, price 320 and 300 coins, gemDis is (320 - 300) / 10
    /// = 2, so the player is charged 2 + priceGem gems.
    /// </summary>
    public void ShowConvertPopup()
    {
        // Coins and gems are read when the popup opens, and the confirm action charges the coin
        // count captured here.
        int coin = GameConstan.GetCoin();
        int rateFomGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
        int gemDis = GameConstan.GemsForCoins(price - coin);
        // Uses the same test as Start: coins plus the coin value of the gems left after the gem
        // price must reach the coin price.
        if (coin + rateFomGem >= price)
        {
            uiPopupNotEnough.onSetData(price, gemDis + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(delegate {
                // On confirm, the action charges the captured coins and the gem total, runs
                // Upgrade on the detail popup, closes the notice, and records the gem total as a
                // negative amount in the change log and in tracking.
                isBuyConvert = true;
                GameConstan.BuyUpgrade(coin, gemDis + priceGem, true);
                infoProduct.Upgrade();
                uiPopupNotEnough.gameObject.SetActive(false);
                ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE, -(gemDis + priceGem), _nameItem, string.Empty);
                MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, _nameItem, null, -(gemDis + priceGem));
            });
        }
        else
        {
            // When coins and gems together fall short, the popup still shows both totals, but
            // confirming closes it and opens the gem popup instead of buying.
            uiPopupNotEnough.onSetData(price, gemDis + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(delegate {
                uiPopupNotEnough.gameObject.SetActive(false);
                GameSetting.gemPopupShow();
            });
        }
    }
}
