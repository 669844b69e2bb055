/*
 * Handles taps on one kitchen element whose role is chosen by FoodID: raw items started on free
 * pans, the soup and drink machines, finished pan items moved onto dishes, and sauces or garnishes
 * added to dishes. On enable it reads cook times from the UpgradeSeafood table of a SQLite
 * database into static GameSetting fields, derives the static drink animation speeds and starts
 * the drink clocks. Half a second after Start it loads this role's sell price. OnPointerDown then
 * advances integer states kept in dictionaries on the GameManage found through Manage, using the
 * Spine objects held by FoodManager5 for the visuals. Every query goes through LoadPrice, which
 * opens the connection with ConnectDB, closes it again and hands its result back only through the
 * Price field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragButton5 : MonoBehaviour, IPointerDownHandler {
    #region Khai bao bien
    // Public
    public SqliteConnection _conn;
    /// <summary>
    /// The command and reader are replaced on each LoadPrice call, and the reader is closed before
    /// that call returns.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;


    /// <summary>
    /// Checked by the PanFish branch of OnPointerDown: while true, a tap moves the fish to a dish,
    /// and SetStatusPanFish clears it again. SucsageComplete plays the same part for PanShrimp.
    /// </summary>
    public bool MeatCompletel;
    public bool SucsageComplete;
    /// <summary>
    /// On the pans, burn with no finished item makes a tap discard the item; on the Machine role
    /// the collect step only runs while it is true. Each discard sets it back to false.
    /// </summary>
    public bool burn;
    /// <summary>
    /// Pan slot indexes used as the suffix of the Sausage and Meat keys and as indexes into the
    /// clock and Spine arrays when the pan is reset or emptied.
    /// </summary>
    public int PanSucsageID;
    public int PanMeatID;
    /// <summary>
    /// Rebuilt on every enable, so its Coke entry starts at 0 each time.
    /// </summary>
    public Dictionary<string, int> StateCoke;
    /// <summary>
    /// These statics are shared by every instance: the names are written in Start and the times in
    /// LoadTimeCook, so the instance that runs last sets the values all of them see.
    /// </summary>
    public static string nameGlass;
    public static string nameMachine;
    public static float timeMachine;
    public static float timeGlass;
    // Private

    private string path = string.Empty;
    /// <summary>
    /// Prefixes built in Start from the upgrade level, e.g. FishUp 2 gives Fish2-; the dish
    /// branches append a digit to pick the animation, such as Fish2-5.
    /// </summary>
    private string nameSpineFish = string.Empty;
    private string nameSpineLobster = string.Empty;
    /// <summary>
    /// clicked counts taps inside the 0.5 second clickdelay window used by doubleClickEvent.
    /// </summary>
    private float clickdelay = 0.5f;
    private float clicked = 0;
    /// <summary>
    /// Roles one component can take; OnPointerDown, LoadPriceItem and CokeUpgrade each branch on it
    /// and ignore roles they do not list.
    /// </summary>
    public enum Function {
        // Hoan thanh o chao
        Fish,
        Shrimp,
        // Lam mon an
        Soup,
        // Tao nuoc
        Lemond,
        SauceLobster,
        SauceFish,
        Machine,
        Coke,
        PanShrimp,
        PanFish,
        Lettuces,
        Dish
    }
    public Function FoodID;
    /// <summary>
    /// Sole output of LoadPrice, overwritten by each query and read straight after by the caller.
    /// </summary>
    protected int Price;
    protected GameManage _manage;
    #endregion
    #region Khoi dong bien
    /// <summary>
    /// Chooses the database file and opens _conn on it; any exception is caught and logged, not
    /// rethrown, so the caller carries on.
    /// </summary>
    public void ConnectDB() {
        try {
            if (Application.platform != RuntimePlatform.Android) {
                path = Application.dataPath + "/" + GameConstan.dataName;
            } else {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            // When the file is missing at that path it is read from the APK assets through a
            // jar:file URL; the empty loop blocks until the read completes before the bytes are
            // written out.
            if (!System.IO.File.Exists(path)) {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone) { }
                //Copy the file from assets to persistentDataPath
                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            // A path stored in PlayerPrefs under this key takes precedence, but only while a file
            // exists there; otherwise the path chosen above is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7"))) {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            } else {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();

        } catch (Exception ex) {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Looks up the row for a product id and rank, both bound as strings, and stores its third
    /// column (index 2) in Price. It serves both prices and cook times: with two round pans,
    /// LoadPrice(1, 2) reads product 1 at rank 2, which LoadTimeCook then copies to TimeFish.
    /// </summary>
    protected void LoadPrice(int id, int index) {
        ConnectDB();
        string s_sql = "select * from UpgradeSeafood where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(s_sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        // When several rows match, the last one read wins; when none match, Price keeps the value
        // from the previous call.
        while (_reader.Read()) {
            Price = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }

    private void OnEnable() {
        StateCoke = new Dictionary<string, int>();
        // Cook times are loaded first because CokeUpgrade reads TimeMachinCoke for its clocks.
        LoadTimeCook();
        if (!StateCoke.ContainsKey("Coke")) {
            StateCoke.Add("Coke", 0);
        } else {
            StateCoke.Add("Coke", 0);
        }
        CokeUpgrade();
    }

    /// <summary>
    /// Maps the role to a product id and the matching upgrade level, then copies Price into that
    /// role's GameSetting price; Machine, PanShrimp, PanFish and Dish set no price. Start calls it
    /// by name through Invoke.
    /// </summary>
    private void LoadPriceItem() {
        switch (FoodID) {
            case Function.Fish:
                LoadPrice(5, GameSetting.FishUp);
                GameSetting.PriceFish = Price;
                break;
            case Function.Shrimp:
                LoadPrice(6, GameSetting.ShrimpUp);
                GameSetting.PriceShrimp = Price;
                break;
            case Function.Lettuces:
                LoadPrice(13, GameSetting.Lettuce2Up);
                GameSetting.PriceLettuce2 = Price;
                break;
            case Function.SauceLobster:
                LoadPrice(11, GameSetting.SaladsUp);
                GameSetting.PriceSalads = Price;
                break;
            case Function.Lemond:
                LoadPrice(12, GameSetting.LemondUp);
                GameSetting.PriceLemond = Price;
                break;
            case Function.SauceFish:
                LoadPrice(7, GameSetting.MazineUp);
                GameSetting.PriceMazine = Price;
                break;
            case Function.Soup:
                LoadPrice(14, GameSetting.SoupUp2);
                GameSetting.PriceSoup2 = Price;
                break;
            case Function.Coke:
                LoadPrice(8, GameSetting.Soda3Up);
                GameSetting.PriceCoke = Price;
                break;
            default:
                break;

        }

    }
    /// <summary>
    /// Ranks here are the pan counts and machine upgrade levels, so adding a pan or an upgrade
    /// changes which row supplies the cook time.
    /// </summary>
    private void LoadTimeCook() {
        // Load thoi gian nau mon an tu csdl khi bat dau game
        LoadPrice(1, GameSetting.Round_Pan_Num);
        GameSetting.TimeFish = Price;
        LoadPrice(2, GameSetting.Square_Pan_Num);
        GameSetting.TimeShrimp = Price;
        LoadPrice(9, GameSetting.CokeMachineUp);
        GameSetting.TimeMachinCoke = Price;
        LoadPrice(10, GameSetting.SoupMachineUp);
        GameSetting.TimeSoup2 = Price;



        // timeGlass works out to a factor divided by TimeMachinCoke: with TimeMachinCoke 6,
        // Soda3Up 1 gives 1/6 ≈ 0.167, Soda3Up 2 gives 1.8/6 = 0.3, and any other level uses 1.633
        // for about 0.272. A TimeMachinCoke of 0 makes the float division give infinity.
        if (GameSetting.Soda3Up == 1) {
            timeGlass = 1f / (GameSetting.TimeMachinCoke / 1f);
        } else if (GameSetting.Soda3Up == 2) {
            timeGlass = 1f / (GameSetting.TimeMachinCoke / 1.8f);
        } else {
            timeGlass = 1f / (GameSetting.TimeMachinCoke / 1.633f);
        }

        // timeMachine is 3 divided by TimeMachinCoke, e.g. 0.5 for a time of 6.
        timeMachine = 1f / (GameSetting.TimeMachinCoke / 3f);

    }

    /// <summary>
    /// The price load waits 0.5 seconds; Invoke finds LoadPriceItem by its name string, so the
    /// string must follow any rename of that method.
    /// </summary>
    private void Start() {
        Invoke("LoadPriceItem", 0.5f);
        nameSpineFish = "Fish" + GameSetting.FishUp + "-";
        nameSpineLobster = "Lobter" + GameSetting.ShrimpUp + "-";
        string nameCoke = string.Empty;

        // Soda3Up 2 and 3 pick animation2 and animation3; every other level keeps the plain
        // animation name.
        if (GameSetting.Soda3Up == 2) {
            nameCoke = "2";
        } else if (GameSetting.Soda3Up == 3) {
            nameCoke = "3";
        }
        nameGlass = "animation" + nameCoke;
        nameMachine = "animation";

    }


    /// <summary>
    /// Finds the GameManage on the object tagged GameController on first use and caches it, so
    /// later calls reuse that reference.
    /// </summary>
    protected GameManage Manage {
        get {
            if (_manage == null) {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }
    #endregion
    /// <summary>
    /// Taps are ignored in decorate mode. Each role runs at most one action per tap, because the
    /// dish and pan loops stop at the first slot that matches.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        if (GameSetting.isDecorate) {
            return;
        }
        switch (FoodID) {
            // Coke taps do nothing here; the drink clocks are started by CokeUpgrade.
            case Function.Coke:
                break;
            case Function.Machine:
                // When the machine is done and burn is set, the first free slot of the three Fried
                // slots is filled. If all three are taken, nothing is added. The machine state is
                // then reset to 0; a tap while it cooks leaves it running.
                if (Manage.StateMachine["Machine"] == 1 && burn == true) {
                    for (int i = 0; i < 3; i++) {
                        if (Manage.List_Fried["Fried" + i] == 0) {
                            Manage.List_Fried["Fried" + i] = 1;
                            Manage.Fried[i].SetActive(true);
                            break;
                        }
                    }

                    Manage.StateMachine["Machine"] = 0;
                }
                break;
            // Mon an
            case Function.Soup:
                // Neu trong o dump khong co thuc an thi dc chay
                if (Manage.StateMachine["Machine"] == 0) {
                    // Thuc hien nau mon an
                    ClickSoup();
                }
                // The tap sound plays even when the machine is busy and no soup starts.
                SoundManager.instance.Sound_TapFood();
                break;
            // Fish dish states: a plain fish on a dish is 7, Lemond turns 7 into 3 and 6 into 4,
            // SauceFish turns 7 into 6 and 3 into 4, so both toppings in either order end at 4.
            // Example: 7, then Lemond gives 3, then SauceFish gives 4.
            case Function.Lemond:
                // Dau tien kiem tra xem co mon nao cho sot ca trong list dish fish khong de row bo vao
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6) {
                        SetStatusDishFish(i, 4, 4, nameSpineFish + "5");
                        break;
                    } else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7) {
                        SetStatusDishFish(i, 3, 3, nameSpineFish + "4");
                        break;
                    }
                }
                break;
            // The first dish in index order that is in either accepted state takes the sauce, even
            // when a later dish is in the other state.
            case Function.SauceFish:
                // Dau tien kiem tra xem co mon nao cho sot ca trong list dish fish khong de row bo vao
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 3) {
                        SetStatusDishFish(i, 4, 4, nameSpineFish + "3");
                        break;
                    } else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7) {
                        SetStatusDishFish(i, 6, 2, nameSpineFish + "2");
                        break;
                    }
                }
                break;
            // Sot Tom
            case Function.SauceLobster:
                for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
                    if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 6) {
                        SetStatusDishLobster(i, 4, 8, nameSpineLobster + "4");
                        break;
                    } else if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 7) {
                        SetStatusDishLobster(i, 3, 7, nameSpineLobster + "3");
                        break;
                    }
                }
                break;
            case Function.Lettuces:
                for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
                    if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 3) {
                        SetStatusDishLobster(i, 4, 8, nameSpineLobster + "5");
                        break;
                    } else if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 7) {
                        SetStatusDishLobster(i, 6, 6, nameSpineLobster + "2");
                        break;
                    }
                }
                break;
            // Takes the first round pan slot at state 0, marks it 1, plays the looping cook
            // animation and starts its clock with TimeFish, halved under fastCooking. With every
            // pan busy nothing is cooked.
            case Function.Fish:
                for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
                    if (Manage.SetState_Round_Pan["Meat" + i] == 0) {
                        Manage.SetState_Round_Pan["Meat" + i] = 1;
                        FoodManager5.instance.SpineFishCook[i].gameObject.SetActive(true);
                        FoodManager5.instance.SpineFishCook[i].startingAnimation = "Fish" + GameSetting.FishUp + "-cook";
                        FoodManager5.instance.SpineFishCook[i].startingLoop = true;
                        FoodManager5.instance.SpineFishCook[i].Initialize(true);
                        // Bat dau nau mon an
                        Manage.Clock_Round[i].SetActive(true);
                        Manage.Clock_Round[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeFish;
                        if (GameConstan.fastCooking) {
                            Manage.Clock_Round[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeFish / 2;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                // The tutorial advances to step 2 even when no pan was free.
                if (TutorialRestaurant1.isTutorial) {
                    TutorialRestaurant1.instance.SetStep(2);
                }
                break;
            // Tom
            case Function.Shrimp:
                // Same as Fish on the square pans, using TimeShrimp and the Sausage keys.
                for (int i = 0; i < GameSetting.Square_Pan_Num; i++) {
                    if (Manage.SetState_Square_Pan["Sausage" + i] == 0) {
                        Manage.SetState_Square_Pan["Sausage" + i] = 1;
                        FoodManager5.instance.SpineLobsterCook[i].gameObject.SetActive(true);
                        FoodManager5.instance.SpineLobsterCook[i].startingAnimation = "lobter" + GameSetting.ShrimpUp + "-cook";
                        FoodManager5.instance.SpineLobsterCook[i].startingLoop = true;
                        FoodManager5.instance.SpineLobsterCook[i].Initialize(true);
                        // Bat dau nau lobster
                        Manage.Clock_Square[i].SetActive(true);
                        Manage.Clock_Square[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeShrimp;
                        if (GameConstan.fastCooking) {
                            Manage.Clock_Square[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeShrimp / 2;
                        }
                        SoundManager.instance.Sound_TapFood();
                        break;
                    }
                }
                break;
            // Lobster chin
            case Function.PanShrimp:
                // A finished lobster goes to the first hotdog dish in state 0, 1, 2 or 5 and the
                // pan is then cleared; a dish at 2 becomes 4, the fully topped state. If no dish
                // is in those states, the lobster stays on the pan.
                if (SucsageComplete == true) {
                    
                    for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
                        // Mon an ko sot nao
                        if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 0) {
                            SetStatusDishLobster(i, 7, 5, nameSpineLobster + "1");
                            SetStatusPanLobster();
                            break;
                        } else if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 1) {
                            SetStatusDishLobster(i, 3, 7, nameSpineLobster + "8");
                            SetStatusPanLobster();
                            break;
                        } else if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 2) {
                            SetStatusDishLobster(i, 4, 8, nameSpineLobster + "7");
                            SetStatusPanLobster();
                            break;
                        } else if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 5) {
                            SetStatusDishLobster(i, 6, 6, nameSpineLobster + "6");
                            SetStatusPanLobster();
                            break;
                        }
                    }
                } else
                    if (burn == true) {
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    // Discarding a burnt lobster hides the child named Omar, frees the slot so the
                    // Shrimp role can reuse it and clears the burn flags; if
                    // GameSetting.LevelNoTrash() is true the level is lost.
                    transform.Find("Omar").gameObject.SetActive(false);
                    Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
                    burn = false;
                    GameSetting.hasBurn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash()) {
                            TopBar.instance.CallGameLost();
                        }
                        // item_trash is counted here and in the PanFish branch, but not by
                        // ThrowLobster or ThrowFish.
                        SupportTracking.item_trash++;

                    }
                break;
            // Ca chin
            case Function.PanFish:
                // Same dish rules as PanShrimp for fish dishes: 0 to 7, 1 to 3, 2 to 4, 5 to 6.
                if (MeatCompletel == true) {
                    // Thu thap ca tieu chuan
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0) {
                            SetStatusDishFish(i, 7, 1, nameSpineFish + "1");
                            SetStatusPanFish();
                            break;
                        } else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1) {
                            SetStatusDishFish(i, 3, 3, nameSpineFish + "8");
                            SetStatusPanFish();
                            break;
                        } else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2) {
                            SetStatusDishFish(i, 4, 4, nameSpineFish + "7");
                            SetStatusPanFish();
                            break;
                        } else if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 5) {
                            SetStatusDishFish(i, 6, 2, nameSpineFish + "6");
                            SetStatusPanFish();
                            break;
                        }
                    }
                    // Tutorial step 4 is set after the attempt whether or not a dish was free.
                    if (TutorialRestaurant1.isTutorial) {
                        TutorialRestaurant1.instance.SetStep(4);
                    }
                } else
                    if (burn == true) {
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    // The burnt fish discard mirrors the lobster one, hiding the child named Grill
                    // and freeing round pan slot PanMeatID.
                    transform.Find("Grill").gameObject.SetActive(false);
                    Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;    
                        if (GameSetting.LevelNoTrash()) {
                            TopBar.instance.CallGameLost();
                        }
                        SupportTracking.item_trash++;
                    }
                break;
        }

    }

    /// <summary>
    /// Same discard as the burn branch of PanFish but without checking burn and without the
    /// item_trash count; doubleClickEvent calls it.
    /// </summary>
    private void ThrowFish() {
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        transform.Find("Grill").gameObject.SetActive(false);
        Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash()) {
            TopBar.instance.CallGameLost();
        }

    }
    /// <summary>
    /// Lobster counterpart of ThrowFish, freeing square pan slot PanSucsageID.
    /// </summary>
    private void ThrowLobster() {
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        transform.Find("Omar").gameObject.SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
        burn = false;
        GameSetting.hasBurn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash()) {
            TopBar.instance.CallGameLost();
        }

    }

    /// <summary>
    /// Only the Coke role acts: CokeMachineUp 1 starts the single clock and shows the soda object,
    /// 2 starts two ClockCokeUp1 clocks and 3 starts three ClockCokeUp2 clocks; other levels start
    /// none. Each clock gets TimeMachinCoke, halved under fastCooking, e.g. 6 becomes 3.
    /// </summary>
    private void CokeUpgrade() {
        if (FoodID == Function.Coke) {
            switch (GameSetting.CokeMachineUp) {
                // Lò coca
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke;
                    if (GameConstan.fastCooking) {
                        Manage.ClockCoke.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke / 2f;
                    }
                    break;
                // Máy coca ( 2 Glass )
                case 2:
                    for (int i = 0; i < 2; i++) {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke;
                        if (GameConstan.fastCooking) {
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke / 2f;
                        }


                    }
                    break;
                // Máy coca ( 3 Glass )
                case 3:
                    for (int i = 0; i < 3; i++) {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke;
                        if (GameConstan.fastCooking) {
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke / 2f;
                        }
                    }
                    break;
            }
        }
    }

    // Nau mon an
    private void ClickSoup() {
        // Day trang thai len 1
        Manage.StateMachine["Machine"] = 1;
        // Bat dau dong ho
        Manage.ClockMachine.SetActive(true);
        // Bat dau thuc an len
        FoodManager5.instance.SetStateSoup();
        // State 1 set above makes further Soup taps skip ClickSoup until the Machine branch of
        // OnPointerDown collects and resets it to 0. The clock time is halved under fastCooking.
        Manage.ClockMachine.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeSoup2;
        if (GameConstan.fastCooking) {
            Manage.ClockMachine.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeSoup2 / 2;
        }

    }

    /// <summary>
    /// Shows a -3 label from the Bonus prefab at the recycle bin origin, refreshes the coin
    /// progress for the listed isFinish values and adds 3 to numCoinBin only while Current_Coins is
    /// above 0; with 0 coins only the label and refresh happen.
    /// </summary>
    private void SubCoinRecycleBin() {
        GameObject Bonus = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        Bonus.transform.parent = Manage.RecycleBin.transform;
        Bonus.transform.localScale = Vector3.one;
        Bonus.transform.localPosition = Vector3.zero;
        Bonus.GetComponent<BonusController>().textCoin.text = "-" + 3;
        Bonus.SetActive(true);

        switch (GameSetting.isFinish) {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                TopBar.instance.updateProgressCoin();
                break;
        }

        if (GameSetting.Current_Coins > 0) {
            GameSetting.numCoinBin += 3;
        }

    }

    // Set state dish for fish
    private void SetStatusDishFish(int index, int stateDishNew, int idFood, string nameAnim) {
        // Set state for dish
        Manage.ListDish_Bugger[index].GetComponent<DragOrderFood5>().idFood = idFood;
        // Stores the idFood the dish carries on its DragOrderFood5, writes the new state and plays
        // the named animation once; CheckTaskDisk is called after the state is written.
        Manage.SetState_ListDish_Bugger["Bugger" + index] = stateDishNew;
        FoodManager5.instance.SpineDishFish[index].gameObject.SetActive(true);
        FoodManager5.instance.SpineDishFish[index].startingAnimation = nameAnim;
        FoodManager5.instance.SpineDishFish[index].startingLoop = false;
        FoodManager5.instance.SpineDishFish[index].Initialize(true);
        SoundManager.instance.Sound_TapFood();
        GameManage.instance.CheckTaskDisk();

    }
    // Set state dish for lobster
    private void SetStatusDishLobster(int index, int stateDishNew, int idFood, string nameAnim) {
        // Set state for dish

        Manage.ListDish_Hotdog[index].GetComponent<DragOrderFood5>().idFood = idFood;
        // Lobster version of SetStatusDishFish over the Hotdog keys and the lobster Spine array.
        Manage.SetState_ListDish_Hotdog["Hotdog" + index] = stateDishNew;
        FoodManager5.instance.SpineDishLobster[index].gameObject.SetActive(true);
        FoodManager5.instance.SpineDishLobster[index].startingAnimation = nameAnim;
        FoodManager5.instance.SpineDishLobster[index].startingLoop = false;
        FoodManager5.instance.SpineDishLobster[index].Initialize(true);
        SoundManager.instance.Sound_TapFood();
        GameManage.instance.CheckTaskDisk();
    }
    // ReSet trang thai cho chao chien tom
    private void SetStatusPanLobster() {
        // Frees square pan PanSucsageID so the Shrimp role can start a new lobster there; together
        // with SetStatusDishLobster, one move plays Sound_TapFood twice.
        SoundManager.instance.Sound_TapFood();
        // ReSet trang thai cua chao chien
        SucsageComplete = false;
        // Tat clock
        Manage.Clock_Square[PanSucsageID].SetActive(false);
        // ReSet trang thai chao
        Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
        // ReSet lai thong so tom tren chao
        FoodManager5.instance.SpineLobsterCook[PanSucsageID].gameObject.SetActive(false);
    }

    // ReSet chao ca
    private void SetStatusPanFish() {
        // Fish counterpart of SetStatusPanLobster, freeing round pan PanMeatID for the Fish role.
        SoundManager.instance.Sound_TapFood();
        MeatCompletel = false;
        // Tat Clock
        Manage.Clock_Round[PanMeatID].SetActive(false);
        // ReSet trang thai chao
        Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
        // ReSet thong so ca tren chao
        FoodManager5.instance.SpineFishCook[PanMeatID].gameObject.SetActive(false);
    }


    // Double Click
    private void CheckDoubleClick() {
        // The first tap in a window starts doubleClickEvent by name; later taps only raise the
        // counter.
        clicked++;
        if (clicked == 1) {
            StartCoroutine("doubleClickEvent");
        }

    }

    /// <summary>
    /// After 0.5 seconds, two or more taps discard the pan's item through ThrowFish or ThrowLobster
    /// depending on the role. The counter resets 0.05 seconds later, so a single tap does nothing
    /// and a tap in that short gap is dropped.
    /// </summary>
    private IEnumerator doubleClickEvent() {
        yield return new WaitForSeconds(clickdelay);
        if (clicked > 1) {
            if (FoodID == Function.PanFish) {
                ThrowFish();
            } else if (FoodID == Function.PanShrimp) {
                ThrowLobster();
            }
        }
        yield return new WaitForSeconds(0.05f);
        clicked = 0;
    }

}
