/*
 * Drives one shop button for upgrading a single kitchen item, selected by _type8. Start reads the
 * item's saved level, shows the matching level images and, below the cap of 3, uses LoadInfo to
 * load the next rank's prices, unlock level, name and recommended flag from the UpgradeCakeShop
 * table into fields. Those cached fields then set the button's look in a fixed order, so later
 * calls win: active, deactivated when locked or short of funds, then recommended. ClickButton
 * passes the cached values, plus the current and next stat values read by ShowInfo, to the
 * SetInforProduct8 popup. ShowConvertPopup offers to pay a coin shortfall with gems, and every
 * database read opens and closes the shared connection fields itself.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class DragProductUpgrade8 : MonoBehaviour
{
    /// <summary>
    /// ShowConvertPopup fills and shows this popup and gives it the action to run when the player
    /// confirms.
    /// </summary>
    public UIPopupNotEnough uiPopupNotEnough;
    /// <summary>
    /// Per-type image slots, of which only the array matching _type8 is used. Start touches indexes
    /// 0 to 2 for levels and index 4 for the max-level marker, so each array in use needs at least
    /// five entries.
    /// </summary>
    [SerializeField]
    private GameObject[] PanCake;
    [SerializeField]
    private GameObject[] PanCanolli;
    [SerializeField]
    private GameObject[] DishCake;
    [SerializeField]
    private GameObject[] DishCanolli;
    [SerializeField]
    private GameObject[] Vanilla;
    [SerializeField]
    private GameObject[] PinkIcing;
    [SerializeField]
    private GameObject[] ChocolateIcing;
    [SerializeField]
    private GameObject[] WhiteIcing;
    [SerializeField]
    private GameObject[] ChocolateFlake;
    [SerializeField]
    private GameObject[] Blueburry;
    [SerializeField]
    private GameObject[] Cream;
    [SerializeField]
    private GameObject[] CreamMachine;
    [SerializeField]
    private GameObject[] Strawberry;
    [SerializeField]
    private GameObject[] Canolli;
    /// <summary>
    /// Hidden once the open level reaches levelUnlock; Start shows it again while locked, and
    /// updateState only ever hides it.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;

    /// <summary>
    /// Player level needed for the next rank, overwritten from column 3 by LoadInfo. At max level
    /// no row is read, so it keeps its earlier or Inspector value.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Set by Start and updateState from the level check. ClickButton uses it to choose between the
    /// info popup and the upgrade popup.
    /// </summary>
    public bool unlock;
    /// <summary>
    /// LoadInfo fills this from column 4, and then Start overwrites it with localized text. The
    /// localized name is the one that popups, logs and tracking receive.
    /// </summary>
    private string _nameItem;
    public GameObject popupInfo;
    /// <summary>
    /// Matched against IdProduct in every query, together with the rank.
    /// </summary>
    public int idProduct;
    /// <summary>
    /// Shared by LoadInfo and ShowInfo. Each query reopens the connection through ConnectDB and
    /// closes reader and connection before returning, so nothing stays open between calls.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// txtPrice holds the coin price as text, and OnShowPopupUpgrade parses it back, so it must
    /// contain only digits. Depending on the type, txt1 to txt4 receive level numbers or stat
    /// values for the popup.
    /// </summary>
    public Text txtPrice, txt1, txt2, txt3, txt4, txtPriceCoin, txtPriceGem;
    /// <summary>
    /// objPrice is the coin-only layout and objPriceAll the coin-and-gem layout. Start keeps at
    /// most one of them visible and hides both at max level. recoment marks the recommended
    /// upgrade.
    /// </summary>
    public GameObject objPrice, objPriceAll, recoment;
    /// <summary>
    /// OnShowPopupUpgrade caches this component. The confirm action in ShowConvertPopup calls
    /// Upgrade on it, so the upgrade popup must have been opened at least once before.
    /// </summary>
    private SetInforProduct8 infoProduct;
    private string path = string.Empty;
    public Product_Type8 _type8;
    public Image coinIcon;
    public AnimationButton animate;
    /// <summary>
    /// While this is active, ClickButton ignores taps.
    /// </summary>
    public GameObject iconBest;
    /// <summary>
    /// Set to true only by the gem-conversion confirm action; nothing here sets it back.
    /// </summary>
    public bool isBuyConvert;

    /// <summary>
    /// The next rank's coin and gem costs, loaded by LoadInfo. A gem price above zero switches the
    /// display to the combined coin-and-gem layout.
    /// </summary>
    private int price;
    private int priceGem;
    /// <summary>
    /// A value of 1 marks the next rank as recommended. That look is applied last in Start and
    /// updateState, so it covers the locked and unaffordable looks.
    /// </summary>
    public int indexRecoment;

    /// <summary>
    /// Opens _conn on the local database file. Outside Android the file sits in the data folder; on
    /// Android it is in persistent storage. A path saved under the PlayerPrefs key takes precedence
    /// when that file exists. Any exception is only logged, and the method then returns normally.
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

            // When the file is absent, its bytes are fetched from a jar URL into the packaged
            // assets and written to path, so later runs find the file and skip this step.
            if (!System.IO.File.Exists(path))
            {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // The empty loop blocks the calling thread until the fetch is done, so
                // WriteAllBytes receives the complete bytes.
                while (!loadDB.isDone) { }
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }
            // The stored path replaces the computed one only while that file still exists;
            // otherwise the file at path is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            else
                _conn = new SqliteConnection("URI=file:" + path);

            _conn.Open();
        }
        catch (Exception e)
        {
            // Errors are logged and not rethrown, so callers go on to build a command whatever the
            // outcome.
            Debug.Log(e.ToString());
        }

    }
    /// <summary>
    /// Rebuilds the whole button from saved state, and updateGrade calls it again after an upgrade.
    /// The switch must run before the lock check below, because LoadInfo inside it sets
    /// levelUnlock, price, priceGem and indexRecoment, which that check reads.
    /// </summary>
    void Start()
    {
        // Each case follows the same pattern. It reads the saved level, copies it into GameSetting
        // or CakeShopData, and shows the level images. Below 3 it loads and shows the next rank's
        // price; at the cap it hides both prices and shows slot 4.
        priceGem = 0;
        indexRecoment = 0;
        switch (_type8)
        {
            case Product_Type8.PanCake:
                {
                    // Pans and dishes show one image per owned unit. For example, level 2 turns on
                    // slots 0 and 1 and hides slot 2.
                    GameSetting.Round_Pan_Num = CakeShopData.GetValues("PanVanillaUp");

                    for (int i = 0; i < 3; i++)
                    {
                        if (i < GameSetting.Round_Pan_Num)
                        {
                            PanCake[i].SetActive(true);
                            // The sprite name has no level suffix, so every active pan slot gets
                            // the same image.
                            PanCake[i].GetComponent<Image>().sprite = LoadImage("pan-cake");
                        }
                        else
                        {
                            PanCake[i].SetActive(false);
                        }
                    }
                    // Level 3 is the cap. Below it the next rank is looked up; for example, level
                    // 2 queries rank 3.
                    if (GameSetting.Round_Pan_Num < 3)
                    {
                        LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
                        // With a gem cost, both amounts go into the combined layout. Otherwise
                        // only the coin label, already filled by LoadInfo, is shown.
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
                        // At the cap there is nothing to buy, so both price layouts hide and slot
                        // 4 marks the item as maxed. LoadInfo is skipped, so the cached coin price
                        // and levelUnlock keep their earlier values, and priceGem and indexRecoment are 0.
                        objPrice.SetActive(false);
                        objPriceAll.SetActive(false);
                        PanCake[4].SetActive(true);
                    }
                    // This runs after LoadInfo, so the localized name replaces the name read from
                    // the database.
                    _nameItem = LocalizationText.GetText("item13");
                }
                break;
            case Product_Type8.PanCanolli:
                {
                    GameSetting.Square_Pan_Num = CakeShopData.GetValues("PanCanolli");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < GameSetting.Square_Pan_Num)
                        {
                            PanCanolli[i].SetActive(true);
                            // The level becomes a suffix on the sprite name. For example, level 2
                            // loads "pan-canolli2" into every active slot.
                            PanCanolli[i].GetComponent<Image>().sprite = LoadImage("pan-canolli" + GameSetting.Square_Pan_Num);
                        }
                        else
                        {
                            PanCanolli[i].SetActive(false);
                        }
                    }
                    // Uses the same cap and next-rank lookup as the round pan.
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
                        PanCanolli[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("716");
                }
                break;
            case Product_Type8.DishCake:
                {
                    // Dish slots only toggle visibility; their sprites are left unchanged.
                    GameSetting.Dish_Bugger_Num = CakeShopData.GetValues("DishCakeUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < GameSetting.Dish_Bugger_Num)
                        {
                            DishCake[i].SetActive(true);
                        }
                        else
                        {
                            DishCake[i].SetActive(false);
                        }
                    }
                    if (GameSetting.Dish_Bugger_Num < 3)
                    {
                        // The next rank's prices decide the dish layout the same way as for the
                        // pans.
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
                        DishCake[4].SetActive(true);
                    }

                    _nameItem = LocalizationText.GetText("item12");
                }
                break;
            case Product_Type8.DishCanolli:
                {
                    // Uses the same per-unit slot pattern as the cake dish, driven by its own
                    // saved level.
                    GameSetting.Dish_Hotdog_Num = CakeShopData.GetValues("DishCanolliUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < GameSetting.Dish_Hotdog_Num)
                        {
                            DishCanolli[i].SetActive(true);
                        }
                        else
                        {
                            DishCanolli[i].SetActive(false);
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
                        DishCanolli[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item16");
                }
                break;
            case Product_Type8.Vanilla:
                {
                    // Ingredients show a single image: only the slot at index level minus one is
                    // active, so level 3 shows slot 2. A saved level of 0 matches no slot and
                    // hides all three.
                    CakeShopData.VanillaUp = CakeShopData.GetValues("VanillaUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.VanillaUp - 1)
                        {
                            Vanilla[i].SetActive(true);
                            // For example, level 2 loads "vanilla2" into slot 1.
                            Vanilla[i].GetComponent<Image>().sprite = LoadImage("vanilla" + CakeShopData.VanillaUp);
                        }
                        else
                        {
                            Vanilla[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.VanillaUp < 3)
                    {
                        // The next rank's row fills the price fields that the status checks after
                        // the switch rely on.
                        LoadInfo(idProduct, CakeShopData.VanillaUp + 1);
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
                        Vanilla[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item11");
                }
                break;
            case Product_Type8.Strawberry:
                {
                    // Uses the same single-image pattern as vanilla, with the level appended to
                    // the strawberry sprite name.
                    CakeShopData.StrawBerryUp = CakeShopData.GetValues("StrawBerryUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.StrawBerryUp - 1)
                        {
                            Strawberry[i].SetActive(true);
                            Strawberry[i].GetComponent<Image>().sprite = LoadImage("upgrade-strawberry" + CakeShopData.StrawBerryUp);
                        }
                        else
                        {
                            Strawberry[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.StrawBerryUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.StrawBerryUp + 1);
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
                        Strawberry[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item19");
                }
                break;
            case Product_Type8.ChocolateFlake:
                {
                    // Uses the same single-image pattern, with the level appended to the sprite
                    // name.
                    CakeShopData.ChocolateFlakeUp = CakeShopData.GetValues("ChocolateFlakeUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.ChocolateFlakeUp - 1)
                        {
                            ChocolateFlake[i].SetActive(true);
                            ChocolateFlake[i].GetComponent<Image>().sprite = LoadImage("upgrade-chocolate" + CakeShopData.ChocolateFlakeUp);
                        }
                        else
                        {
                            ChocolateFlake[i].SetActive(false);
                        }
                    }
                    if (CakeShopData.ChocolateFlakeUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.ChocolateFlakeUp + 1);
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
                        ChocolateFlake[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item21");
                }
                break;
            case Product_Type8.WhiteIcing:
                {
                    // Uses the same single-image pattern for white icing.
                    CakeShopData.WhiteUp = CakeShopData.GetValues("WhiteUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.WhiteUp - 1)
                        {
                            WhiteIcing[i].SetActive(true);
                            WhiteIcing[i].GetComponent<Image>().sprite = LoadImage("white" + CakeShopData.WhiteUp);
                        }
                        else
                        {
                            WhiteIcing[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.WhiteUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.WhiteUp + 1);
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
                        WhiteIcing[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item22");
                }
                break;
            case Product_Type8.Blueburry:
                {
                    // Uses the same single-image pattern, with the sprite name built from the
                    // level.
                    CakeShopData.BlueBurryUp = CakeShopData.GetValues("BlueBurryUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.BlueBurryUp - 1)
                        {
                            Blueburry[i].SetActive(true);
                            Blueburry[i].GetComponent<Image>().sprite = LoadImage("upgrade-blueburry" + CakeShopData.BlueBurryUp);
                        }
                        else
                        {
                            Blueburry[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.BlueBurryUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.BlueBurryUp + 1);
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
                        Blueburry[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item23");
                }
                break;
            case Product_Type8.PinkIcing:
                {
                    // Uses the same single-image pattern for pink icing.
                    CakeShopData.PinkUp = CakeShopData.GetValues("PinkUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.PinkUp - 1)
                        {
                            PinkIcing[i].SetActive(true);
                            PinkIcing[i].GetComponent<Image>().sprite = LoadImage("pink" + CakeShopData.PinkUp);
                        }
                        else
                        {
                            PinkIcing[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.PinkUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.PinkUp + 1);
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
                        PinkIcing[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item20");
                }
                break;
            case Product_Type8.Cream:
                {
                    // Uses the same single-image pattern for cream.
                    CakeShopData.CreamUp = CakeShopData.GetValues("CreamUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.CreamUp - 1)
                        {
                            Cream[i].SetActive(true);
                            Cream[i].GetComponent<Image>().sprite = LoadImage("cream" + CakeShopData.CreamUp);
                        }
                        else
                        {
                            Cream[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.CreamUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.CreamUp + 1);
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
                        Cream[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item14");
                }
                break;
            case Product_Type8.Canolli:
                {
                    // Uses the same single-image pattern, with the sprite name built from the
                    // level.
                    CakeShopData.CanolliUp = CakeShopData.GetValues("CanolliUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.CanolliUp - 1)
                        {
                            Canolli[i].SetActive(true);
                            Canolli[i].GetComponent<Image>().sprite = LoadImage("btnCanolli" + CakeShopData.CanolliUp);
                        }
                        else
                        {
                            Canolli[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.CanolliUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.CanolliUp + 1);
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
                        Canolli[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item17");
                }
                break;
            case Product_Type8.ChocolateIcing:
                {
                    // Uses the same single-image pattern for chocolate icing.
                    CakeShopData.ChocolateIcingUp = CakeShopData.GetValues("ChocolateIcingUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.ChocolateIcingUp - 1)
                        {
                            ChocolateIcing[i].SetActive(true);
                            ChocolateIcing[i].GetComponent<Image>().sprite = LoadImage("socola" + CakeShopData.ChocolateIcingUp);
                        }
                        else
                        {
                            ChocolateIcing[i].SetActive(false);
                        }
                    }
                    if (CakeShopData.ChocolateIcingUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.ChocolateIcingUp + 1);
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
                        ChocolateIcing[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item18");
                }
                break;
            case Product_Type8.CreamMachine:
                {
                    // Uses the same single-image pattern for the cream machine.
                    CakeShopData.CreamMachineUp = CakeShopData.GetValues("CreamMachineUp");
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == CakeShopData.CreamMachineUp - 1)
                        {
                            CreamMachine[i].SetActive(true);
                            CreamMachine[i].GetComponent<Image>().sprite = LoadImage("cream-machine" + CakeShopData.CreamMachineUp);
                        }
                        else
                        {
                            CreamMachine[i].SetActive(false);
                        }
                    }

                    if (CakeShopData.CreamMachineUp < 3)
                    {
                        LoadInfo(idProduct, CakeShopData.CreamMachineUp + 1);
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
                        CreamMachine[4].SetActive(true);
                    }
                    _nameItem = LocalizationText.GetText("item15");
                }
                break;

        }

        // Lock check: the open level must reach levelUnlock. SetStatusActive runs first, and the
        // affordability tests below can replace it with the deactivated look.
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            animate.enabled = true;
            unlock = true;
            SetStatusActive();
            int coinNum = GameConstan.GetCoin();
            // The gem part of the price cannot be paid in coins, so having fewer gems than
            // priceGem deactivates the button regardless of coins.
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {

                // Gems left after paying priceGem are valued in coins. Example with exchangeRate
                // 10: 5 gems, priceGem 2, 40 coins and price 60 give _addPrice = 30. Then 40 + 30
                // = 70 is not below 60, so the button stays active.
                int _addPrice = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int _gemQuantity = (price - coinNum) / GameConstan.exchangeRate;

                if (coinNum + _addPrice < price)
                {
                    SetStatusDeacive();
                }
            }


        }
        else
        {
            // A locked button gets the deactivated look and its button animation stops.
            iconLock.SetActive(true);
            SetStatusDeacive();
            unlock = false;
            animate.enabled = false;
        }

        // This runs last, so a recommended rank shows the recommended look even over the locked or
        // deactivated one.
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
    /// Reads the row for this product at the given rank. Columns are read by position: 3 is the
    /// unlock level, 4 the name, 5 the coin price, 6 the gem price and 7 the recommended flag. With
    /// no matching row the fields keep their old values; with several rows, the last one read wins.
    /// </summary>
    protected void LoadInfo(int id, int index)
    {
        // ConnectDB must run before every query because each query closes the connection at its
        // end.
        ConnectDB();

        string value = "select * from UpgradeCakeShop where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(value, _conn);
        // Id and rank are bound as text values rather than numbers.
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // The coin price is stored twice: as text, which OnShowPopupUpgrade parses later, and
            // as the int that the affordability checks use.
            txtPrice.text = _reader.GetInt32(5).ToString();
            price = _reader.GetInt32(5);

            levelUnlock = _reader.GetInt32(3);
            _nameItem = _reader.GetString(4);

            priceGem = _reader.GetInt32(6);
            indexRecoment = _reader.GetInt32(7);
        }

        _reader.Close();
        _conn.Close();

    }
    #region Show Popup
    /// <summary>
    /// Button entry point. Taps are ignored while an upgrade effect plays. A locked item only opens
    /// the shared info popup titled with its name. A maxed item marked by iconBest does nothing.
    /// Otherwise the upgrade popup opens and the click sound plays.
    /// </summary>
    public void ClickButton()
    {
        if (UpgradeManage.isEffectUpgrade) return;

        if (!unlock)
        {
            UpgradeManage.intance.PopupInfo.SetActive(true);
            UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
            return;
        }
        if (iconBest.active) return;
        OnShowPopupUpgrade();
        SoundManager.instance.SoundButtonClick();
    }
    /// <summary>
    /// Hands the cached coin price, gem price, product id and name to the popup, then fills in the
    /// current and next values. For pans and the cream machine, txt1 and txt2 get level numbers and
    /// txt3 and txt4 get stat values; other types put stat values into txt1 and txt2. int.Parse
    /// throws if the parsed text is not a number.
    /// </summary>
    void OnShowPopupUpgrade()
    {
        infoProduct = popupInfo.GetComponent<SetInforProduct8>();
        infoProduct.dragProduct = this;
        // Parsed from the label that LoadInfo filled, so it equals price as long as nothing else
        // has written to that label.
        infoProduct._price = int.Parse(txtPrice.text);
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        infoProduct.nameItem.text = _nameItem;

        switch (_type8)
        {
            case Product_Type8.PanCake:
                infoProduct._typeName = _type8;
                // Example at level 1: txt1 shows 1, txt2 shows 2, and txt3 and txt4 show the stats
                // of ranks 1 and 2. The rank 2 stat becomes setNew.
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type8.PanCanolli:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt1);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt2);
                // The next rank's stat value, read back from the label, becomes setNew.
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.DishCake:
                infoProduct._typeName = _type8;
                // The dish types fill their texts but leave setNew as it was.
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;
            case Product_Type8.DishCanolli:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;

            case Product_Type8.Vanilla:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.VanillaUp, txt1);
                ShowInfo(idProduct, CakeShopData.VanillaUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.Strawberry:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.StrawBerryUp, txt1);
                ShowInfo(idProduct, CakeShopData.StrawBerryUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.Canolli:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.CanolliUp, txt1);
                ShowInfo(idProduct, CakeShopData.CanolliUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.ChocolateFlake:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.ChocolateFlakeUp, txt1);
                ShowInfo(idProduct, CakeShopData.ChocolateFlakeUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.PinkIcing:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.PinkUp, txt1);
                ShowInfo(idProduct, CakeShopData.PinkUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.Cream:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.CreamUp, txt1);
                ShowInfo(idProduct, CakeShopData.CreamUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.WhiteIcing:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.WhiteUp, txt1);
                ShowInfo(idProduct, CakeShopData.WhiteUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.ChocolateIcing:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.ChocolateIcingUp, txt1);
                ShowInfo(idProduct, CakeShopData.ChocolateIcingUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.Blueburry:
                infoProduct._typeName = _type8;
                ShowInfo(idProduct, CakeShopData.BlueBurryUp, txt1);
                ShowInfo(idProduct, CakeShopData.BlueBurryUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type8.CreamMachine:
                infoProduct._typeName = _type8;
                txt1.text = CakeShopData.CreamMachineUp.ToString();
                txt2.text = (CakeShopData.CreamMachineUp + 1).ToString();
                ShowInfo(idProduct, CakeShopData.CreamMachineUp, txt3);
                ShowInfo(idProduct, CakeShopData.CreamMachineUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;

        }
        // Set once more after the switch so that any type not listed above still passes its type
        // to the popup.
        infoProduct._typeName = _type8;

        // Activated last, so every field is set before the popup becomes visible.
        popupInfo.SetActive(true);

    }
    #endregion

    /// <summary>
    /// Full refresh after an upgrade: rerunning Start rereads the saved level, images, next-rank
    /// data and status.
    /// </summary>
    public void updateGrade()
    {
        Start();
    }

    /// <summary>
    /// Lighter refresh for when coins, gems or the open level change. It repeats Start's lock,
    /// affordability and recommendation logic with the cached price, priceGem, levelUnlock and
    /// indexRecoment, and does not query the database.
    /// </summary>
    public void updateState()
    {

        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            animate.enabled = true;
            unlock = true;
            SetStatusActive();
            int coinNum = GameConstan.GetCoin();
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {

                // Uses the same valuation as Start: leftover gems times exchangeRate are added to
                // the coins held before comparing with price.
                int _addPrice = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int _gemQuantity = (price - coinNum) / GameConstan.exchangeRate;

                if (coinNum + _addPrice < price)
                {
                    SetStatusDeacive();
                }
            }


        }
        else
        {
            SetStatusDeacive();
            animate.enabled = false;
            unlock = false;
        }

        // Applied last here as well, so the recommended look wins over the other looks.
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
    /// Writes column 2 of the matching row, the stat value shown in the popup, into txt. With no
    /// matching row, txt keeps its old text, and the setNew parsing in OnShowPopupUpgrade then
    /// reads that text.
    /// </summary>
    protected void ShowInfo(int id, int index, Text txt)
    {
        ConnectDB();
        string value = "select * from UpgradeCakeShop where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(value, _conn);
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
    /// Looks the sprite up by name in GameSetting.listCake. A missing name, or an exception thrown
    /// by the lookup, returns null and leaves the Image without a sprite.
    /// </summary>
    public Sprite LoadImage(string name)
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
    /// <summary>
    /// The three status methods style the coin label's frame, the combined price frame and the coin
    /// icon together, so whichever price layout is visible matches.
    /// </summary>
    protected void SetStatusActive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }
    protected void SetStatusDeacive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        coinIcon.sprite = UIUpgrade.instance.coinDeactive;
        txtPrice.color = Color.gray;
    }
    /// <summary>
    /// Uses the active coin icon and white text like SetStatusActive but its own frame sprite;
    /// Start and updateState call it after the other two so it takes precedence.
    /// </summary>
    public void SetStatusRecoment()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }
    /// <summary>
    /// Offers to pay the coin shortfall with gems. Example with exchangeRate 10: 40 coins, price
    /// 60, 5 gems and priceGem 2 give _addPrice = 30, which is enough. Then _gemQuantity = (60 -
    /// 40) / 10 = 2, so the popup asks for 2 + 2 = 4 gems.
    /// </summary>
    public void ShowConvertPopup()
    {
        int coinNum = GameConstan.GetCoin();
        int _addPrice = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
        int _gemQuantity = GameConstan.GemsForCoins(price - coinNum);
        // Coins plus the coin value of the spare gems cover the price, so confirming converts the
        // gems and upgrades in one step.
        if (coinNum + _addPrice >= price)
        {
            uiPopupNotEnough.onSetData(price, _gemQuantity + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            // The action captures coinNum and the gem total as they were when the popup opened,
            // not when the player confirms.
            uiPopupNotEnough.onSetEvent(delegate
            {
                isBuyConvert = true;
                // Charges the gem total, then calls Upgrade on the popup cached by
                // OnShowPopupUpgrade. After that the spend is recorded as a negative gem change in
                // the change log and in tracking.
                GameConstan.BuyUpgrade(coinNum, _gemQuantity + priceGem, true);
                infoProduct.Upgrade();
                uiPopupNotEnough.gameObject.SetActive(false);
                ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE, -(_gemQuantity + priceGem), _nameItem, string.Empty);
                MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, _nameItem, null, -(_gemQuantity + priceGem));
            });
        }
        else
        {
            // Even with gems the player cannot afford it, so confirming only closes this popup and
            // opens the gem popup instead.
            uiPopupNotEnough.onSetData(price, _gemQuantity + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(delegate
            {
                uiPopupNotEnough.gameObject.SetActive(false);
                GameSetting.gemPopupShow();
            });
        }
    }
}
