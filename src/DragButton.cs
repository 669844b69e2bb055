/*
 * Handles taps on kitchen items in a food-assembly game. Each instance is set to one Function
 * value, and on pointer down it moves a per-dish or per-pan state stored in GameManage forward,
 * swaps animations, plays sounds and advances tutorials. It also reads prices and cook times from
 * a local SQLite file through ConnectDB and LoadPrice, and writes the results into static
 * GameSetting fields. OnEnable loads cook times and sets up the soda clocks, while Start builds
 * animation name prefixes and schedules the item price load half a second later. Burnt meat is
 * cleared by the burn branch of OnPointerDown, by ClickItemBurn, or by a double tap through
 * CheckDoubleClick and doubleClickEvent, and each of these runs the level lose checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Mono.Data;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Receives pointer-down events through the EventSystems interface, so the object needs a raycast
/// target for OnPointerDown to fire.
/// </summary>
public class DragButton : MonoBehaviour, IPointerDownHandler {
    /// <summary>
    /// Unity serializes enum fields by their integer value, so inserting a member before others
    /// changes what existing inspector assignments of FoodID mean. FoodOder has no case in
    /// OnPointerDown, so taps on it do nothing.
    /// </summary>
    public enum Function
    {
        Lectuce = 0,
        Tomato,
        Bacon,
        Chesse,
        Meat,
        Bun1,
        FoodOder,
        PanMeat,
        Coke
    }

    /// <summary>
    /// The connection, command and reader are shared instance fields that every LoadPrice call
    /// reassigns. LoadPrice closes the reader and the connection before it returns.
    /// </summary>
    public SqliteConnection _conn = null;
    public SqliteCommand _cmd = null;
    public SqliteDataReader _reader = null;
    /// <summary>
    /// When true, a tap on a PanMeat item moves the cooked patty onto the first dish waiting in
    /// state 1. This flag is checked before burn, so a pan with both flags set serves the meat.
    /// </summary>
    public bool MeatCompletel;
    public bool SucsageComplete;
    public bool burn;
    /// <summary>
    /// Index of the pan this item stands for. It is used to reset "Meat"+PanMeatID in
    /// SetState_Round_Pan and to hide that pan's clock and meat objects.
    /// </summary>
    public int PanSucsageID;
    public int PanMeatID;
    private string path = string.Empty;
    /// <summary>
    /// Rebuilt on each OnEnable with a single "Coke" entry of 0.
    /// </summary>
    public Dictionary<string, int> StateCoke;
    /// <summary>
    /// Prefix for dish animations, e.g. BurgerUp 2 gives "Burger_2", so a bun tap starts
    /// "Burger_2_7".
    /// </summary>
    private string nameAnim;
    /// <summary>
    /// Prefix for pan meat animations, e.g. MeatUp 1 gives "B1_", and a new patty starts looping
    /// "B1_0".
    /// </summary>
    private string nameMeat;
    /// <summary>
    /// Tap count for the double-tap check. It is kept as a float and compared with 1 exactly, which
    /// holds because it only grows in whole steps from zero.
    /// </summary>
    private float clicked;
    /// <summary>
    /// Window in seconds in which a second tap counts as a double tap.
    /// </summary>
    private float clickdelay = 0.5f;
    //DB
    protected int Price;
    //DB

    public Function FoodID;
    /// <summary>
    /// Static, so the value chosen by the latest LoadTimeCook call is shared by every DragButton.
    /// </summary>
    public static float TimeSpineGlass = 1;
    protected int TimeCook = 5;
    protected GameManage _manage;

    /// <summary>
    /// Chooses the database path: Application.dataPath when not on Android, persistentDataPath on
    /// Android. It copies the bundled file there if it is absent, then opens a connection. A path
    /// saved under the PlayerPrefs key "PATH_DATABASE1_1_7" is preferred when that file exists. Any
    /// exception is only logged, leaving _conn as it was.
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
                // The copy is read through a jar URL into the package's assets folder. The empty
                // loop spins on the calling thread until the download finishes, so the frame is
                // held for the whole read.
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);  // this is the path to your StreamingAssets under Android
                while (!loadDB.isDone) {}
                File.WriteAllBytes(path, loadDB.bytes);
            }

            // The stored path wins over the computed one only when the file it names still exists;
            // otherwise the file at path is used.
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
    /// Opens a fresh connection and selects the UpgradeBurger rows that match the product id and
    /// rank. It then stores column index 2 of the last row read into Price. Both values are bound
    /// as strings. With no matching row, Price keeps whatever the previous call left in it.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string query = "select * from UpgradeBurger where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(query, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();

        // If several rows match, each one overwrites Price, so the final row's value is the one
        // kept.
        while (_reader.Read())
        {
            // Price is overwritten on every call, so each caller copies it into GameSetting right
            // after the call.
            Price = _reader.GetInt32(2);

        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// OnEnable runs before Start and again on every re-enable. Cook times are therefore reread and
    /// the soda clocks set up each time the object is activated.
    /// </summary>
    void OnEnable()
    {
        StateCoke = new Dictionary<string, int>();
        
        LoadTimeCook();
        // The dictionary was just created, so the key is absent at this point and the first branch
        // adds it.
        if (!StateCoke.ContainsKey("Coke"))
        {
            StateCoke.Add("Coke", 0);
        }
        else
        {
            StateCoke.Add("Coke", 0);
        }
        // Must follow LoadTimeCook, which sets GameSetting.TimeSoda; CokeUpgrade then copies that
        // value into the soda clocks.
        CokeUpgrade();
    }

    /// <summary>
    /// Reuses LoadPrice for timing data. Product 9 at the soda upgrade rank gives TimeSoda, and
    /// product 1 at rank Round_Pan_Num - 1 gives TimeMeat; with three pans, for example, rank 2 is
    /// read. It then sets the shared glass spin time from CokeUp.
    /// </summary>
    private void LoadTimeCook()
    {
        LoadPrice(9, GameSetting.CokeUp);
        GameSetting.TimeSoda = Price;

        LoadPrice(1, GameSetting.Round_Pan_Num - 1);
        GameSetting.TimeMeat = Price;

        // CokeUp 1 gives 0.3 and 2 gives 0.65; any other value, including 0 and 3, gives 1.2.
        switch (GameSetting.CokeUp)
        {
            case 1:
                TimeSpineGlass = 0.3f;
                break;
            case 2:
                TimeSpineGlass = 0.65f;
                break;
            default:
                TimeSpineGlass = 1.2f;
                break;
        }

    }

    /// <summary>
    /// Maps FoodID to a product id and the matching upgrade level, loads the price and writes it to
    /// that item's GameSetting price field. For example, Bun1 reads product 3 at BurgerUp and Meat
    /// reads product 4 at MeatUp. PanMeat and FoodOder load nothing.
    /// </summary>
    private void LoadPriceItem()
    {
        switch (FoodID)
        {
            case Function.Bun1:
                LoadPrice(3, GameSetting.BurgerUp);
                GameSetting.PriceBurger = Price;
                break;
            case Function.Meat:
                LoadPrice(4, GameSetting.MeatUp);
                GameSetting.PriceMeat = Price;
                break;
            case Function.Tomato:
                LoadPrice(10, GameSetting.TomatoUp);
                GameSetting.PriceTomato = Price;
                break;
            case Function.Lectuce:
                LoadPrice(8, GameSetting.LettuceUp);
                GameSetting.PriceLettuce = Price;
                break;
            case Function.Bacon:
                LoadPrice(5, GameSetting.BaconUp);
                GameSetting.PriceBacon = Price;
                break;
            case Function.Chesse:
                LoadPrice(7, GameSetting.CheeseUp);
                GameSetting.PriceChesse = Price;
                break;
            case Function.Coke:
                LoadPrice(6, GameSetting.SodaUp);
                GameSetting.PriceSoda = Price;
                break;
            default:
                break;
        }
    }

    // Use this for initialization
    void Start () {
        // Builds animation prefixes from the current upgrade levels. It then delays the price load
        // by half a second through Invoke, which finds the method by its string name, so renaming
        // LoadPriceItem breaks the call without a compile error.
        nameAnim = "Burger_" + GameSetting.BurgerUp;
        nameMeat = "B" + GameSetting.MeatUp + "_";
        Invoke("LoadPriceItem", 0.5f);

    }

    /// <summary>
    /// Finds the GameManage on the object tagged "GameController" on first access and caches it for
    /// later calls.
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
   
    /// <summary>
    /// Ignored while decorating. Otherwise each Function moves a per-dish state, kept as "Bugger"+i
    /// in SetState_ListDish_Bugger, from one value to the next. A free dish is 0, Bun1 moves it to
    /// 1, PanMeat to 2, and toppings lead to higher values. Each loop scans dishes from index 0,
    /// acts on the first match and stops, so one tap changes at most one dish.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameSetting.isDecorate)
        {
            return;
        }

        switch (FoodID)
        {
            // Taps on the Coke item do nothing here.
            case Function.Coke:
                break;
            case Function.Bun1:
                // The first free dish in state 0 gets a bun with animation "_7". The tutorial step
                // is set even when no dish was free.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 1;
                        FoodManage.instance.SpineBurger[i].gameObject.SetActive(true);
                        FoodManage.instance.SpineBurger[i].startingAnimation = nameAnim + "_7";
                        FoodManage.instance.SpineBurger[i].Initialize(true);
                        SoundManager.instance.Sound_Salad();
                        break;
                    }
                }

                if (TutorialController.isTutorial)
                {
                    TutorialController.instance.SetStep(1);
                };
                break;
           
            case Function.Chesse:
                // Cheese moves state 5 to 6 with animation "_5", or state 2 to 9 with "_4". Both
                // states are tested for each dish, so the lowest-index dish in either state wins.
                for (int i2 = 0; i2 < GameSetting.Dish_Bugger_Num; i2++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i2] == 5)
                    {
                        Manage.ListDish_Bugger[i2].GetComponent<DragOderFood>().idFood = 4; // 4 --> d?u th?t
                        Manage.SetState_ListDish_Bugger["Bugger" + i2] = 6; // 6 --> v? trí cheese
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i2].startingAnimation = nameAnim + "_5"; //Tomato==Chesse
                        FoodManage.instance.SpineBurger[i2].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                    else if (Manage.SetState_ListDish_Bugger["Bugger" + i2] == 2) //2 --> v? tri thit
                    {
                        Manage.ListDish_Bugger[i2].GetComponent<DragOderFood>().idFood = 2; // 2 --> thịt
                        Manage.SetState_ListDish_Bugger["Bugger" + i2] = 9; // 9 --> v? trí cheese
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i2].startingAnimation = nameAnim + "_4";
                        FoodManage.instance.SpineBurger[i2].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                    
                }

                if (TutorialController.isTutorial)
                {
                    TutorialController.instance.SetStep(4);
                };
                break;
            case Function.Bacon:
                // Bacon mirrors cheese: state 2 goes to 5 with "_2", or 9 goes to 6 with "_5".
                // Cheese then bacon and bacon then cheese both end at state 6 with idFood 4.
                for (int i3 = 0; i3 < GameSetting.Dish_Bugger_Num; i3++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i3] == 2) //2 --> v? tri thit
                    {
                        Manage.ListDish_Bugger[i3].GetComponent<DragOderFood>().idFood = 99;
                        Manage.SetState_ListDish_Bugger["Bugger" + i3] = 5; // 5 --> v? tri bacon
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i3].startingAnimation = nameAnim + "_2";
                        FoodManage.instance.SpineBurger[i3].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                    else if (Manage.SetState_ListDish_Bugger["Bugger" + i3] == 9) //9 --> v? tri thit + cheese
                    {
                         Manage.ListDish_Bugger[i3].GetComponent<DragOderFood>().idFood = 4; // 4 --> d?u th?t
                         Manage.SetState_ListDish_Bugger["Bugger" + i3] = 6; // 6 --> v? trí cheese
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i3].startingAnimation = nameAnim + "_5";
                        FoodManage.instance.SpineBurger[i3].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.Lectuce:
                // Lettuce moves state 2 to 3 with "_3", or state 7, reached when tomato came
                // first, to 4 with "_6". Both orders end at state 4 with idFood 5.
                for (int i4 = 0; i4 < GameSetting.Dish_Bugger_Num; i4++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i4] == 2) //2 --> v? tri thit
                    {
                        Manage.ListDish_Bugger[i4].GetComponent<DragOderFood>().idFood = 3;
                        Manage.SetState_ListDish_Bugger["Bugger" + i4] = 3; // 3 --> v? trí Lectuce
                        SoundManager.instance.Sound_Salad();
                        FoodManage.instance.SpineBurger[i4].startingAnimation = nameAnim + "_3";
                        FoodManage.instance.SpineBurger[i4].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }else if (Manage.SetState_ListDish_Bugger["Bugger" + i4] == 7) //7 --> v? tri Tomato
                    {
                        Manage.ListDish_Bugger[i4].GetComponent<DragOderFood>().idFood = 5; //5 --> kh?p Tomato
                        Manage.SetState_ListDish_Bugger["Bugger" + i4] = 4; // 4 --> v? tri kh?p Tomato
                        SoundManager.instance.Sound_Salad();
                        FoodManage.instance.SpineBurger[i4].startingAnimation = nameAnim + "_6";
                        FoodManage.instance.SpineBurger[i4].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.Tomato:
                // Tomato mirrors lettuce: state 3 goes to 4 with "_6", or 2 goes to 7 with "_8".
                // The in-between state sets idFood 99, as bacon does.
                for (int i5 = 0; i5 < GameSetting.Dish_Bugger_Num; i5++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i5] == 3)
                    {
                        Manage.ListDish_Bugger[i5].GetComponent<DragOderFood>().idFood = 5;
                        Manage.SetState_ListDish_Bugger["Bugger" + i5] = 4; // 4 --> v? trí kh?p Tomato
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i5].startingAnimation = nameAnim + "_6";
                        FoodManage.instance.SpineBurger[i5].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }else if (Manage.SetState_ListDish_Bugger["Bugger" + i5] == 2) //2 --> v? tri th?t
                    {
                        Manage.ListDish_Bugger[i5].GetComponent<DragOderFood>().idFood = 99;
                        Manage.SetState_ListDish_Bugger["Bugger" + i5] = 7; // 7 --> v? trí kh?p Tomato
                        SoundManager.instance.Sound_Tomato();
                        FoodManage.instance.SpineBurger[i5].startingAnimation = nameAnim + "_8";
                        FoodManage.instance.SpineBurger[i5].Initialize(true);
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.Meat:
                // The first pan whose "Meat"+i state is 0 becomes 1 and starts its looping meat
                // animation. Its clock timer is set to TimeMeat, halved with fastCooking, so 12
                // becomes 6. Only Round_Pan_Num pans are scanned.
                for (int i6 = 0; i6 < GameSetting.Round_Pan_Num; i6++)
                {
                    if (Manage.SetState_Round_Pan["Meat" + i6] == 0)
                    {
                        Manage.SetState_Round_Pan["Meat" + i6] = 1;
                        FoodManage.instance.Meat[i6].gameObject.SetActive(true);
                        FoodManage.instance.Meat[i6].startingAnimation = nameMeat + "0";
                        FoodManage.instance.Meat[i6].startingLoop = true;
                        FoodManage.instance.Meat[i6].Initialize(true);
                        Manage.Clock_Round[i6].SetActive(true);
                        // Outside the tutorial the clock is shrunk to zero so the 0.2 second tween
                        // grows it to full size. In the tutorial it tweens from its current scale.
                        if(!TutorialController.isTutorial)
                        {
                            Manage.Clock_Round[i6].transform.localScale = Vector3.zero;
                        }
                        LeanTween.scale(Manage.Clock_Round[i6], Vector3.one, 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                        {
                        });
                        

                        Manage.Clock_Round[i6].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeMeat;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Round[i6].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeMeat / 2f;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                if (TutorialController.isTutorial)
                {
                    TutorialController.instance.SetStep(2);
                };
                break;
            case Function.PanMeat:
                // A finished patty goes to the first dish in state 1, which becomes 2 with idFood
                // 1. The pan is then reset to 0 and its clock and meat are hidden. If no dish is
                // in state 1, the meat stays and MeatCompletel stays true.
                if (MeatCompletel)
                {
                    for (int i7 = 0; i7 < GameSetting.Dish_Bugger_Num; i7++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i7] == 1)
                        {
                            Manage.SetState_ListDish_Bugger["Bugger" + i7] = 2;  // 2 --> v? tri th?t
                            Manage.ListDish_Bugger[i7].GetComponent<DragOderFood>().idFood = 1; //1 --> Th?t
                            FoodManage.instance.SpineBurger[i7].startingAnimation = nameAnim + "_1";
                            FoodManage.instance.SpineBurger[i7].Initialize(true);
                            SoundManager.instance.Sound_TapFood();

                            MeatCompletel = false;
                            Manage.Clock_Round[PanMeatID].SetActive(false);
                            Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
                            Manage.Meat[PanMeatID].gameObject.SetActive(false);
                            FoodManage.instance.Meat[PanMeatID].gameObject.SetActive(false);
                            break;
                        }
                    }
                    if (TutorialController.isTutorial)
                    {
                        TutorialController.instance.SetStep(7);
                    };
                }
                else if (burn)
                {
                    // Burnt meat plays the bin animation and sounds. In the tutorial it only
                    // advances to step 12. Otherwise it clears the burn flags, frees the pan and
                    // runs the lose checks. The trash counter rises in both cases.
                    FoodManage.instance.Trash.freeze = false;
                        FoodManage.instance.Trash.startingAnimation = "Bin";
                        FoodManage.instance.Trash.Initialize(true);
                        SoundManager.instance.SoundRecycleBin();
                        SoundManager.instance.Sound_TapFood();

                        if(TutorialController.isTutorial)
                    {
                        TutorialController.instance.SetStep(12);
                    }else
                    {
                        transform.Find("MeatSpine").gameObject.SetActive(false);
                        Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0; //thùng rác
                        GameSetting.hasBurn = false;
                        burn = false;
                        GameSetting.hasBin = true;

                        // When the burn tutorial is active and its object exists, the tutorial is
                        // ended and recorded, and play resumes. A level that forbids burning then
                        // loses with error type 1, and only otherwise is the no-trash rule checked
                        // for error type 2. Without that tutorial, only the no-trash rule applies.
                        if (TutorialBurn.isTutorial && TutorialBurn.intance)
                        {
                            TutorialBurn.isTutorial = false;
                            DataSyncUtils.SetInt("TutorialBurn", 1);
                            GameSetting._gameState = GameSetting.GameState.isPlaying;
                            Destroy(TutorialBurn.intance.gameObject);
                            Transform hand = transform.Find("hand");
                            if (hand)
                            {
                                Destroy(hand.gameObject);
                            }
                            if (GameSetting.LevelNoBurn())
                            {
                                GameSetting.numTypeError = 1;
                                TopBar.instance.CallGameLost();
                            }
                            else if(GameSetting.LevelNoTrash())
                            {
                                GameSetting.numTypeError = 2;
                                TopBar.instance.CallGameLost();
                            }
                            
                        }
                        else if (GameSetting.LevelNoTrash())
                        {
                            GameSetting.numTypeError = 2;
                            TopBar.instance.CallGameLost();
                        }
                       
                        
                    }
                    SupportTracking.item_trash++;
                }
                break;
        }
    }

    /// <summary>
    /// Performs the same disposal as the burn branch of OnPointerDown, but without the tutorial
    /// step, without removing the "hand" child and without counting SupportTracking.item_trash.
    /// </summary>
    public void ClickItemBurn()
    {
        FoodManage.instance.Trash.freeze = false;
        FoodManage.instance.Trash.startingAnimation = "Bin";
        FoodManage.instance.Trash.Initialize(true);
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        
            transform.Find("MeatSpine").gameObject.SetActive(false);
            Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0; //thùng rác
            GameSetting.hasBurn = false;
            burn = false;
            GameSetting.hasBin = true;

            if (TutorialBurn.isTutorial && TutorialBurn.intance)
            {
                TutorialBurn.isTutorial = false;
                DataSyncUtils.SetInt("TutorialBurn", 1);
                GameSetting._gameState = GameSetting.GameState.isPlaying;
                Destroy(TutorialBurn.intance.gameObject);
                if (GameSetting.LevelNoBurn())
                {
                    GameSetting.numTypeError = 1;
                    TopBar.instance.CallGameLost();
                }
                else if (GameSetting.LevelNoTrash())
                {
                    GameSetting.numTypeError = 2;
                    TopBar.instance.CallGameLost();
                }

            }
            else if (GameSetting.LevelNoTrash())
            {
                GameSetting.numTypeError = 2;
                TopBar.instance.CallGameLost();
            }
    }

    /// <summary>
    /// Acts only for the Coke item. CokeUp 1 shows the single soda clock, 2 the two ClockCokeUp1
    /// clocks and 3 the three ClockCokeUp2 clocks. Each is timed with TimeSoda, halved under
    /// fastCooking, so 8 becomes 4. Other CokeUp values show nothing.
    /// </summary>
    void CokeUpgrade()
    {
        if (FoodID == Function.Coke)
        {
            switch (GameSetting.CokeUp)
            {
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCoke.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda / 2f;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 2; i++)
                    {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda / 2f;
                        }
                    }
                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda / 2f;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the "Machine" state to 1, shows its clock and the smoke object found by path under the
    /// clock's parent, and times it with TimeFried, halved under fastCooking. If the path does not
    /// match the hierarchy, Find returns null and the SetActive line throws.
    /// </summary>
    void ClickPotato()
    {
        Manage.StateMachine["Machine"] = 1;
        Manage.ClockMachine.SetActive(true);
        Manage.ClockMachine.transform.parent.Find("Machine/cookingSmoke").gameObject.SetActive(true);
        Manage.ClockMachine.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeFried;
        if (GameConstan.fastCooking)
        {
            Manage.ClockMachine.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeFried / 2f;
        }
    }

    /// <summary>
    /// Spawns the Resources prefab "Prefab/Bonus" under the recycle bin showing "-3". It refreshes
    /// the coin progress bar for the listed isFinish values. It adds 3 to numCoinBin only while
    /// Current_Coins is above zero.
    /// </summary>
    void SubCoinRecycleBin()
    {
        var coin = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        coin.transform.parent = Manage.RecycleBin.transform;
        coin.transform.localScale = new Vector3(1, 1, 1);
        // Position is reset to local zero after parenting, so the spawn position given to
        // Instantiate has no lasting effect.
        coin.transform.localPosition = Vector3.zero;
        coin.GetComponent<BonusController>().textCoin.text = "-" + 3;
        coin.SetActive(true);
        switch (GameSetting.isFinish)
        {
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
            default:
                break;
        }
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    /// <summary>
    /// Matches the burn branch of OnPointerDown, including removal of the "hand" child, but does
    /// not increment SupportTracking.item_trash. doubleClickEvent calls it when it sees a double
    /// tap.
    /// </summary>
    void ThrowMeatToTrash()
    {
        FoodManage.instance.Trash.freeze = false;
        FoodManage.instance.Trash.startingAnimation = "Bin";
        FoodManage.instance.Trash.Initialize(true);
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();

        if (TutorialController.isTutorial)
        {
            TutorialController.instance.SetStep(12);
        }
        else
        {
            transform.Find("MeatSpine").gameObject.SetActive(false);
            Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0; //thùng rác
            GameSetting.hasBurn = false;
            burn = false;
            GameSetting.hasBin = true;

            if (TutorialBurn.isTutorial && TutorialBurn.intance)
            {
                TutorialBurn.isTutorial = false;
                DataSyncUtils.SetInt("TutorialBurn", 1);
                GameSetting._gameState = GameSetting.GameState.isPlaying;
                Destroy(TutorialBurn.intance.gameObject);
                Transform hand = transform.Find("hand");
                if (hand)
                {
                    Destroy(hand.gameObject);
                }
                if (GameSetting.LevelNoBurn())
                {
                    GameSetting.numTypeError = 1;
                    TopBar.instance.CallGameLost();
                }
                else if (GameSetting.LevelNoTrash())
                {
                    GameSetting.numTypeError = 2;
                    TopBar.instance.CallGameLost();
                }

            }
            else if (GameSetting.LevelNoTrash())
            {
                GameSetting.numTypeError = 2;
                TopBar.instance.CallGameLost();
            }


        }
    }

    /// <summary>
    /// Counts taps. Only the first tap starts the timing coroutine, so later taps inside the window
    /// just raise the count.
    /// </summary>
    void CheckDoubleClick()
    {
        clicked++;
        if (clicked == 1)
        {
            // Starting the coroutine by string requires the name to match doubleClickEvent
            // exactly.
            StartCoroutine("doubleClickEvent");
        }

    }

    /// <summary>
    /// Waits clickdelay seconds and throws the meat away if two or more taps arrived, then resets
    /// the count after a further 0.05 seconds. With taps at 0 and 0.3 seconds, clicked is 2 at 0.5
    /// seconds, so the meat is thrown; a single tap does nothing. Taps during the 0.05 second gap
    /// are counted but wiped by the reset without starting a new coroutine.
    /// </summary>
    IEnumerator doubleClickEvent()
    {
        yield return new WaitForSeconds(clickdelay);
        if (clicked > 1)
        {
            ThrowMeatToTrash();
        }
        yield return new WaitForSeconds(0.05f);
        clicked = 0f;

    }
}
