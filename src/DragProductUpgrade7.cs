/*
 * Runs one upgrade slot in the upgrade screen for the product kind chosen in _type7. Start reads
 * that kind's saved level from PlayerPrefs, or seeds it from GameSetting for most kinds. It shows
 * the matching picture and, below level 3, reads the next rank's coin price, gem price, unlock
 * level and recommend flag from the UpgradeSubway table through LoadInfo. It then styles the price
 * from the player's level, coins and gems. ClickButton opens the upgrade popup through
 * OnShowPopupUpgrade, and ShowConvertPopup covers a coin shortfall with gems, so both depend on
 * the fields Start loaded.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class DragProductUpgrade7 : MonoBehaviour
{
    /// <summary>
    /// Popup shown by ShowConvertPopup, used both to confirm a gem-assisted purchase and to send
    /// the player to the gem shop.
    /// </summary>
    public UIPopupNotEnough uiPopupNotEnough;

    /// <summary>
    /// Each visual array below needs at least five elements: indexes 0 to 2 hold the per-level
    /// pictures and index 4 is switched on once the level reaches 3.
    /// </summary>
    [SerializeField]
    private GameObject[] SubwayPan;
    [SerializeField]
    private GameObject[] DonutPan;
    [SerializeField]
    private GameObject[] SubwayDish;
    [SerializeField]
    private GameObject[] DonutDish;
    [SerializeField]
    private GameObject[] Bun;
    [SerializeField]
    private GameObject[] Donut;
    [SerializeField]
    private GameObject[] Salads;
    [SerializeField]
    private GameObject[] Meat;
    [SerializeField]
    private GameObject[] Coke;
    [SerializeField]
    private GameObject[] ColaMachine;
    [SerializeField]
    private GameObject[] Cheese;
    [SerializeField]
    private GameObject[] TomatoLv;
    [SerializeField]
    private GameObject[] SoupMachine;
    [SerializeField]
    private GameObject[] Soup;

    /// <summary>
    /// Shown while the player's level is below levelUnlock; hidden once the slot is unlocked.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;
    /// <summary>
    /// Starts with the Inspector value and is replaced by column 3 of the next rank's row in
    /// LoadInfo; when the kind is already at level 3, LoadInfo is not called and the earlier value
    /// stays.
    /// </summary>
    public int levelUnlock;

    /// <summary>
    /// Set by Start and updateState from the level check; ClickButton reads it to choose between
    /// the info popup and the upgrade popup.
    /// </summary>
    public bool unlock;
    /// <summary>
    /// Name passed to the popups and the change log; Start sets it to a localized text after
    /// LoadInfo runs, so the localized text replaces the name read from the database.
    /// </summary>
    private string _nameItem;
    /// <summary>
    /// Filled by ConnectDB with the platform-specific location of the database file.
    /// </summary>
    private String path = String.Empty;
    public GameObject popupInfo;

    /// <summary>
    /// Key matched against the IdProduct column in every query; ShowInfo also treats the value 3
    /// differently.
    /// </summary>
    public int idProduct;

    /// <summary>
    /// Shared by ConnectDB, LoadInfo and ShowInfo; each query opens a connection and closes it
    /// again before returning.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// txtPrice shows the coin price alone; txt1 to txt4 are the popup's level or stat labels
    /// filled by OnShowPopupUpgrade.
    /// </summary>
    public Text txtPrice, txt1, txt2, txt3, txt4;

    public Text txtPriceCoin;
    public Text txtPriceGem;

    /// <summary>
    /// objPrice shows the coin-only price and objPriceAll shows coin plus gem; at most one of the
    /// two is active after Start, and both are hidden once the level reaches 3.
    /// </summary>
    public GameObject objPrice;
    public GameObject objPriceAll;

    /// <summary>
    /// Badge shown when the loaded rank's recommend flag equals 1.
    /// </summary>
    public GameObject recoment;

    /// <summary>
    /// Opens _conn on the database file, copying it out of the Android package first if it is
    /// missing at the target path.
    /// </summary>
    public void ConnectDB()
    {
        try
        {

            // Android reads from persistentDataPath because packaged assets there are inside the
            // APK and cannot be opened as a plain file; other platforms use dataPath directly.
            if (Application.platform != RuntimePlatform.Android)
                path = Application.dataPath + "/" + GameConstan.dataName;
            else
                path = Application.persistentDataPath + "/" + GameConstan.dataName;

            // The copy only happens on the first run, or when the file has been deleted; later
            // calls reuse the file already written.
            if (!System.IO.File.Exists(path))
            {
                // The jar:file URL with "!/assets/" reads the file from inside the APK's assets
                // folder.
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);

                // The loop blocks the main thread until the whole file has been read, so the bytes
                // are complete before they are written.
                while (!load.isDone)
                {

                }

                System.IO.File.WriteAllBytes(path, load.bytes);
            }

            // A path saved under this PlayerPrefs key wins over the default path, but only while
            // that file still exists; otherwise the connection falls back to path.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            else
                _conn = new SqliteConnection("URI=file:" + path);

            // If any step above throws, the exception is only logged, and _conn keeps whatever it
            // held before (possibly null); the queries that follow use it as is.
            _conn.Open();

        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }

    }

    /// <summary>
    /// Runs each time the object is enabled, so the tray pictures are set again after every reopen.
    /// </summary>
    void OnEnable()
    {
        // Every tray gets the "tray" sprite, except index 3, which is overwritten with "tray2"
        // right after; a sprite missing from the cache becomes null, because LoadImage returns
        // null.
        for (int i = 0; i < ListTray.Length; i++)
        {
            ListTray[i].sprite = LoadImage("tray");
            if (i == 3)
            {
                ListTray[i].sprite = LoadImage("tray2");
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // priceGem and indexRecoment are cleared because LoadInfo only runs below level 3; without
        // this, a maxed item would keep the gem price and recommend badge of its last rank.
        priceGem = 0;
        indexRecoment = 0;
        // Every branch follows the same steps: sync the saved level, show the picture for that
        // level, load the next rank's prices if the level is under 3 or show element 4 otherwise,
        // and set the localized name.
        switch (_type7)
        {
            case Product_Type7.SubwayPan:
                // This kind reads GameSetting directly, with no PlayerPrefs sync.
                int _num = GameSetting.Round_Pan_Num;
                // The value 4 is folded into 3 so that a level above the picture range still shows
                // the last oven. Example: 4 becomes 3, and only SubwayPan[2] is shown with
                // "oven3". A value of 0 matches no index, so all three are hidden.
                if (_num == 4)
                    _num = 3;
                for (int i = 0; i < 3; i++)
                {
                    if (i == _num - 1)
                    {
                        SubwayPan[i].SetActive(true);
                        SubwayPan[i].GetComponent<Image>().sprite = LoadImage("oven" + (i + 1));
                    }
                    else
                        SubwayPan[i].SetActive(false);
                }
                // Prices come from the row for the next rank, for example level 1 loads rank 2. A
                // gem price above zero switches to the combined coin-and-gem display.
                if (GameSetting.Round_Pan_Num < 3)
                {
                    LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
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
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    SubwayPan[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("973");
                break;
            case Product_Type7.DonutPan:
                // The first run stores the GameSetting default under the key; later runs overwrite
                // GameSetting from the saved value, so other code that reads GameSetting sees the
                // persisted level.
                if (!PlayerPrefs.HasKey("DonutPan7"))
                {
                    DataSyncUtils.SetInt("DonutPan7", GameSetting.Square_Pan_Num);

                }
                else
                {
                    GameSetting.Square_Pan_Num = PlayerPrefs.GetInt("DonutPan7");
                }
                for (int i = 0; i < 3; i++)
                {
                    // Only the picture for the current level is shown, with the level number
                    // appended to the sprite name, for example level 2 shows DonutPan[1] with
                    // "panDonut2".
                    if (i == GameSetting.Square_Pan_Num - 1)
                    {
                        DonutPan[i].SetActive(true);
                        DonutPan[i].GetComponent<Image>().sprite = LoadImage("panDonut" + GameSetting.Square_Pan_Num);
                    }
                    else
                        DonutPan[i].SetActive(false);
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
                    DonutPan[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("972");
                break;
            case Product_Type7.SubwayDish:
                // As with SubwayPan, the value 4 is clamped to 3, and the level is taken from
                // GameSetting without a PlayerPrefs sync.
                int _num2 = GameSetting.Dish_Bugger_Num;
                if (_num2 == 4)
                    _num2 = 3;
                for (int i = 0; i < 3; i++)
                {
                    if (i == _num2 - 1)
                    {
                        SubwayDish[i].SetActive(true);
                        // Every child of the active dish gets the same "dish-subway" sprite, so
                        // the sprite does not depend on the level.
                        for (int j = 0; j < SubwayDish[i].transform.childCount; j++)
                        {
                            SubwayDish[i].transform.GetChild(j).GetComponent<Image>().sprite = LoadImage("dish-subway");
                        }
                    }
                    else
                        SubwayDish[i].SetActive(false);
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
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    SubwayDish[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("item66");
                break;
            case Product_Type7.DonutDish:
                if (!PlayerPrefs.HasKey("DishDonut7"))
                {
                    DataSyncUtils.SetInt("DishDonut7", GameSetting.Dish_Hotdog_Num);

                }
                else
                {
                    GameSetting.Dish_Hotdog_Num = PlayerPrefs.GetInt("DishDonut7");
                }
                for (int i = 0; i < 3; i++)
                {
                    // Unlike the other kinds, this loop shows every dish below the current count
                    // instead of a single one. Example: a count of 2 shows DonutDish[0] and
                    // DonutDish[1] and hides DonutDish[2].
                    if (i < GameSetting.Dish_Hotdog_Num)
                    {
                        DonutDish[i].SetActive(true);
                        DonutDish[i].GetComponent<Image>().sprite = LoadImage("dish-donut");
                    }
                    else
                        DonutDish[i].SetActive(false);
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
                    DonutDish[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("item70");
                break;
            case Product_Type7.Bun:
                if (!PlayerPrefs.HasKey("Bun7Up"))
                {
                    DataSyncUtils.SetInt("Bun7Up", GameSetting.Bun7Up);

                }
                else
                {
                    GameSetting.Bun7Up = PlayerPrefs.GetInt("Bun7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Bun7Up - 1)
                    {
                        Bun[i].SetActive(true);
                        Bun[i].GetComponent<Image>().sprite = LoadImage("btnBun" + GameSetting.Bun7Up);
                    }
                    else
                        Bun[i].SetActive(false);
                }

                if (GameSetting.Bun7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Bun7Up + 1);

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
                    Bun[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("item67");
                break;
            case Product_Type7.Donut:
                if (!PlayerPrefs.HasKey("Donut7Up"))
                {
                    DataSyncUtils.SetInt("Donut7Up", GameSetting.Donut7Up);

                }
                else
                {
                    GameSetting.Donut7Up = PlayerPrefs.GetInt("Donut7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Donut7Up - 1)
                    {
                        Donut[i].SetActive(true);
                        Donut[i].GetComponent<Image>().sprite = LoadImage("btnDonut" + GameSetting.Donut7Up);
                    }
                    else
                        Donut[i].SetActive(false);
                }

                if (GameSetting.Donut7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Donut7Up + 1);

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
                    Donut[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("969");
                break;
            case Product_Type7.Salad:
                if (!PlayerPrefs.HasKey("Salad7Up"))
                {
                    DataSyncUtils.SetInt("Salad7Up", GameSetting.Salad7Up);

                }
                else
                {
                    GameSetting.Salad7Up = PlayerPrefs.GetInt("Salad7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Salad7Up - 1)
                    {
                        Salads[i].SetActive(true);
                        Salads[i].GetComponent<Image>().sprite = LoadImage("btnSalad" + GameSetting.Salad7Up);
                    }
                    else
                        Salads[i].SetActive(false);
                }

                if (GameSetting.Salad7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Salad7Up + 1);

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
                    Salads[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("965");
                break;
            case Product_Type7.Meat:
                if (!PlayerPrefs.HasKey("Meat7Up"))
                {
                    DataSyncUtils.SetInt("Meat7Up", GameSetting.Meat7Up);

                }
                else
                {
                    GameSetting.Meat7Up = PlayerPrefs.GetInt("Meat7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Meat7Up - 1)
                    {
                        Meat[i].SetActive(true);
                        Meat[i].GetComponent<Image>().sprite = LoadImage("btnMeat" + GameSetting.Meat7Up);
                    }
                    else
                        Meat[i].SetActive(false);
                }

                if (GameSetting.Meat7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Meat7Up + 1);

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
                    Meat[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("967");
                break;
            case Product_Type7.Cola:
                if (!PlayerPrefs.HasKey("Soda7Up"))
                {
                    DataSyncUtils.SetInt("Soda7Up", GameSetting.Soda7Up);

                }
                else
                {
                    GameSetting.Soda7Up = PlayerPrefs.GetInt("Soda7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Soda7Up - 1)
                    {
                        Coke[i].SetActive(true);
                        Coke[i].GetComponent<Image>().sprite = LoadImage("soda" + GameSetting.Soda7Up);
                    }
                    else
                        Coke[i].SetActive(false);
                }

                if (GameSetting.Soda7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Soda7Up + 1);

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
                    Coke[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("971");
                break;
            case Product_Type7.ColaMachine:
                if (!PlayerPrefs.HasKey("MachineSoda7Up"))
                {
                    DataSyncUtils.SetInt("MachineSoda7Up", GameSetting.MachineSoda7Up);

                }
                else
                {
                    GameSetting.MachineSoda7Up = PlayerPrefs.GetInt("MachineSoda7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.MachineSoda7Up - 1)
                    {
                        ColaMachine[i].SetActive(true);
                        ColaMachine[i].GetComponent<Image>().sprite = LoadImage("sodaMachine" + GameSetting.MachineSoda7Up);
                    }
                    else
                        ColaMachine[i].SetActive(false);
                }


                if (GameSetting.MachineSoda7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.MachineSoda7Up + 1);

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
                    ColaMachine[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("974");
                break;
            case Product_Type7.Cheese:
                if (!PlayerPrefs.HasKey("Cheese7Up"))
                {
                    DataSyncUtils.SetInt("Cheese7Up", GameSetting.Cheese7Up);

                }
                else
                {
                    GameSetting.Cheese7Up = PlayerPrefs.GetInt("Cheese7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Cheese7Up - 1)
                    {
                        Cheese[i].SetActive(true);
                        Cheese[i].GetComponent<Image>().sprite = LoadImage("btnCheese" + GameSetting.Cheese7Up);
                    }
                    else
                        Cheese[i].SetActive(false);
                }

                if (GameSetting.Cheese7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Cheese7Up + 1);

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

                _nameItem = LocalizationText.GetText("966");
                break;
            case Product_Type7.Tomato:
                if (!PlayerPrefs.HasKey("Tomato7Up"))
                {
                    DataSyncUtils.SetInt("Tomato7Up", GameSetting.Tomato7Up);

                }
                else
                {
                    GameSetting.Tomato7Up = PlayerPrefs.GetInt("Tomato7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Tomato7Up - 1)
                    {
                        TomatoLv[i].SetActive(true);
                        TomatoLv[i].GetComponent<Image>().sprite = LoadImage("btnTomato" + GameSetting.Tomato7Up);
                    }
                    else
                        TomatoLv[i].SetActive(false);
                }

                if (GameSetting.Tomato7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Tomato7Up + 1);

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
                    TomatoLv[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("968");
                break;
            case Product_Type7.SoupMachine:
                if (!PlayerPrefs.HasKey("MachineSoup7Up"))
                {
                    DataSyncUtils.SetInt("MachineSoup7Up", GameSetting.MachineSoup7Up);

                }
                else
                {
                    GameSetting.MachineSoup7Up = PlayerPrefs.GetInt("MachineSoup7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.MachineSoup7Up - 1)
                    {
                        SoupMachine[i].SetActive(true);
                        SoupMachine[i].GetComponent<Image>().sprite = LoadImage("soupMachine" + GameSetting.MachineSoup7Up);
                    }
                    else
                        SoupMachine[i].SetActive(false);
                }

                if (GameSetting.MachineSoup7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.MachineSoup7Up + 1);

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
                    SoupMachine[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("975");
                break;
            case Product_Type7.Soup:
                if (!PlayerPrefs.HasKey("Soup7Up"))
                {
                    DataSyncUtils.SetInt("Soup7Up", GameSetting.Soup7Up);

                }
                else
                {
                    GameSetting.Soup7Up = PlayerPrefs.GetInt("Soup7Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Soup7Up - 1)
                    {
                        Soup[i].SetActive(true);
                        Soup[i].GetComponent<Image>().sprite = LoadImage("soup" + GameSetting.Soup7Up);
                    }
                    else
                        Soup[i].SetActive(false);
                }

                if (GameSetting.Soup7Up < 3)
                {
                    LoadInfo(idProduct, GameSetting.Soup7Up + 1);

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
                    Soup[4].SetActive(true);
                }

                _nameItem = LocalizationText.GetText("970");
                break;
        }

        // The unlock check uses levelUnlock as LoadInfo just set it. Affordability then counts
        // spare gems at the exchange rate. Example, with an exchange rate of 100: coin 300, gem
        // 10, priceGem 2 gives coinGem 800. Since 300 + 800 covers a price of 1000, the active
        // style stays.
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            animate.enabled = true;

            unlock = true;

            // The active style is applied first and then replaced by the inactive one when the
            // player cannot pay, so exactly one of the two ends up showing.
            SetStatusActive();

            int coin = GameConstan.GetCoin();

            // Having fewer gems than the gem price makes the slot inactive, whatever the coin
            // balance is.
            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {
                int coinGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int gemNeed = (price - coin) / GameConstan.exchangeRate;
                if (coin + coinGem < price)
                {
                    SetStatusDeacive();
                }
            }
        }
        else
        {
            // A locked slot shows the lock, stops the button animation and marks unlock false, so
            // ClickButton will only open the info popup.
            iconLock.SetActive(true);
            SetStatusDeacive();
            animate.enabled = false;
            unlock = false;
        }

        // The recommend style is applied last, so it replaces both the active and the inactive
        // style, even on a locked slot.
        if (indexRecoment == 1)
        {
            recoment.SetActive(true);
            SetStatusRecoment();
        }
        else
            recoment.SetActive(false);
    }

    /// <summary>
    /// Reads the UpgradeSubway row for product id and rank index into the price fields. Column 5 is
    /// the coin price, 3 the unlock level, 4 the name, 6 the gem price and 7 the recommend flag.
    /// </summary>
    protected void LoadInfo(int id, int index)
    {
        // Opens a fresh connection; the method closes it at the end, so each call is
        // self-contained.
        ConnectDB();


        // Both values go in as bound parameters, passed as strings, rather than being joined into
        // the SQL text.
        string SqlCommand = "select * from UpgradeSubway where IdProduct=@id and Rank=@rank";

        _cmd = new SqliteCommand(SqlCommand, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();

        // If several rows match, the last one read wins. If none match, every field keeps its
        // previous value.
        while (_reader.Read())
        {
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

    /// <summary>
    /// Entry point for the slot's button. It ignores taps during an upgrade effect, shows the info
    /// popup with the item name while locked, and ignores taps once iconBest is showing.
    /// </summary>
    public void ClickButton()
    {
        if (UpgradeManage.isEffectUpgrade)
            return;
        if (!unlock)
        {
            UpgradeManage.intance.PopupInfo.SetActive(true);
            UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
            return;
        }

        // The upgrade popup only opens when iconBest is hidden.
        if (iconBest.active)
            return;

        OnShowPopupUpgrade();
        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// Fills the shared SetInforProduct7 popup with this slot's prices, id, name and before/after
    /// values, then shows it. It also stores infoProduct, which ShowConvertPopup needs later.
    /// </summary>
    private void OnShowPopupUpgrade()
    {
        infoProduct = popupInfo.GetComponent<SetInforProduct7>();
        infoProduct.dragProduct = this;
        infoProduct._price = price;
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        infoProduct.nameItem.text = _nameItem;
        // The pans and machines put level numbers in txt1 and txt2 and stat values in txt3 and
        // txt4. The other kinds put stat values directly in txt1 and txt2.
        switch (_type7)
        {
            case Product_Type7.SubwayPan:
                infoProduct._typeName = _type7;
                // The labels for this kind start one rank higher than for DonutPan. Example: level
                // 1 shows 2 and 3, while the stats still come from ranks 1 and 2.
                int nextIndex1 = GameSetting.Round_Pan_Num + 1;
                txt1.text = nextIndex1.ToString();
                txt2.text = (nextIndex1 + 1).ToString();

                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);

                // setNew is parsed from the label ShowInfo just wrote. If no row matched, the
                // label keeps its earlier text, and int.Parse throws when that text is not an
                // integer.
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type7.DonutPan:
                infoProduct._typeName = _type7;
                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();

                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);

                infoProduct.setNew = int.Parse(txt4.text);
                break;
            // The two dish kinds only fill the labels and leave setNew at whatever the popup
            // already held.
            case Product_Type7.SubwayDish:
                infoProduct._typeName = _type7;
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);

                break;
            case Product_Type7.DonutDish:
                infoProduct._typeName = _type7;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);

                break;
            case Product_Type7.Bun:
                infoProduct._typeName = _type7;
                // Level 0 has no row of its own, so the current value is shown as "0" instead of
                // being queried.
                if (GameSetting.Bun7Up > 0)
                    ShowInfo(idProduct, GameSetting.Bun7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Bun7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.Donut:
                infoProduct._typeName = _type7;
                if (GameSetting.Donut7Up > 0)
                    ShowInfo(idProduct, GameSetting.Donut7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Donut7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.Salad:
                infoProduct._typeName = _type7;
                if (GameSetting.Salad7Up > 0)
                    ShowInfo(idProduct, GameSetting.Salad7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Salad7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.Meat:
                infoProduct._typeName = _type7;
                if (GameSetting.Meat7Up > 0)
                    ShowInfo(idProduct, GameSetting.Meat7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Meat7Up + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.Cola:
                infoProduct._typeName = _type7;
                if (GameSetting.Soda7Up > 0)
                    ShowInfo(idProduct, GameSetting.Soda7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Soda7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.ColaMachine:
                infoProduct._typeName = _type7;
                txt1.text = (GameSetting.MachineSoda7Up).ToString();
                txt2.text = (GameSetting.MachineSoda7Up + 1).ToString();

                ShowInfo(idProduct, GameSetting.MachineSoda7Up, txt3);
                ShowInfo(idProduct, GameSetting.MachineSoda7Up + 1, txt4);

                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type7.Cheese:
                infoProduct._typeName = _type7;
                if (GameSetting.Cheese7Up > 0)
                    ShowInfo(idProduct, GameSetting.Cheese7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Cheese7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.Tomato:
                infoProduct._typeName = _type7;
                if (GameSetting.Tomato7Up > 0)
                    ShowInfo(idProduct, GameSetting.Tomato7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Tomato7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type7.SoupMachine:
                infoProduct._typeName = _type7;
                txt1.text = (GameSetting.MachineSoup7Up).ToString();
                txt2.text = (GameSetting.MachineSoup7Up + 1).ToString();

                ShowInfo(idProduct, GameSetting.MachineSoup7Up, txt3);
                ShowInfo(idProduct, GameSetting.MachineSoup7Up + 1, txt4);

                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type7.Soup:
                infoProduct._typeName = _type7;
                if (GameSetting.Soup7Up > 0)
                    ShowInfo(idProduct, GameSetting.Soup7Up, txt1);
                else
                    txt1.text = "0";
                ShowInfo(idProduct, GameSetting.Soup7Up + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
        }

        // This assignment repeats the per-case one, so _typeName is set even when _type7 matches
        // no case.
        infoProduct._typeName = _type7;
        popupInfo.SetActive(true);
    }

    /// <summary>
    /// Re-runs the whole Start sequence to refresh the picture, the prices and the styles after a
    /// level change.
    /// </summary>
    public void updateGrade()
    {
        Start();
    }

    /// <summary>
    /// Repeats the unlock and affordability styling from Start with the cached price, priceGem and
    /// levelUnlock, without querying the database. Unlike Start, the locked branch does not switch
    /// iconLock on.
    /// </summary>
    public void updateState()
    {
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            iconLock.SetActive(false);
            animate.enabled = true;

            unlock = true;

            SetStatusActive();

            int coin = GameConstan.GetCoin();

            if (GameConstan.GetGem() < priceGem)
            {
                SetStatusDeacive();
            }
            else
            {
                int coinGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
                int gemNeed = (price - coin) / GameConstan.exchangeRate;
                if (coin + coinGem < price)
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

        if (indexRecoment == 1)
        {
            recoment.SetActive(true);
            SetStatusRecoment();
        }
        else
            recoment.SetActive(false);
    }



    private string GetNameItem()
    {
        string _name = string.Empty;

        return _name;
    }

    /// <summary>
    /// Writes column 2 of the row for (id, rank index) into txt. It opens and closes its own
    /// connection, the same way LoadInfo does.
    /// </summary>
    protected void ShowInfo(int id, int index, Text txt)
    {
        ConnectDB();

        string SqlCommand = "select * from UpgradeSubway where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(SqlCommand, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            txt.text = _reader.GetInt32(2).ToString();
            // For product id 3, the value shown is the stored value plus one. Example: a stored 4
            // is shown as "5".
            if (id == 3)
            {
                txt.text = (_reader.GetInt32(2) + 1).ToString();
            }
        }

        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Looks the sprite up by name in the GameSetting.listSubway cache. A missing key, or any
    /// exception thrown during the lookup, returns null.
    /// </summary>
    public static Sprite LoadImage(string name)
    {
        Sprite result = null;
        try
        {
            GameSetting.listSubway.TryGetValue(name, out result);
        }
        catch (Exception)
        {

        }
        return result;
    }

    /// <summary>
    /// Gives both price holders the enabled background, the active coin icon and white price text.
    /// </summary>
    protected void SetStatusActive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }


    /// <summary>
    /// The inactive counterpart of SetStatusActive: disabled background, inactive coin icon and
    /// grey price text.
    /// </summary>
    protected void SetStatusDeacive()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        coinIcon.sprite = UIUpgrade.instance.coinDeactive;
        txtPrice.color = Color.gray;
    }


    /// <summary>
    /// Uses the recommend background but the same active coin icon and white text as
    /// SetStatusActive.
    /// </summary>
    public void SetStatusRecoment()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }



    /// <summary>
    /// Chooses which branch Start and OnShowPopupUpgrade take, and which visual array and saved key
    /// they use.
    /// </summary>
    public Product_Type7 _type7;
    public Image[] ListTray;
    public Image coinIcon;
    /// <summary>
    /// Its active state makes ClickButton ignore taps.
    /// </summary>
    public GameObject iconBest;
    public AnimationButton animate;
    /// <summary>
    /// Set by OnShowPopupUpgrade; ShowConvertPopup calls Upgrade on it, so the upgrade popup must
    /// have been opened before a gem-assisted purchase is confirmed.
    /// </summary>
    private SetInforProduct7 infoProduct;

    /// <summary>
    /// Offers to pay the coin shortfall with gems. Both branches show the coin price and the total
    /// gem cost, but only the first branch's confirm action buys.
    /// </summary>
    public void ShowConvertPopup()
    {
        // The coin balance is read once, when the popup opens, and the confirm action captures it,
        // so the purchase uses that value.
        int coin = GameConstan.GetCoin();

        // The gems left after paying priceGem are valued in coins at exchangeRate. The coin
        // shortfall is turned back into gems, rounded up.
        // Example: price 1000, coin 300, rate 100 gives gemNeed 7, so the player is charged 7 +
        // priceGem gems.
        int coinGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
        int gemNeed = GameConstan.GemsForCoins(price - coin);

        // When coins plus the spare gems' coin value cover the price, confirming spends the coins,
        // gemNeed plus the gem price, and runs the upgrade.
        if (coin + coinGem >= price)
        {
            uiPopupNotEnough.onSetData(price, gemNeed + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(() =>
            {
                // Set before the purchase so that code reached through Upgrade can tell this
                // purchase was paid partly with converted gems.
                isBuyConvert = true;
                GameConstan.BuyUpgrade(coin, gemNeed + priceGem, true);

                this.infoProduct.Upgrade();

                uiPopupNotEnough.gameObject.SetActive(false);
                // The change is logged and tracked as a negative gem amount equal to the total
                // gems charged.
                ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE, -(gemNeed + priceGem), _nameItem, string.Empty);
                MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, _nameItem, null, -(gemNeed + priceGem));
            });
        }
        else
        {
            // The player cannot pay even after converting gems, so the popup's action closes it
            // and opens the gem popup instead of buying.
            uiPopupNotEnough.onSetData(price, gemNeed + priceGem);
            uiPopupNotEnough.gameObject.SetActive(true);
            uiPopupNotEnough.onSetEvent(() =>
            {
                uiPopupNotEnough.gameObject.SetActive(false);
                GameSetting.gemPopupShow();
            });
        }

    }
    /// <summary>
    /// Loaded from column 7 in LoadInfo; the value 1 turns on the recommend badge and style.
    /// </summary>
    public int indexRecoment;
    public bool isBuyConvert;
    /// <summary>
    /// Coin price of the next rank, read by LoadInfo. Start does not clear it, unlike priceGem.
    /// </summary>
    private int price;
    /// <summary>
    /// Gem price of the next rank; zero selects the coin-only price display in Start.
    /// </summary>
    private int priceGem;
}
