/*
 * Drives one tappable station of a cooking game screen. Each instance is set up with a Function
 * value. On enable it reads its price and the shared cooking times from an SQLite table into
 * GameSetting statics. On tap it advances kitchen state held by the GameManage found through the
 * GameController tag: ingredient stations fill the first free pan or dish, pan stations move a
 * finished item onto a dish or discard a burnt one, and string-keyed state dictionaries record
 * each slot's stage for the other stations. Timers start by writing a duration into TimeCooking7
 * components, halved when fast cooking is on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mono.Data.Sqlite;
using System.Collections.Generic;

public class DragButton7 : MonoBehaviour, IPointerDownHandler {

    /// <summary>
    /// Connection, command and reader are public fields reused by every LoadPrice call; each call
    /// replaces them, so they only hold the objects of the last query.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// Marks burnt content in this pan or machine; this class only reads it, and clears it when a
    /// pan discards its burnt food.
    /// </summary>
    public bool burn = false;
    public GameObject[] animationFire;
    /// <summary>
    /// Rebuilt on every OnEnable with a single "Coke" entry of 0.
    /// </summary>
    public Dictionary<string, int> StateCoke;
    /// <summary>
    /// This class never sets this true: it tests it on a BunPan tap and clears it once the finished
    /// item moves to a dish.
    /// </summary>
    public bool MeatCompletel = false;
    /// <summary>
    /// Same rule as MeatCompletel, for the donut on square pan PanDonutID.
    /// </summary>
    public bool SucsageComplete = false;
    /// <summary>
    /// Index into Manage.Sausage, Clock_Square and Square_Pan that a DonutPan station acts on.
    /// </summary>
    public int PanDonutID = 0;
    /// <summary>
    /// Index into Manage.Meat, Clock_Round and Round_Pan that a BunPan station acts on.
    /// </summary>
    public int PanBunID = 0;
    /// <summary>
    /// Per-dish sandwich views, indexed like Manage.Bugger; topping taps switch their parts on and
    /// take the dish's new food id from SetIdSubway.
    /// </summary>
    public ImageSW[] sw;
    private bool CheckOffTime = false;
    /// <summary>
    /// Tap counter for the double-tap check; raised per tap and reset by doubleClickEvent.
    /// </summary>
    private float clicked = 0;
    /// <summary>
    /// Database file location resolved by ConnectDB.
    /// </summary>
    private string path = string.Empty;
    /// <summary>
    /// Chooses the branch that OnEnable, OnPointerDown and CokeUpgrade take for this instance.
    /// </summary>
    public Function FoodID;
    /// <summary>
    /// Scratch result of LoadPrice, used for both prices and cooking times; it keeps its old value
    /// when a query returns no rows.
    /// </summary>
    protected int Price;
    /// <summary>
    /// Window in seconds in which further taps count towards a double tap.
    /// </summary>
    private float clickdelay = 0.5f;

    /// <summary>
    /// Opens _conn on the game database file. Outside Android the file sits next to the game data.
    /// On Android it lives in persistent storage, and if absent it is copied out of the app
    /// package's assets by busy-waiting on a WWW load, which holds the calling thread until the
    /// bytes arrive. A path saved in PlayerPrefs under "PATH_DATABASE1_1_7" wins whenever that file
    /// exists. Any exception is only logged, so callers carry on with whatever _conn then holds.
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
            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone) { }
                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                _conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
            {
                _conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + path);
            }
            _conn.Open();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Looks up the UpgradeSubway row whose IdProduct is id and whose Rank is index, both bound as
    /// text, and stores its third column (index 2) in Price. If several rows match, the last one
    /// read wins. The connection is opened at the start and closed at the end, so each call stands
    /// alone.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string sql = "select * from " + "UpgradeSubway" + " where " + "IdProduct" + "=@id and Rank=@rank";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            Price = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Runs each time the object becomes active. Cooking times must load before CokeUpgrade,
    /// because that method copies GameSetting.TimeSoda7 into the soda clocks. The switch then
    /// publishes this station's price for its current upgrade rank. For example, a Salad station
    /// reads IdProduct 11 at rank GameSetting.Salad7Up into GameSetting.PriceSalad7. Functions
    /// without a case, such as the pans, store no price.
    /// </summary>
    void OnEnable()
    {
        // The dictionary is new here, so the ContainsKey test below is false and the first branch
        // adds "Coke".
        StateCoke = new Dictionary<string, int>();
        LoadTimeCook();
        if (!StateCoke.ContainsKey("Coke"))
        {
            StateCoke.Add("Coke", 0);
        }
        else
        {
            StateCoke.Add("Coke", 0);
        }
        CokeUpgrade();
        switch (FoodID)
        {
            case Function.Soup:
                LoadPrice(14, GameSetting.Soup7Up);
                GameSetting.PriceSoup7 = Price;
                break;
            case Function.Salad:
                LoadPrice(11, GameSetting.Salad7Up);
                GameSetting.PriceSalad7 = Price;
                break;
            case Function.Cheese:
                LoadPrice(12, GameSetting.Cheese7Up);
                GameSetting.PriceCheese7 = Price;
                break;
            case Function.Bun:
                LoadPrice(5, GameSetting.Bun7Up);
                GameSetting.PriceBun7 = Price;
                break;
            case Function.Meat:
                LoadPrice(7, GameSetting.Meat7Up);
                GameSetting.PriceMeat7 = Price;
                break;
            case Function.Tomato:
                LoadPrice(13, GameSetting.Tomato7Up);
                GameSetting.PriceTomato7 = Price;
                break;
            case Function.Soda:
                LoadPrice(8, GameSetting.Soda7Up);
                GameSetting.PriceSoda7 = Price;
                break;
            case Function.Donut:
                LoadPrice(6, GameSetting.Donut7Up);
                GameSetting.PriceDonut7 = Price;
                break;
        }
    }

    /// <summary>
    /// Reads four cooking times into GameSetting, each from the row for an equipment id at its
    /// current level. Ids 1 and 2 are read at the round and square pan counts; ids 9 and 10 at the
    /// soda and soup machine upgrade levels. Each LoadPrice call reopens the database.
    /// </summary>
    void LoadTimeCook()
    {
        LoadPrice(1, GameSetting.Round_Pan_Num);
        GameSetting.TimeBun7 = Price;
        LoadPrice(2, GameSetting.Square_Pan_Num);
        GameSetting.TimeDonut7 = Price;
        LoadPrice(9, GameSetting.MachineSoda7Up);
        GameSetting.TimeSoda7 = Price;
        LoadPrice(10, GameSetting.MachineSoup7Up);
        GameSetting.TimeSoup7 = Price;
    }

    void Start()
    {
    }

    /// <summary>
    /// Shared by all instances; filled from ItemFood.intance on first access and reused afterwards
    /// while it stays non-null.
    /// </summary>
    protected static ItemFood _itemFood = null;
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
    protected GameManage _manage;
    /// <summary>
    /// Lazily finds the GameManage on the object tagged "GameController" and caches it per
    /// instance; the search runs again only while the cached reference is null.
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
    /// Handles a tap on this station; nothing happens while decorate mode is on. The slot-searching
    /// cases act on the first slot in the state they need and then break, so one tap fills at most
    /// one target slot. A tap with no qualifying slot changes nothing there.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameSetting.isDecorate)
        {
            return;
        }
        switch (FoodID)
        {
            case Function.SoupMachine:
                // Only a running machine (state 1) with a burnt result is handled: the first of
                // the three Fried slots still at 0 is marked 1 and shown, and the machine sprite
                // is reset.
                if (Manage.StateMachine["Machine"] == 1)
                {
                    if (burn)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                transform.Find("Machine").GetComponent<Image>().sprite = Resources.Load<Sprite>("Machine0");
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                break;
                            }
                        }
                        // A burnt result returns the machine to idle (0), even when all three
                        // Fried slots are already taken; a tap while it cooks leaves it running.
                        Manage.StateMachine["Machine"] = 0;
                    }
                }
                break;
            // Soda taps do nothing here; soda stations only set up their clocks in CokeUpgrade.
            case Function.Soda:
                break;
            case Function.Bun:
                // Round_Pan_Num serves as the highest pan index, so the loop covers Round_Pan_Num
                // + 1 pans; a value of 1 means pans 0 and 1. The first pan in state 0 becomes
                // state 1 and shows the bun sprite.
                for (int i = 0; i < GameSetting.Round_Pan_Num + 1; i++)
                {
                    if (Manage.SetState_Round_Pan["Meat" + i] == 0)
                    {
                        Manage.SetState_Round_Pan["Meat" + i] = 1;
                        Manage.Meat[i].gameObject.SetActive(true);
                        Manage.Meat[i].sprite = FoodManager7.intance.bun;

                        // With raycasts off, the pan image stops receiving taps.
                        Manage.Round_Pan[i].GetComponent<Image>().raycastTarget = false;
                        // The smoke is parented to the meat image; the BunPan branch later finds
                        // and destroys it by the name "cookingSmoke(Clone)", so it must keep the
                        // name Instantiate gives it.
                        GameObject smoke = Instantiate(Resources.Load("cookingSmoke")) as GameObject;
                        smoke.transform.SetParent(Manage.Meat[i].transform);
                        smoke.transform.localPosition = Vector3.zero;
                        smoke.transform.localScale = Vector3.one;
                        // Smoke on pans 2 and 3 draws at sorting order 4; the other pans keep the
                        // prefab's order.
                        if (i == 2 || i == 3)
                        {
                            smoke.GetComponent<ParticleSystemRenderer>().sortingOrder = 4;
                        }
                        // The shared bread timer graphic appears as soon as any round pan starts;
                        // the BunPan branch hides it again when no round clock is active.
                        if (!FoodManager7.intance.timeBreadSpine.gameObject.activeSelf)
                        {
                            FoodManager7.intance.timeBreadSpine.gameObject.SetActive(true);
                        }
                        // Pans 0 and 2 are mirrored with a negative x scale, so their pulse grows
                        // to (-1.07, 1.07) and settles at (-1, 1, 1) instead of Vector3.one. Pans
                        // 1 and 3 pulse normally, and higher indices get no pulse.
                        if (i == 1 || i == 3)
                        {
                            LeanTween.scale(Manage.Meat[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                            {
                                LeanTween.scale(Manage.Meat[i].gameObject, Vector3.one, .2f);
                            });
                        }
                        else if (i == 0 || i == 2)
                        {
                            LeanTween.scale(Manage.Meat[i].gameObject, new Vector3(-1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                            {
                                LeanTween.scale(Manage.Meat[i].gameObject, new Vector3(-1, 1, 1), .2f);
                            });
                        }

                        // Time Cooking
                        Manage.Clock_Round[i].SetActive(true);
                        // The clock counts down from TimeBun7 loaded in OnEnable; with fast
                        // cooking it gets half, so a time of 10 becomes 5.
                        Manage.Clock_Round[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeBun7;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Round[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeBun7 / 2;
                        }
                        SoundManager.instance.Sound_Meat();
                        if (TutorialRes7.isTutorial)
                        {
                            TutorialRes7.instance.SetStep(1);
                        }
                        break;
                    }
                }
                break;
            case Function.Meat:
                {
                    // A meat tap takes the first dish in state 1 whose meat is not yet visible,
                    // shows both meat parts, moves the dish to state 2, and stores the food id
                    // that sw[i].SetIdSubway returns on the dish's DragOrderFood7.
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num + 1; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                        {
                            if (sw[i].meat1.gameObject.activeSelf)
                            {
                                continue;
                            }
                            sw[i].meat1.gameObject.SetActive(true);
                            sw[i].meat2.gameObject.SetActive(true);
                            Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                            Manage.ListDish_Bugger[i].GetComponent<DragOrderFood7>().idFood = sw[i].SetIdSubway();
                            SoundManager.instance.Sound_Dish();
                            // The pulse starts only when the dish is not already tweening, so
                            // quick repeated taps do not stack scale tweens.
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                            {
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                                });
                            }
                            GameManage.instance.CheckTaskDisk();
                            if (TutorialRes7.isTutorial)
                            {
                                TutorialRes7.instance.SetStep(10);
                            }
                            break;
                        }
                    }
                }
                break;
            case Function.Salad:
                {
                    // Salad, tomato and cheese each act on the first dish in state 2 that lacks
                    // that topping. The dish stays in state 2, so toppings can be added in any
                    // order, each only once.
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num + 1; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                        {
                            if (sw[i].salad.gameObject.activeSelf)
                            {
                                continue;
                            }
                            sw[i].salad.gameObject.SetActive(true);
                            Manage.ListDish_Bugger[i].GetComponent<DragOrderFood7>().idFood = sw[i].SetIdSubway();
                            SoundManager.instance.Sound_Dish();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                            {
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                                });
                            }
                            GameManage.instance.CheckTaskDisk();
                            if (TutorialRes7.isTutorial)
                            {
                                TutorialRes7.instance.SetStep(4);
                            }
                            break;
                        }
                    }
                }
                break;
            case Function.Tomato:
                {
                    // Same search as the salad branch, keyed on the tomato part.
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num + 1; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                        {
                            if (sw[i].tomato.gameObject.activeSelf)
                            {
                                continue;
                            }
                            sw[i].tomato.gameObject.SetActive(true);
                            Manage.ListDish_Bugger[i].GetComponent<DragOrderFood7>().idFood = sw[i].SetIdSubway();
                            SoundManager.instance.Sound_Dish();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                            {
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                                });
                            }
                            GameManage.instance.CheckTaskDisk();
                            break;
                        }
                    }
                }
                break;
            case Function.Cheese:
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num + 1; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                        {
                            if (sw[i].cheese.gameObject.activeSelf)
                            {
                                continue;
                            }
                            sw[i].cheese.gameObject.SetActive(true);
                            Manage.ListDish_Bugger[i].GetComponent<DragOrderFood7>().idFood = sw[i].SetIdSubway();
                            SoundManager.instance.Sound_Dish();
                            if (!LeanTween.isTweening(Manage.Bugger[i].gameObject))
                            {
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                                });
                            }
                            GameManage.instance.CheckTaskDisk();
                            break;
                        }
                    }
                }
                break;
            case Function.Donut:
                {
                    // Unlike the round pans, Square_Pan_Num is used as a count, so the loop covers
                    // indices 0 to Square_Pan_Num - 1. The first square pan in state 0 becomes
                    // state 1 with the donut sprite and its own smoke.
                    for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
                    {
                        if (Manage.SetState_Square_Pan["Sausage" + i] == 0)
                        {
                            Manage.SetState_Square_Pan["Sausage" + i] = 1;
                            Manage.Sausage[i].gameObject.SetActive(true);
                            Manage.Sausage[i].sprite = FoodManager7.intance.donut;
                            GameObject smoke = Instantiate(Resources.Load("cookingSmoke")) as GameObject;
                            smoke.transform.SetParent(Manage.Sausage[i].transform);
                            smoke.transform.localPosition = Vector3.zero;
                            smoke.transform.localScale = Vector3.one;
                            SoundManager.instance.Sound_TapBreak();
                            LeanTween.scale(Manage.Sausage[i].gameObject, new Vector3(1.07f, 1.07f, 1), .2f).setOnComplete(() =>
                            {
                                LeanTween.scale(Manage.Sausage[i].gameObject, Vector3.one, .2f);
                            });

                            //Time Cooking
                            Manage.Clock_Square[i].SetActive(true);
                            // The clock starts at zero scale so the tween pops it in to full size.
                            Manage.Clock_Square[i].transform.localScale = Vector3.zero;
                            LeanTween.scale(Manage.Clock_Square[i], Vector3.one, 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                            {
                            });
                            // Same timer rule as the buns, using TimeDonut7.
                            Manage.Clock_Square[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeDonut7;
                            if (GameConstan.fastCooking)
                            {
                                Manage.Clock_Square[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeDonut7 / 2;
                            }
                            SoundManager.instance.Sound_TapFood();
                            break;
                        }
                    }
                }
                break;
            case Function.Soup:
                // The soup station starts the machine only while it is idle (state 0); a tap while
                // it runs only plays the sound.
                if (Manage.StateMachine["Machine"] == 0)
                {
                    ClickChicken();
                }
                SoundManager.instance.Sound_TapFood();
                break;
            case Function.BunPan:
                // A finished bun moves to the first dish in state 0, which becomes 1. Pan PanBunID
                // is then reset: clock hidden, smoke destroyed, state back to 0 and image hidden.
                // If no dish is free, nothing changes and MeatCompletel stays true for a later
                // tap.
                if (MeatCompletel)
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num + 1; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                        {
                            Manage.SetState_ListDish_Bugger["Bugger" + i] = 1;
                            Manage.Bugger[i].gameObject.SetActive(true);
                            Manage.Bugger[i].sprite = FoodManager7.intance.subway;
                            SoundManager.instance.Sound_TapFood();
                            MeatCompletel = false;
                            Manage.Clock_Round[PanBunID].SetActive(false);
                            Destroy(Manage.Meat[PanBunID].transform.Find("cookingSmoke(Clone)").gameObject);
                            Manage.SetState_Round_Pan["Meat" + PanBunID] = 0;
                            Manage.Meat[PanBunID].gameObject.SetActive(false);
                            if (TutorialRes7.isTutorial)
                            {
                                // In the tutorial, the flag on round pan 0's DragButton7 is also
                                // cleared, whichever instance handled the tap.
                                Manage.Round_Pan[0].GetComponent<DragButton7>().MeatCompletel = false;
                                TutorialRes7.instance.SetStep(3);
                            }
                            // This check reads TutorialController, not TutorialRes7.
                            if (!TutorialController.isTutorial)
                            {
                                LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1), .2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                                });
                            }
                            Manage.Round_Pan[PanBunID].GetComponent<Image>().raycastTarget = false;

                            break;
                        }
                    }
                }
                else if (burn)
                {
                    // A burnt bun is discarded: the bin animation plays, the burn smoke and the
                    // "Bun" child are removed, the pan is freed, and hasBin is raised. On levels
                    // where LevelNoTrash returns true this calls CallGameLost. Each discard here
                    // adds one to SupportTracking.item_trash.
                    Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    Destroy(Manage.Meat[PanBunID].transform.Find("burnSmoke(Clone)").gameObject);
                    transform.Find("Bun").gameObject.SetActive(false);
                    Manage.SetState_Round_Pan["Meat" + PanBunID] = 0;
                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;
                    Manage.Round_Pan[PanBunID].GetComponent<Image>().raycastTarget = false;
                    if (GameSetting.LevelNoTrash())
                    {
                        TopBar.instance.CallGameLost();
                    }
                    SupportTracking.item_trash++;
                }
                // Runs after every BunPan tap, whichever branch ran. Each inactive clock hides the
                // bread timer, and the first active one shows it and stops the loop, so it ends
                // visible only if some round clock is active. With clock 0 off and clock 1 on, it
                // is hidden at i = 0 and shown again at i = 1.
                for (int i = 0; i < GameSetting.Round_Pan_Num + 1; i++)
                {
                    if (Manage.Clock_Round[i].activeSelf)
                    {
                        FoodManager7.intance.timeBreadSpine.gameObject.SetActive(true);
                        break;
                    }
                    else
                    {
                        if (!Manage.Clock_Round[i].activeSelf)
                        {
                            FoodManager7.intance.timeBreadSpine.gameObject.SetActive(false);
                        }
                    }
                }
                break;
            case Function.DonutPan:
                if (SucsageComplete)
                {
                    // Dish_Hotdog_Num is a count here, like Square_Pan_Num. A finished donut goes
                    // to the first hotdog dish in state 0, which becomes state 1 with food id 8
                    // and the done sprite. Square pan PanDonutID is then reset the same way as a
                    // round pan.
                    for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 0)
                        {
                            Manage.ListDish_Hotdog[i].GetComponent<DragOrderFood7>().idFood = 8;
                            Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 1;
                            Manage.Hotdog[i].gameObject.SetActive(true);
                            Manage.Hotdog[i].sprite = FoodManager7.intance.donutDone;
                            SoundManager.instance.Sound_TapFood();
                            SucsageComplete = false;
                            Destroy(Manage.Sausage[PanDonutID].transform.Find("cookingSmoke(Clone)").gameObject);
                            Manage.Clock_Square[PanDonutID].SetActive(false);
                            Manage.SetState_Square_Pan["Sausage" + PanDonutID] = 0;
                            Manage.Sausage[PanDonutID].gameObject.SetActive(false);
                            LeanTween.scale(Manage.Hotdog[i].gameObject, new Vector3(1.2f, 1.1f, 1), .2f).setOnComplete(() =>
                            {
                                LeanTween.scale(Manage.Hotdog[i].gameObject, Vector3.one, .2f);
                            });
                            Manage.Square_Pan[PanDonutID].GetComponent<Image>().raycastTarget = false;
                            break;
                        }
                    }
                }
                else if (burn)
                {
                    // Mirrors the burnt-bun discard, for square pan PanDonutID and its "DonutCook"
                    // child.
                    Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    Destroy(Manage.Sausage[PanDonutID].transform.Find("burnSmoke(Clone)").gameObject);
                    transform.Find("DonutCook").gameObject.SetActive(false);
                    Manage.SetState_Square_Pan["Sausage" + PanDonutID] = 0;
                    burn = false;
                    GameSetting.hasBurn = false;
                    GameSetting.hasBin = true;
                    Manage.Square_Pan[PanDonutID].GetComponent<Image>().raycastTarget = false;
                    if (GameSetting.LevelNoTrash())
                    {
                        TopBar.instance.CallGameLost();
                    }
                    SupportTracking.item_trash++;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Discards the content of square pan PanDonutID like the DonutPan burnt branch, but without
    /// checking burn and without counting SupportTracking.item_trash. It needs a "burnSmoke(Clone)"
    /// child on the sausage image and a "DonutCook" child on this object.
    /// </summary>
    void ThrowDonut()
    {
        Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        Destroy(Manage.Sausage[PanDonutID].transform.Find("burnSmoke(Clone)").gameObject);
        transform.Find("DonutCook").gameObject.SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + PanDonutID] = 0;
        burn = false;
        GameSetting.hasBurn = false;
        GameSetting.hasBin = true;
        Manage.Square_Pan[PanDonutID].GetComponent<Image>().raycastTarget = false;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    /// <summary>
    /// Round-pan counterpart of ThrowDonut, for pan PanBunID and the "Bun" child, with the same
    /// requirements and the same CallGameLost on no-trash levels.
    /// </summary>
    void ThrowSubway()
    {
        Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        Destroy(Manage.Meat[PanBunID].transform.Find("burnSmoke(Clone)").gameObject);
        transform.Find("Bun").gameObject.SetActive(false);
        Manage.SetState_Round_Pan["Meat" + PanBunID] = 0;
        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        Manage.Round_Pan[PanBunID].GetComponent<Image>().raycastTarget = false;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    /// <summary>
    /// Only soda stations act here. The upgrade level picks how many soda clocks run, each loaded
    /// with TimeSoda7 and halved with fast cooking. Level 1 shows the Soda object and ClockCoke,
    /// level 2 the two ClockCokeUp1 clocks, and level 3 the three ClockCokeUp2 clocks. Any other
    /// level leaves every clock as it was.
    /// </summary>
    void CokeUpgrade()
    {
        if (FoodID == Function.Soda)
        {
            switch (GameSetting.MachineSoda7Up)
            {
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCoke.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7 / 2f;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 2; i++)
                    {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7 / 2f;
                        }
                    }

                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7 / 2f;
                        }
                    }

                    break;
            }

        }
    }

    /// <summary>
    /// Starts the soup machine. State 1 makes further Soup taps skip it and lets SoupMachine taps
    /// collect a burnt result. The timer gets TimeSoup7, halved with fast cooking. The smoke is
    /// found by path from the clock's parent, so "Machine/cookingSmoke" must exist there.
    /// </summary>
    void ClickChicken()
    {
        Manage.StateMachine["Machine"] = 1;
        FoodManager7.intance.soupSpine.gameObject.SetActive(true);
        Manage.ClockMachine.SetActive(true);
        Manage.ClockMachine.transform.parent.Find("Machine/cookingSmoke").gameObject.SetActive(true);
        Manage.ClockMachine.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoup7;
        if (GameConstan.fastCooking)
        {
            Manage.ClockMachine.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoup7 / 2;
        }
    }

    /// <summary>
    /// Shows a "-3" coin effect on the recycle bin. The coin progress bar is refreshed only for the
    /// listed isFinish values, and 3 is added to numCoinBin only while GameSetting.Current_Coins is
    /// above zero.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject _eff_Bonus = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        _eff_Bonus.transform.parent = Manage.RecycleBin.transform;
        _eff_Bonus.transform.localScale = Vector3.one;
        _eff_Bonus.transform.localPosition = Vector3.zero;
        _eff_Bonus.GetComponent<BonusController>().textCoin.text = "-" + 3;
        _eff_Bonus.SetActive(true);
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
    /// Counts taps; only the first starts doubleClickEvent, so later taps within the window just
    /// raise the count.
    /// </summary>
    void CheckDoubleClick()
    {
        clicked++;
        if (clicked == 1)
        {
            // The coroutine is started by its name string, so renaming doubleClickEvent breaks
            // this call without a compile error.
            StartCoroutine("doubleClickEvent");
        }
    }

    /// <summary>
    /// After clickdelay (0.5 s), two or more counted taps discard the pan's content: DonutPan
    /// stations call ThrowDonut, BunPan stations call ThrowSubway, and others do nothing. The
    /// counter resets 0.05 s later, and the next tap opens a new window. Taps at 0 s and 0.3 s give
    /// clicked = 2 at 0.5 s and a discard.
    /// </summary>
    IEnumerator doubleClickEvent()
    {
        yield return new WaitForSeconds(clickdelay);
        if (clicked > 1)
        {
            if (FoodID == Function.DonutPan)
            {
                ThrowDonut();
            }
            else if (FoodID == Function.BunPan)
            {
                ThrowSubway();
            }
        }
        yield return new WaitForSeconds(0.05f);
        clicked = 0;
    }

    /// <summary>
    /// Station kinds; each instance's FoodID picks its branch in OnEnable, OnPointerDown and
    /// CokeUpgrade. SodaMachine has no branch in any of them.
    /// </summary>
    public enum Function
    {
        Soup,
        SoupMachine,
        Bun,
        BunPan,
        Salad,
        Cheese,
        Tomato,
        Meat,
        Donut,
        DonutPan,
        Soda,
        SodaMachine,
    }
}
