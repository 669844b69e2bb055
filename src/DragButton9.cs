/*
 * Drives one tappable kitchen station, chosen by FoodID, that moves waffles and cookies from pans
 * to dishes and adds toppings. When the station is enabled, it reads cooking times and prices for
 * the current upgrade ranks from an SQLite database into CreamData and starts the drink machine
 * timers. On a tap it moves the first matching pan or dish slot in the scene's GameManage state
 * dictionaries to its next stage, sets the dish's idFood and plays a Spine animation. Animation
 * names are built in Start from the upgrade ranks at that moment. OnEnable loads TimeBeer through
 * LoadTimeCook before CokeUpgrade reads it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragButton9 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Static, so every DragButton9 shares one value; LoadTimeCook overwrites it only when BeerUp
    /// is 1, 2 or 3, and otherwise the value left by an earlier instance or the initial 0 remains.
    /// </summary>
    static public  float timeDrink = 0;


    public enum Function
    {
        PanWaffle,
        PanCookie,
        CreamWaffle,
        Waffle,
        Sauce,
        Cherry,
        CookieDough,
        CreamCookie,
        Chocolate,
        Sprinkes,
        Beer,
        BeerMachine
    }
    /// <summary>
    /// Resolved database file path; ConnectDB rebuilds it on every call.
    /// </summary>
    string path=string.Empty;
    /// <summary>
    /// Opened by ConnectDB and closed again at the end of each LoadPrice, so no connection stays
    /// open between loads.
    /// </summary>
    public Mono.Data.Sqlite.SqliteConnection _conn;
    public Mono.Data.Sqlite.SqliteCommand _cmd;
    public Mono.Data.Sqlite.SqliteDataReader _reader;

    public bool burn;

    /// <summary>
    /// Recreated empty on every enable, then given a single "Coke" entry of 0.
    /// </summary>
    public Dictionary<string, int> StateCoke;
    /// <summary>
    /// Read and cleared only in the PanWaffle branch of OnPointerDown; while true, a tap moves the
    /// cooked waffle from pan PanWaffleID onto a free dish.
    /// </summary>
    public bool MeatCompletel;
    public bool SucsageComplete;
    /// <summary>
    /// Index into Clock_Round, Pan_Waffle and the "Meat" keys that a PanWaffle tap resets;
    /// PanCookieID plays the same role for the square pans.
    /// </summary>
    public int PanWaffleID;
    public int PanCookieID;
    private float clicked = 0;
    private float clickdelay = 0.5f;

    /// <summary>
    /// Chooses the database path, copies the file out of the Android package if it is absent, then
    /// opens _conn on a stored override path if one exists. Any exception is only logged, so
    /// callers carry on with whatever _conn holds.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // Android reads from the persistent data folder, while other platforms read directly
            // from the data folder.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            // When the file is missing, the copy is fetched from inside the package via the
            // jar:file URL. The empty loop blocks the calling frame until the download finishes,
            // and then the bytes are written to path.
            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone)
                { }
                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            // A path saved under this PlayerPrefs key wins, but only if a file actually exists
            // there; otherwise the path computed above is used.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                this._conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
        {
                this._conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + path);
            }
            this._conn.Open();
        }
        catch(System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
    /// <summary>
    /// Output slot of LoadPrice: callers read it right after the call and copy it into CreamData.
    /// It holds a price or a cooking time, depending on the product id.
    /// </summary>
    protected int Price;
    /// <summary>
    /// Looks up the UpgradeIceCream row for product id at rank index and stores its third column
    /// (ordinal 2 of select *) in Price. With several matching rows the last one read wins. With
    /// none, Price keeps its value from the previous call, so a missing row silently reuses the
    /// earlier product's number.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string sql = "select * from UpgradeIceCream where IdProduct=@id and Rank=@rank";
        _cmd = new Mono.Data.Sqlite.SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        // Both parameters are bound as strings built from the ints, e.g. id 2 and rank 3 become
        // "2" and "3".
        _reader = _cmd.ExecuteReader();


        while (_reader.Read())
        {
            Price = _reader.GetInt32(2);
        }
        // Reader and connection are closed here because the next LoadPrice call opens a new
        // connection through ConnectDB.
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Unity calls OnEnable before Start, so times and prices are loaded before the animation names
    /// are built. Each enable reloads them, which picks up any rank changes made since the last
    /// enable.
    /// </summary>
    private void OnEnable()
    {
        StateCoke = new Dictionary<string, int>();
        // Must come before CokeUpgrade, which assigns CreamData.TimeBeer to the drink machine
        // clocks.
        LoadTimeCook();
        // The dictionary was created empty just above, so the key is never present and either
        // branch adds "Coke" once.
        if (!StateCoke.ContainsKey("Coke"))
        {
            StateCoke.Add("Coke", 0);
        }
        else
        {
            StateCoke.Add("Coke", 0);
        }
        CokeUpgrade();
        // Only the topping and base stations publish a price. PanWaffle, PanCookie and BeerMachine
        // fall through with no case. Example: a Waffle station at WaffleUp 2 reads product 2, rank
        // 2 into CreamData.PriceWaffle.
        switch (FoodID)
        {
            case Function.Waffle:
                LoadPrice(2, CreamData.WaffleUp);
                CreamData.PriceWaffle = Price;
                break;
            case Function.CreamWaffle:
                LoadPrice(5, CreamData.CreamWaffleUp);
                CreamData.PriceCreamWaffle = Price;
                break;
            case Function.Sauce:
                LoadPrice(3, CreamData.SauceUp);
                CreamData.PriceSauce = Price;
                break;
            case Function.Cherry:
                LoadPrice(4, CreamData.CherryUp);
                CreamData.PriceCherry = Price;
                break;
            case Function.CookieDough:
                LoadPrice(9, CreamData.CookieUp);
                CreamData.PriceCookie = Price;
                break;
            case Function.CreamCookie:
                LoadPrice(10, CreamData.CreamCookieUp);
                CreamData.PriceCreamCookie = Price;
                break;
            case Function.Chocolate:
                LoadPrice(11, CreamData.ChocolateUp);
                CreamData.PriceChocolate = Price;
                break;
            case Function.Sprinkes:
                LoadPrice(12, CreamData.SprinkesUp);
                CreamData.PriceSprinkes = Price;
                break;
            case Function.Beer:
                LoadPrice(14, CreamData.BeerUp);
                CreamData.PriceBeer = Price;
                break;
        }
    }
    /// <summary>
    /// Every station runs this on enable, so each one reloads the shared cookie, waffle and drink
    /// times into CreamData. Each time is read through LoadPrice, using a product id and the
    /// matching upgrade rank.
    /// </summary>
    private void LoadTimeCook()
    {
        LoadPrice(7, CreamData.GetValues("PanCookie"));
        CreamData.TimeCookie = Price;

        LoadPrice(1, CreamData.GetValues("PanWaffle"));
        CreamData.TimeWaffle = Price;

        // The drink machine time uses product 13 at BeerMachineUp, while the divisor below depends
        // on BeerUp.
        LoadPrice(13, CreamData.BeerMachineUp);
        CreamData.TimeBeer = Price;

        // timeDrink works out to BeerUp's factor divided by TimeBeer. For example, TimeBeer 10
        // with BeerUp 2 gives 1 / (10 / 1.8) ≈ 0.18. A TimeBeer of 0 makes the inner quotient 0
        // and the result positive infinity.
        if (CreamData.BeerUp == 1)
            timeDrink = 1 / (CreamData.TimeBeer / 1.433f);
        else if (CreamData.BeerUp == 2)
            timeDrink = 1 / (CreamData.TimeBeer / 1.8f);
        else if (CreamData.BeerUp == 3)
            timeDrink = 1 / (CreamData.TimeBeer / 2.067f);

    }
    /// <summary>
    /// Animation names embed the current upgrade ranks. For example, WaffleUp 2, CreamWaffleUp 1
    /// and SauceUp 3 give nameAnimSauce1 "w2-cr1-s3".
    /// </summary>
    private void Start()
    {
        nameAnimPanWaffle = "Open_1";
        nameAnimWaffle = "w" + CreamData.WaffleUp + "-0";
        nameAnimCreamWaffle = "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp;
        // Two sauce names exist because the order of toppings changes the name. Sauce on a
        // cherry-topped dish ends in "-ch…-s…", while sauce before cherry (nameAnimCherry1) ends
        // in "-s…-ch…".
        nameAnimSauce1 = "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp+ "-s" + CreamData.SauceUp;
        nameAnimSauce2 = "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp + "-ch" + CreamData.CherryUp + "-s" + CreamData.SauceUp;
        nameAnimCherry1 = "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp + "-s" + CreamData.SauceUp + "-ch" + CreamData.CherryUp;
        nameAnimCherry2= "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp + "-ch" + CreamData.CherryUp;
        nameAnimPanCookie = "C" + CreamData.CookieUp + "-cook";
        nameAnimCookie = "Cookies_" + CreamData.CookieUp + "_0";
        nameAnimCreamCookie= "Cookies_" + CreamData.CookieUp + "_1";
        nameAnimChocolate = "Cookies_" + CreamData.CookieUp + "_c" + CreamData.ChocolateUp;
        nameAnimSprinkes = "Cookies_" + CreamData.CookieUp + "_s" + CreamData.SprinkesUp;
    }
    /// <summary>
    /// Lazily finds the object tagged GameController on first use and caches its GameManage. A
    /// scene without that tag would throw on the first access.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }
    protected GameManage _manage;



    /// <summary>
    /// Cached once from ItemFood.intance and shared by all instances through the static field.
    /// </summary>
    protected static ItemFood itemFood
    {
        get
        {
            if (_itemFood == null)
            {
                _itemFood = ItemFood.intance;
            }
            return _itemFood;
        }
    }
    protected static ItemFood _itemFood;
    /// <summary>
    /// Each tap affects at most one slot, because every loop breaks after the first slot in the
    /// required state. When no slot qualifies, nothing changes except any tutorial step call.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Taps are ignored entirely while GameSetting.isDecorate is set.
        if (GameSetting.isDecorate)
            return;

        switch (FoodID)
        {
            // Places dough on the first round pan whose "Meat" state is 0, marks it 1 (cooking)
            // and starts its clock with TimeWaffle, or half of it with fastCooking. For example,
            // TimeWaffle 8 becomes 4.
            case Function.Waffle:
                for (int i = 0; i < GameSetting.Round_Pan_Num; i++)
                {
                    if (Manage.SetState_Round_Pan["Meat" + i] == 0)
                    {
                        Manage.SetState_Round_Pan["Meat" + i] = 1;
                        SetSpineWaffleCook(i);

                        Manage.Clock_Round[i].SetActive(true);
                        Manage.Clock_Round[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeWaffle;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Round[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeWaffle/2;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                // The tutorial step is advanced even when every pan was busy and nothing was
                // placed.
                if (TutorialRes9.isTutorial)
                {
                    TutorialRes9.instance.SetStep(1);
                }
                break;
            // Waffle dish stages: 0 empty, 1 plain waffle, 2 cream, 3 cream+sauce, 5 cream+cherry,
            // 4 cream+sauce+cherry. Cream applies only to the first dish at stage 1.
            case Function.CreamWaffle:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood9>().idFood = 1;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        SetSpineWaffle(i, "w" + CreamData.WaffleUp + "-cr" + CreamData.CreamWaffleUp);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                if (TutorialRes9.isTutorial)
                {
                    TutorialRes9.instance.SetStep(3);
                }
                break;
            // Scans dishes in index order, and the first one at stage 2 or stage 5 takes the
            // sauce. Stage 2 becomes 3 with idFood 2, and stage 5 becomes 4 with idFood 3.
            case Function.Sauce:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood9>().idFood = 2;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        SetSpineWaffle(i, nameAnimSauce1);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                    else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 5)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood9>().idFood = 3;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        SetSpineWaffle(i, nameAnimSauce2);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;
            // Mirrors Sauce. Stage 3 gets cherry and becomes the finished stage 4 with idFood 3,
            // so both topping orders end at the same stage and idFood.
            case Function.Cherry:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 3)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood9>().idFood = 3;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        SetSpineWaffle(i, nameAnimCherry1);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                    else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                    {
                        // Cream plus cherry alone gets idFood -1 and stage 5, which only a later
                        // Sauce tap turns into stage 4.
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood9>().idFood = -1;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        SetSpineWaffle(i, nameAnimCherry2);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;
            // Taps on the waffle pan do one of two things: move a cooked waffle to a dish, or
            // discard a burnt one. MeatCompletel is checked first, so burn is looked at only when
            // the waffle is not marked complete.
            case Function.PanWaffle:
                if (MeatCompletel)
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                        {
                            Manage.SetState_ListDish_Bugger["Bugger" + i] = 1;
                            // The dish object is activated here because SetSpineWaffle changes
                            // only the animation and does not enable the object.
                            FoodManager9.instance.Dish_Waffle[i].gameObject.SetActive(true);
                            SetSpineWaffle(i, nameAnimWaffle);
                            SoundManager.instance.Sound_TapFood();
                            MeatCompletel = false;
                            // If every dish is at a stage other than 0, this block never runs, and
                            // MeatCompletel stays true for a later tap.
                            Manage.Clock_Round[PanWaffleID].SetActive(false);
                            Manage.SetState_Round_Pan["Meat" + PanWaffleID] = 0;
                            SetSpineWaffleIdle(PanWaffleID);
                            break;
                        }
                    }
                }
                else if (burn)
                {
                    // Discarding a burnt waffle frees the pan, clears the burn flags and counts an
                    // item in SupportTracking.item_trash. On levels where
                    // GameSetting.LevelNoTrash() is true, it also ends the game through
                    // CallGameLost.
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    FoodManager9.instance.OpenTrash();

                    SetSpineWaffleIdle(PanWaffleID);

                    Manage.SetState_Round_Pan["Meat" + PanWaffleID] = 0;
                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash())
                    {
                        TopBar.instance.CallGameLost();
                    }
                    SupportTracking.item_trash++;
                }
                if (TutorialRes9.isTutorial)
                {
                    TutorialRes9.instance.SetStep(2);
                }

                break;

            // Same pattern as Waffle for the square pans, using "Sausage" keys, Clock_Square and
            // TimeCookie.
            case Function.CookieDough:
                for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
                {
                    if (Manage.SetState_Square_Pan["Sausage" + i] == 0)
                    {
                        Manage.SetState_Square_Pan["Sausage" + i] = 1;
                        SetSpineCookieCook(i);
                        Manage.Clock_Square[i].SetActive(true);
                        Manage.Clock_Square[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeCookie;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Square[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeCookie/2;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                break;

            // Cookie dish stages: 0 empty, 1 plain cookie, 2 cream, 3 topped. Cream applies only
            // to a dish at stage 1 and sets idFood 4.
            case Function.CreamCookie:
                for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                {
                    if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 1)
                    {
                        Manage.ListDish_Hotdog[i].GetComponent<DragOrderFood9>().idFood = 4;
                        Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 2;
                        SetSpineCookie(i, nameAnimCreamCookie);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;
            // Chocolate and Sprinkes both need stage 2 and both lead to stage 3, so a cookie gets
            // only one of them. idFood 5 means chocolate, and idFood 6 means sprinkles.
            case Function.Chocolate:
                for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                {
                    if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 2)
                    {
                        Manage.ListDish_Hotdog[i].GetComponent<DragOrderFood9>().idFood = 5;
                        Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 3;
                        SetSpineCookie(i, nameAnimChocolate);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;
            case Function.Sprinkes:
                for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                {
                    if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 2)
                    {
                        Manage.ListDish_Hotdog[i].GetComponent<DragOrderFood9>().idFood = 6;
                        Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 3;
                        SetSpineCookie(i, nameAnimSprinkes);
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;

            // Same flow as PanWaffle, but here the cookie pan object is deactivated instead of
            // being reset to an open animation.
            case Function.PanCookie:
                if (SucsageComplete)
                {
                    for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 0)
                        {
                            Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 1;
                            FoodManager9.instance.Dish_Cookie[i].gameObject.SetActive(true);
                            SetSpineCookie(i, nameAnimCookie);
                            SoundManager.instance.Sound_TapFood();
                            SucsageComplete = false;
                            Manage.Clock_Square[PanCookieID].SetActive(false);
                            Manage.SetState_Square_Pan["Sausage" + PanCookieID] = 0;
                            FoodManager9.instance.Pan_Cookie[PanCookieID].gameObject.SetActive(false);
                            break;
                        }
                    }
                }
                else if (burn)
                {
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    FoodManager9.instance.OpenTrash();

                    FoodManager9.instance.Pan_Cookie[PanCookieID].gameObject.SetActive(false);

                    Manage.SetState_Square_Pan["Sausage" + PanCookieID] = 0;
                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash())
                    {
                        TopBar.instance.CallGameLost();
                    }
                    SupportTracking.item_trash++;
                }
                break;

            // Beer and BeerMachine stations have no tap behaviour here.
            default:
                break;
        }
    }
    /// <summary>
    /// Only a BeerMachine station acts here. Machine rank 1, 2 or 3 activates 1, 2 or 3 drink
    /// clocks, each set to TimeBeer, or half of it with fastCooking. Other ranks activate nothing.
    /// </summary>
    private void CokeUpgrade()
    {
        if (FoodID == Function.BeerMachine)
        {
            // Rank 1 also shows the Soda object, which ranks 2 and 3 leave untouched.
            if (CreamData.BeerMachineUp == 1)
            {
                Manage.Soda.SetActive(true);
                Manage.ClockCoke.SetActive(true);
                Manage.ClockCoke.GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer;
                if (GameConstan.fastCooking)
                {
                    Manage.ClockCoke.GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer/2;
                }
            }
            else if (CreamData.BeerMachineUp == 2)
            {
                // The counts 2 and 3 are fixed, so ClockCokeUp1 needs at least two entries and
                // ClockCokeUp2 at least three.
                for (int i = 0; i < 2; i++)
                {
                    Manage.ClockCokeUp1[i].SetActive(true);
                    Manage.ClockCokeUp1[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer/2;
                    }
                }
            }
            else if (CreamData.BeerMachineUp == 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    Manage.ClockCokeUp2[i].SetActive(true);
                    Manage.ClockCokeUp2[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer/2;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Picks which branch of OnEnable, CokeUpgrade and OnPointerDown this station uses.
    /// </summary>
    public Function FoodID;
    /// <summary>
    /// Shows waffle pan index and plays its "Closed_1" animation once. Re-initialising with true
    /// applies the newly assigned starting animation.
    /// </summary>
    void SetSpineWaffleCook(int index)
    {
        FoodManager9.instance.Pan_Waffle[index].gameObject.SetActive(true);
        FoodManager9.instance.Pan_Waffle[index].startingAnimation = "Closed_1";
        FoodManager9.instance.Pan_Waffle[index].startingLoop = false;
        FoodManager9.instance.Pan_Waffle[index].Initialize(true);
    }
    /// <summary>
    /// Returns waffle pan index to its open animation, keeping the object visible for the next
    /// dough.
    /// </summary>
    void SetSpineWaffleIdle(int index)
    {
        FoodManager9.instance.Pan_Waffle[index].gameObject.SetActive(true);
        FoodManager9.instance.Pan_Waffle[index].startingAnimation = nameAnimPanWaffle;
        FoodManager9.instance.Pan_Waffle[index].startingLoop = false;
        FoodManager9.instance.Pan_Waffle[index].Initialize(true);
    }
    /// <summary>
    /// Replays the named animation once on waffle dish index without changing whether the dish is
    /// active.
    /// </summary>
    void SetSpineWaffle(int index, string nameAnim)
    {
        FoodManager9.instance.Dish_Waffle[index].startingAnimation = nameAnim;
        FoodManager9.instance.Dish_Waffle[index].startingLoop = false;
        FoodManager9.instance.Dish_Waffle[index].Initialize(true);
    }
    /// <summary>
    /// Cookie counterpart of SetSpineWaffle, using Dish_Cookie.
    /// </summary>
    void SetSpineCookie(int index, string nameAnim)
    {
        FoodManager9.instance.Dish_Cookie[index].startingAnimation = nameAnim;
        FoodManager9.instance.Dish_Cookie[index].startingLoop = false;
        FoodManager9.instance.Dish_Cookie[index].Initialize(true);
    }

    /// <summary>
    /// Shows cookie pan index and plays its rank-specific cooking animation, such as "C2-cook" at
    /// CookieUp 2.
    /// </summary>
    void SetSpineCookieCook(int index)
    {
        FoodManager9.instance.Pan_Cookie[index].gameObject.SetActive(true);
        FoodManager9.instance.Pan_Cookie[index].startingAnimation = nameAnimPanCookie;
        FoodManager9.instance.Pan_Cookie[index].startingLoop = false;
        FoodManager9.instance.Pan_Cookie[index].Initialize(true);
    }

    /// <summary>
    /// Filled in Start from the upgrade ranks. Until Start runs they are null.
    /// </summary>
    string nameAnimPanWaffle;
    string nameAnimWaffle;
    string nameAnimCreamWaffle;
    string nameAnimSauce1;
    string nameAnimSauce2;
    string nameAnimCherry1;
    string nameAnimCherry2;

    string nameAnimPanCookie;
    string nameAnimCookie;
    string nameAnimCreamCookie;
    string nameAnimChocolate;
    string nameAnimSprinkes;
}
