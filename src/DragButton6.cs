/*
 * A tap handler for one station of a pizza kitchen game, where FoodID picks what a press does. On
 * enable it reads cook times and prices for the current upgrade ranks from an SQLite table into
 * GameSetting statics, and on soda stations it sets up the soda clocks. On press, a base station
 * puts a pizza on dish 0 and topping stations add toppings, which moves that dish to state 2. A
 * PizzaDone press either sends the pizza to a free oven after 0.3 s or, on a quick second press,
 * bins it. An OvenPizza press serves a finished pizza to a free dish or discards a burnt one.
 * Instances share slot state through string-keyed dictionaries on the GameManage found by tag,
 * such as "Bugger0", "Sausage"+i, "Hotdog"+i and "Machine".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine.EventSystems;

/// <summary>
/// One instance sits on each station. Fields such as burn, SucsageComplete and PanSucsageID matter
/// only to the FoodID branches that read them.
/// </summary>
public class DragButton6 : MonoBehaviour, IPointerDownHandler
{
    //database
    public SqliteConnection _conn;
    /// <summary>
    /// LoadPrice reassigns the command and reader on every call and closes the reader there, so
    /// neither holds anything between calls.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// ConnectDB sets this to the platform's database location. It is used only when no stored
    /// override path exists.
    /// </summary>
    private string path = string.Empty;

    /// <summary>
    /// Read by the ChickenMachine and OvenPizza branches. The oven discard branch and
    /// ThrowPizzaBurn set it back to false.
    /// </summary>
    public bool burn;

    public GameObject[] animationFire;
    public GameObject skeletonAnim;
    //coke
    public Dictionary<string, int> StateCoke;

    //Meal
    public bool MeatCompletel;
    /// <summary>
    /// StartCookingPizza sets this false on the pan it fills. While it is true, an OvenPizza press
    /// tries to serve; serving or finding a matching player clears it again.
    /// </summary>
    public bool SucsageComplete;

    //Huggerdog
    public int PanSucsageID;

    /// <summary>
    /// Start binds this to dish 0 of ListDish_Bugger. Every topping check reads this one table.
    /// </summary>
    public TablePizza tablePizza;


    //single double click
    float clicked = 0;
    /// <summary>
    /// The window for CheckDoubleClick: a second click within 0.5 s of the first makes
    /// doubleClickEvent throw the burnt pizza away.
    /// </summary>
    float clickdelay = 0.5F;



    /// <summary>
    /// Each value selects one case in OnPointerDown, and ingredient values also select one price
    /// lookup in OnEnable. SodaPizza additionally drives CokeUpgrade. SodaMachine has no case in
    /// either switch, so a press on it does nothing.
    /// </summary>
    public enum Function
    {
        Chicken,
        ChickenMachine,
        BunPizza,
        Sauce,
        Mozarella,
        Pepperoni,
        Mushrooms,
        SodaPizza,
        SodaMachine,
        Peppers,
        OvenPizza,
        PizzaDone
    }

    public Function FoodID;

    #region LoadPrice

    /// <summary>
    /// Holds the result of LoadPrice: column 2 of the last matching row. Callers copy it out right
    /// away, and it carries cook times as well as prices.
    /// </summary>
    protected int Price;

    #endregion
    //instance
    protected GameManage _manage;
    /// <summary>
    /// Static, so every instance shares it. It is filled from ItemFood.intance the first time
    /// itemFood is read.
    /// </summary>
    protected static ItemFood _itemFood = null;

    #region DB

    /// <summary>
    /// Picks the database file in three steps: a platform path, then a copy out of the APK assets
    /// when that file is absent, then a PlayerPrefs path that wins when it names an existing file.
    /// Any exception is only logged, so callers go on with whatever _conn then holds.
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

            // On Android the database ships inside the APK and is reachable only through a
            // jar:file URL. It is read with WWW and written to persistentDataPath once, so later
            // launches find the file and skip this block.
            if (!File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins on the main thread until the read completes, so the file is written before
                // the connection opens.
                while (!load.isDone) { }
                File.WriteAllBytes(path, load.bytes);
            }

            // The stored PATH_DATABASE1_1_7 path replaces the default only if that file exists.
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
    /// Each call opens, queries and closes its own connection. The query matches one product id at
    /// one upgrade rank, both bound as string parameters. If no row matches, Price keeps its
    /// earlier value, so the caller copies whatever the previous call left, for example the soda
    /// time read last in LoadTimeCook.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string sql = "select * from UpgradePizza where " + "IdProduct=@id and " + "Rank=@rank";

        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Reads column index 2. If several rows match, the last one read wins.
            Price = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }
    #endregion
    /// <summary>
    /// Looked up by the GameController tag on first use and then cached. CokeUpgrade reaches it
    /// during OnEnable, so that object must already exist when a SodaPizza station at upgrade level
    /// 1 to 3 is enabled.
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

    #region start
    /// <summary>
    /// Runs on every enable. It rebuilds StateCoke with Coke at 0, reloads cook times and sets the
    /// soda clocks, then loads the ingredient price for the current rank. LoadTimeCook must run
    /// before CokeUpgrade because CokeUpgrade copies GameSetting.TimeSodaPizza into the clocks.
    /// Every station runs LoadTimeCook, so enabling n stations costs 3n database round trips plus
    /// one for each priced ingredient.
    /// </summary>
    void OnEnable()
    {

        StateCoke = new Dictionary<string, int>();
        LoadTimeCook();
        if (!StateCoke.ContainsKey("Coke"))
        {
            StateCoke.Add("Coke", 0);
        }
        else
        {
            StateCoke.Add("Coke", 0); ;

        }

        CokeUpgrade();
        // Maps station to table row. For example, Mozarella reads IdProduct 6 at rank
        // GameSetting.MozarellaUp and stores the result in PriceMozarella. ChickenMachine,
        // SodaMachine, OvenPizza and PizzaDone load no price here.
        switch (FoodID)
        {
            case Function.Chicken:
                LoadPrice(11, GameSetting.ChickenUp);
                GameSetting.PriceChicken = Price;
                break;
            case Function.Mozarella:
                LoadPrice(6, GameSetting.MozarellaUp);
                GameSetting.PriceMozarella = Price;
                break;
            case Function.Pepperoni:
                LoadPrice(12, GameSetting.PepperoniUp);
                GameSetting.PricePepperoni = Price;
                break;
            case Function.Sauce:
                LoadPrice(7, GameSetting.SauceUp);
                GameSetting.PriceSauce = Price;
                break;
            case Function.BunPizza:
                LoadPrice(2, GameSetting.BunPizzaUp);
                GameSetting.PriceBunPizza = Price;
                break;
            case Function.Mushrooms:
                LoadPrice(4, GameSetting.MushroomsUp);
                GameSetting.PriceMushrooms = Price;
                break;
            case Function.SodaPizza:
                LoadPrice(8, GameSetting.SodaPizzaUp);
                GameSetting.PriceSodaPizza = Price;
                break;
            case Function.Peppers:
                LoadPrice(5, GameSetting.PeppersUp);
                GameSetting.PricePeppers = Price;
                break;
        }
    }
    /// <summary>
    /// Reuses the price table for cook times. Product 1 at rank Square_Pan_Num gives the oven time,
    /// product 10 at ChickenMachineUp the chicken time, and product 9 at MSodaPizzaUp the soda
    /// time. Each value passes through Price, so a missing row repeats the value read before it.
    /// </summary>
    private void LoadTimeCook()
    {
        //Pan
        //UpgradePizza where IDProduct = 1
        LoadPrice(1, GameSetting.Square_Pan_Num);
        GameSetting.TimePizzaMachine = Price;
        //ChiceMachine 
        //UpgradePizza where IDProduct = 10
        LoadPrice(10, GameSetting.ChickenMachineUp);
        GameSetting.TimeChicken = Price;        //UpgradePizza where IDProduct = 9
        LoadPrice(9, GameSetting.MSodaPizzaUp);
        GameSetting.TimeSodaPizza = Price;
    }
    /// <summary>
    /// Runs once after OnEnable. It clears every GameSetting topping flag, so a station started
    /// later also clears flags that are already set.
    /// </summary>
    void Start()
    {
        tablePizza = Manage.ListDish_Bugger[0].GetComponent<TablePizza>();

        GameSetting.ActiveMorazella = false;
        GameSetting.ActiveMushrooms = false;
        GameSetting.ActivePepperoni = false;
        GameSetting.ActivePeppers = false;
        GameSetting.ActiveSauce = false;
    }
    #endregion

    #region Update

    /// <summary>
    /// Seconds since the last PizzaDone press that started cooking. Update adds frame time, and
    /// only that path resets it to 0. A new component starts at 0, so a press within 0.3 s of its
    /// start takes the bin path.
    /// </summary>
    float timeTap;
    void Update()
    {
        timeTap += Time.deltaTime;
    }
    #endregion

    /// <summary>
    /// Ignored while GameSetting.isDecorate is set. Cases that search slots take the first free one
    /// and break, so one press never fills two slots.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameSetting.isDecorate)
        {
            return;
        }

        switch (FoodID)
        {
            case Function.ChickenMachine:
                #region chickenMachine
                // Acts only when ClickChicken has set the machine to 1 and burn is set. The
                // chicken goes to the first of three Fried slots at state 0, which becomes 1 and
                // is shown.
                if (Manage.StateMachine["Machine"] == 1 && burn == true)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (Manage.List_Fried["Fried" + i] == 0)
                        {
                            transform.Find("Machine").GetComponent<Image>().sprite = FoodManager6.instance._machine0;
                            Manage.List_Fried["Fried" + i] = 1;
                            Manage.Fried[i].SetActive(true);
                            break;
                        }
                    }
                    // The machine returns to 0 even when no slot was free; a tap while it cooks
                    // leaves it running.
                    Manage.StateMachine["Machine"] = 0;
                }

                #endregion
                break;
            case Function.SodaPizza:
                break;
            case Function.BunPizza:
                #region Pizza
                // Dish states in this class are 0 for empty, 1 for base placed and 2 for at least
                // one topping. The base goes to the first dish at 0, which becomes 1. If all
                // Dish_Bugger_Num dishes are taken, the press does nothing.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 1;
                        Manage.Bugger[i].gameObject.SetActive(true);
                        // The table's pizza image can still be active from an earlier pizza, so
                        // only a hidden one is switched on.
                        if (tablePizza.Pizza.activeSelf == false)
                        {
                            tablePizza.Pizza.SetActive(true);
                        }
                        SoundManager.instance.Sound_TapBreak();
                        // Pops the dish to 107% and back, 0.2 s each way. The lambda reads i after
                        // the break, so it still names the chosen dish.
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                        });
                        if (TutorialRes6.isTutorial)
                        {
                            TutorialRes6.instance.SetStep(1);
                        }

                        break;
                    }
                }
                #endregion
                break;
            case Function.Sauce:
                // A topping needs a dish at state 1 or more and is added only once; if the table
                // already shows Sauce, the press has no effect. Adding it writes state 2 to dish 0
                // and sets GameSetting.ActiveSauce, which PizzaDone's bin path and Start clear.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] >= 1)
                    {
                        if (tablePizza.Sauce.activeSelf == false)
                        {
                            tablePizza.Sauce.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + 0] = 2;
                            GameSetting.ActiveSauce = true;
                            SoundManager.instance.Sound_Tomato();
                            // The pop is skipped while the dish is already tweening, so rapid
                            // presses don't stack scale tweens.
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                 {
                                     LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                                 });
                            GameManage.instance.CheckTaskDisk();
                            // Only the Sauce topping advances the tutorial, to step 2.
                            if (TutorialRes6.isTutorial)
                            {
                                TutorialRes6.instance.SetStep(2);
                            }

                            break;
                        }
                    }
                }

                break;
            case Function.Mozarella:
                // Follows the same rule as Sauce: dish 0 moves to 2 and ActiveMorazella is set the
                // first time only.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] >= 1)
                    {
                        if (tablePizza.Mozarella.activeSelf == false)
                        {
                            tablePizza.Mozarella.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + 0] = 2;
                            GameSetting.ActiveMorazella = true;
                           SoundManager.instance.Sound_Tomato();
                            GameManage.instance.CheckTaskDisk();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                                });

                            break;
                        }
                    }
                }
                break;
            case Function.Peppers:
                // Follows the same rule as Sauce: once Peppers shows, further presses do nothing
                // until the table resets.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] >= 1)
                    {
                        if (tablePizza.Peppers.activeSelf == false)
                        {
                            tablePizza.Peppers.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + 0] = 2;
                            GameSetting.ActivePeppers = true;
                            SoundManager.instance.Sound_Tomato();
                            GameManage.instance.CheckTaskDisk();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                                });

                            break;
                        }
                    }
                }

                break;
            case Function.Mushrooms:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] >= 1)
                    {
                        if (tablePizza.Mushrooms.activeSelf == false)
                        {
                            tablePizza.Mushrooms.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + 0] = 2;
                            GameSetting.ActiveMushrooms = true;
                            SoundManager.instance.Sound_Tomato();
                            GameManage.instance.CheckTaskDisk();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                                });

                            break;
                        }
                    }
                }

                break;
            case Function.Pepperoni:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] >= 1)
                    {
                        if (tablePizza.Pepperoni.activeSelf == false)
                        {
                            tablePizza.Pepperoni.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + 0] = 2;
                            GameSetting.ActivePepperoni = true;
                            SoundManager.instance.Sound_Tomato();
                            GameManage.instance.CheckTaskDisk();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, 0.2f);
                                });

                            break;
                        }
                    }
                }
                break;
            // Two presses decide the outcome. A press with timeTap at 0.3 s or more resets timeTap
            // and schedules StartCookingPizza 0.3 s later. A faster press bins dish 0 if it is at
            // state 2, then returns without resetting timeTap. Example: a press at t=0 schedules
            // cooking, and a press at t=0.2 empties dish 0, so the coroutine at t=0.3 finds state
            // 0 and cooks nothing.
            case Function.PizzaDone:
                #region throw the pizza into the bin 
                if (timeTap < 0.3f)
                {
                    // During the tutorial the quick second press is ignored and cannot bin the
                    // pizza.
                    if (TutorialRes6.isTutorial)
                    {
                        return;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + 0] == 2)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + 0] = 0;
                        Manage.ListDish_Bugger[0].GetComponent<TablePizza>().ResetTable();
                        Manage.Bugger[0].gameObject.SetActive(false);
                        FoodManager6.instance.SetAnimationBin();
                        SoundManager.instance.SoundRecycleBin();
                        SoundManager.instance.Sound_TapFood();
                        GameSetting.ActiveMorazella = false;
                        GameSetting.ActiveMushrooms = false;
                        GameSetting.ActivePeppers = false;
                        GameSetting.ActiveSauce = false;
                        GameSetting.ActivePepperoni = false;
                        // When GameSetting.LevelNoTrash() is true, binning ends the level through
                        // CallGameLost. In endless mode it records NoTrash as the error and calls
                        // the endless loss.
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                        if (GameSetting.isEndlessLv)
                        {
                            GameSetting.typeError = GameSetting.TypeError.NoTrash;
                            TopBar.instance.CallGameLostEndless();
                        }
                    }
                    return;
                }
                timeTap = 0;
                #endregion

                StartCoroutine(StartCookingPizza());
                break;

            case Function.Chicken:
                #region chicken
                // Starts the machine only from state 0. A press while it runs only plays the tap
                // sound.
                if (Manage.StateMachine["Machine"] == 0)
                {
                    ClickChicken();
                }
                SoundManager.instance.Sound_TapFood();
                #endregion
                break;
            case Function.OvenPizza:
                #region Sausage
                // Serves oven PanSucsageID when SucsageComplete is true, otherwise discards it
                // when burn is true, otherwise does nothing.
                if (SucsageComplete == true)
                {
                    bool playerHaveNotHungry = false;
                    GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                    // If any Player-tagged object lists the oven's food id in idFood, the press
                    // only clears SucsageComplete and returns, leaving the pizza in the oven.
                    for (int i = 0; i < players.Length; i++)
                    {
                        for (int j = 0; j < players[i].GetComponent<PlayerController>().idFood.Length; j++)
                        {
                            if (players[i].GetComponent<PlayerController>().idFood[j] == Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().SetIdFood())
                            {
                                playerHaveNotHungry = true;
                                SucsageComplete = false;
                                return;
                            }
                        }
                    }

                    if (playerHaveNotHungry == false)
                    {
                        // Serving takes the first Hotdog dish at state 0. A pan whose
                        // DragOrderFood6 idFood is 0 has nothing to serve, so the press returns
                        // before any state changes. The dish gets the food id and topping
                        // visibility from the oven's PizzaCook. The oven, smoke, clock and pan
                        // state are then cleared so StartCookingPizza can reuse slot PanSucsageID.
                        for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                        {
                            //Hotdog Worktop eg: Hotdog0, Hotdog1,....
                            if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 0)
                            {
                                if (Manage.Square_Pan[PanSucsageID].GetComponent<DragOrderFood6>().idFood == 0)
                                {
                                    return;
                                }
                                Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 1;
                                Manage.Hotdog[i].gameObject.SetActive(true);
                                Manage.ListDish_Hotdog[i].GetComponent<DragOrderFood6>().idFood = Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().SetIdFood();
                                Manage.Square_Pan[PanSucsageID].GetComponent<DragOrderFood6>().idFood = 0;
                                Manage.Hotdog[i].GetComponent<PizzaOrder>().Sauce.gameObject.SetActive(Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().SauceActive);
                                Manage.Hotdog[i].GetComponent<PizzaOrder>().Mozarella.gameObject.SetActive(Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().MozarellaActive);
                                Manage.Hotdog[i].GetComponent<PizzaOrder>().Peppers.gameObject.SetActive(Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().PeppersActive);
                                Manage.Hotdog[i].GetComponent<PizzaOrder>().Pepperoni.gameObject.SetActive(Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().PepperoniActive);
                                Manage.Hotdog[i].GetComponent<PizzaOrder>().Mushrooms.gameObject.SetActive(Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().MushroomsActive);

                                Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().ResetOvenPizza();

                                SoundManager.instance.Sound_TapFood();
                                SucsageComplete = false;
                                // Looks up the smoke StartCookingPizza parented to this oven,
                                // whose name carries the (Clone) suffix that Instantiate adds.
                                Destroy(Manage.Sausage[PanSucsageID].transform.Find("cookingSmoke(Clone)").gameObject);
                                Manage.Clock_Square[PanSucsageID].SetActive(false);
                                Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
                                Manage.Sausage[PanSucsageID].gameObject.SetActive(false);

                                LeanTween.scale(Manage.ListDish_Hotdog[i].gameObject, new Vector3(1.07F, 1.07F, 1F), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.ListDish_Hotdog[i].gameObject, Vector3.one, 0.2f);
                                });
                                break;
                            }
                        }
                    }
                }
                #endregion
                else if (burn == true)
                {
                    #region Fryingpan


                    // Clears the oven and pan, and sets hasBin while clearing hasBurn. Each
                    // discard adds one to SupportTracking.item_trash.
                    Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().ResetOvenPizza();
                    FoodManager6.instance.SetAnimationBin();
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    Destroy(Manage.Sausage[PanSucsageID].transform.Find("burnSmoke(Clone)").gameObject);
                    Manage.Square_Pan[PanSucsageID].GetComponent<DragOrderFood6>().idFood = 0;
                    transform.Find("PizzaCook").gameObject.SetActive(false);
                    Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
                    burn = false;
                    GameSetting.hasBurn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash())
                    {
                        TopBar.instance.CallGameLost();
                    }
                    SupportTracking.item_trash++;

                    #endregion
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Performs the same discard as the burn branch of OnPointerDown, without the SupportTracking
    /// count. doubleClickEvent calls it after a double click.
    /// </summary>
    void ThrowPizzaBurn()
    {

        Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().ResetOvenPizza();
        FoodManager6.instance.SetAnimationBin();
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        Destroy(Manage.Sausage[PanSucsageID].transform.Find("burnSmoke(Clone)").gameObject);
        Manage.Square_Pan[PanSucsageID].GetComponent<DragOrderFood6>().idFood = 0;
        transform.Find("PizzaCook").gameObject.SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
        burn = false;
        GameSetting.hasBurn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    /// <summary>
    /// The 0.3 s wait gives a quick second PizzaDone press time to bin the pizza first. The pizza
    /// on dish 0 moves into the first oven slot at state 0, which becomes 1, and dish 0 is emptied
    /// and hidden. If no slot is free, the pizza stays on the dish.
    /// </summary>
    IEnumerator StartCookingPizza()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
        {
            if (Manage.SetState_ListDish_Bugger["Bugger" + 0] == 2 && Manage.SetState_Square_Pan["Sausage" + i] == 0)
            {
                // Clears the flag on that pan's own DragButton6, not on this one, so its OvenPizza
                // press cannot serve until the flag is set again.
                Manage.Square_Pan[i].GetComponent<DragButton6>().SucsageComplete = false;
                Manage.SetState_Square_Pan["Sausage" + i] = 1;
                Manage.Sausage[i].gameObject.SetActive(true);
                Manage.SetState_ListDish_Bugger["Bugger" + 0] = 0;
                Manage.ListDish_Bugger[0].GetComponent<TablePizza>().ResetTable();
                Manage.Bugger[0].gameObject.SetActive(false);

                Manage.Sausage[i].GetComponent<PizzaCook>().SetImagePizza();
                //to Smoke
                GameObject smoke = Instantiate(Resources.Load("cookingSmoke") as GameObject);
                smoke.transform.SetParent(Manage.Sausage[i].transform);
                smoke.transform.localPosition = Vector3.zero;
                smoke.transform.localScale = Vector3.one;

                // Timer
                Manage.Clock_Square[i].SetActive(true);
                // Outside TutorialController's tutorial the clock grows from zero; inside it, the
                // tween starts from the current scale.
                if (!TutorialController.isTutorial)
                {
                    Manage.Clock_Square[i].transform.localScale = Vector3.zero;
                }
                LeanTween.scale(Manage.Clock_Square[i], Vector3.one, 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(()=> 
                {
                    return;                
                });
                // The timer runs for TimePizzaMachine, halved under fastCooking: 20 becomes 10.
                Manage.Clock_Square[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimePizzaMachine;
                if (GameConstan.fastCooking)
                {
                    Manage.Clock_Square[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimePizzaMachine / 2;
                }

                SoundManager.instance.Sound_Meat();
                if (TutorialRes6.isTutorial)
                {
                    // Sending the pizza to the oven advances the tutorial to step 3.
                    TutorialRes6.instance.SetStep(3);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Does something only on a SodaPizza station. Soda level 1 shows one soda and its clock, level
    /// 2 two ClockCokeUp1 clocks, and level 3 three ClockCokeUp2 clocks. Each clock gets
    /// TimeSodaPizza, or half of it with fastCooking. Any other level leaves the soda objects
    /// unchanged.
    /// </summary>
    void CokeUpgrade()
    {
        if (FoodID == Function.SodaPizza)
        {
            switch (GameSetting.MSodaPizzaUp)
            {
                #region Coke
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCoke.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza / 2f;
                    }
                 
                    break;
                case 2:
                    for (int i = 0; i < 2; i++)
                    {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza / 2f;
                        }
                    }
                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza / 2f;
                        }
                    }
                    break;
                #endregion
            }
        }
    }

    //Cook for Machine Chicken
    void ClickChicken()
    {
        // State 1 marks the machine busy. The Chicken case will not restart it, and the
        // ChickenMachine case needs 1 to hand out chicken. The clock runs for TimeChicken, halved
        // under fastCooking.
        Manage.StateMachine["Machine"] = 1;
        FoodManager6.instance.btnMachine.sprite = FoodManager6.instance._machineCook;
        Manage.ClockMachine.SetActive(true);
        Manage.ClockMachine.transform.parent.Find("Machine/cookingSmoke").gameObject.SetActive(true);
        Manage.ClockMachine.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeChicken;
        if (GameConstan.fastCooking)
        {
            Manage.ClockMachine.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeChicken / 2;
        }
    }

    /// <summary>
    /// Shows a coin popup on the recycle bin with the text "-3", built as "-" + 3. The progress
    /// coin bar updates only for the listed isFinish values. numCoinBin grows by 3 only while
    /// Current_Coins is above 0.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject obj = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        obj.transform.parent = Manage.RecycleBin.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.GetComponent<BonusController>().textCoin.text = "-" + 3;
        obj.SetActive(true);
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
        }

        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    /// <summary>
    /// Empties oven slot 0 and the pan at PanSucsageID. It resets PizzaCook, clears SucsageComplete
    /// and idFood, removes the cooking smoke, hides clock 0 and sets Sausage0 back to 0.
    /// </summary>
    public void ReSetTutorial()
    {
        Manage.Sausage[0].GetComponent<PizzaCook>().ResetOvenPizza();
        Manage.Square_Pan[PanSucsageID].GetComponent<DragButton6>().SucsageComplete = false;
        Destroy(Manage.Sausage[0].transform.Find("cookingSmoke(Clone)").gameObject);
        Manage.Square_Pan[PanSucsageID].GetComponent<DragOrderFood6>().idFood = 0;
        Manage.Clock_Square[0].SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + 0] = 0;
        Manage.Sausage[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the first click starts doubleClickEvent. Later clicks within the window only raise the
    /// count.
    /// </summary>
    void CheckDoubleClick()
    {
        this.clicked++;
        if (clicked == 1)
        {
            StartCoroutine("doubleClickEvent");
        }
    }
    /// <summary>
    /// Waits clickdelay (0.5 s), and if two or more clicks have come in by then, throws the burnt
    /// pizza. The count returns to 0 another 0.05 s later. A click in between adds to the count
    /// without starting a new coroutine.
    /// </summary>
    IEnumerator doubleClickEvent()
    {
        yield return new WaitForSeconds(clickdelay);
        if (this.clicked > 1)
        {
            ThrowPizzaBurn();
        }
        yield return new WaitForSeconds(0.05f);
        clicked = 0;
    }
}
