/*
 * Handles taps on the cake-shop stations: depending on FoodID, a tap starts cooking in a free pan,
 * moves a finished item from its pan onto the first free dish, adds an icing or topping to a dish
 * in the matching state, or throws away a burnt item. Pan and dish progress is kept as numbers in
 * string-keyed dictionaries on the GameManage found by the GameController tag, so every tap reads
 * and advances that shared state. On enable, cook times and prices are read from a SQLite table
 * through ConnectDB and LoadPrice and stored in CakeShopData. LoadTimeCook has to run before
 * CokeUpgrade, because the cream clocks use the time it stores. Each step is shown by restarting a
 * Spine skeleton on FoodManager8 with a chosen starting animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;
using Mono.Data.Sqlite;

public class DragButton8 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Picks the branch taken in OnEnable, which sets the price, and in OnPointerDown, which sets
    /// the tap behaviour; PanCake and PanCanolli are the pan objects that hold cooked items.
    /// </summary>
    public enum Function
    {
        Vanilla,
        PanCake,
        Strawberry,
        BlueBurry,
        ChocolateFlake,
        PinkIcing,
        ChocolateIcing,
        WhiteIcing,
        CreamMachine,
        Canolli,
        PanCanolli,
        Cream,
    }

    /// <summary>
    /// The connection, command and reader are fields shared by ConnectDB and LoadPrice, and each
    /// LoadPrice call replaces them.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    private string path = string.Empty;
    /// <summary>
    /// Set on a pan object while its item counts as burnt; the PanCake and PanCanolli tap branches
    /// read it only when the item is not complete.
    /// </summary>
    public bool burn;
    /// <summary>
    /// Rebuilt on every enable, so the Coke entry always starts at 0.
    /// </summary>
    public Dictionary<string, int> StateCoke;
    /// <summary>
    /// On a round-pan object, marks the cake in pan PanCakeID as ready to move to a dish; it is
    /// checked before burn.
    /// </summary>
    public bool MeatCompletel = false;
    public bool SucsageComplete = false;
    /// <summary>
    /// Index of the round pan this object stands for; it is used as the "Meat" key suffix and as
    /// the cakeCookSpine index.
    /// </summary>
    public int PanCakeID;
    /// <summary>
    /// Canolli animation name for the current upgrade level, built in Start.
    /// </summary>
    private string nameCanolli;

    /// <summary>
    /// Static, so every instance shares the last value that LoadTimeCook computed.
    /// </summary>
    public static float timeCream = 0;
    /// <summary>
    /// Count of taps in the current double-tap window, reset by doubleClickEvent.
    /// </summary>
    private float clicked;
    private float clickdelay = 0.5f;
    public Function FoodID;

    /// <summary>
    /// Opens _conn on a local copy of the database. On failure the exception is only logged, so
    /// callers go on with whatever _conn then holds.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // On Android the database is kept under persistentDataPath; on other platforms it sits
            // next to the game data.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            // When no local copy exists, the bytes are read from the package's assets folder
            // through a jar URL. The empty loop blocks until the download finishes, and then the
            // file is written.
            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone)
                {
                }

                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            // A path saved in PlayerPrefs is used ahead of the default path, but only when that
            // file still exists.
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
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    protected int Price;
    /// <summary>
    /// Finds the row whose IdProduct equals id and whose Rank equals index, and puts its third
    /// column (index 2) into Price. If several rows match, the last one read wins. If none match,
    /// Price keeps its previous value. Callers read Price right after each call.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string sql = "select * from UpgradeCakeShop where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(sql, _conn);
        // Both values are bound as strings.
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

    void OnEnable()
    {
        // The dictionary is new here, so the key is never present and either branch adds Coke with
        // value 0.
        StateCoke = new Dictionary<string, int>();
        // Runs first so that CakeShopData.TimeCream is set before CokeUpgrade gives it to the
        // clocks.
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

        // Each branch looks up the price for a product id at the current upgrade level and copies
        // it to the matching CakeShopData field. PanCake, CreamMachine and PanCanolli set no
        // price.
        switch (FoodID)
        {
            case Function.Vanilla:
                LoadPrice(1, CakeShopData.VanillaUp);
                CakeShopData.PriceVanilla = Price;
                break;
            case Function.Cream:
                LoadPrice(4, CakeShopData.CreamUp);
                CakeShopData.PriceCream = Price;
                break;
            case Function.Strawberry:
                LoadPrice(6, CakeShopData.StrawBerryUp);
                CakeShopData.PriceStrawBerry = Price;
                break;
            case Function.ChocolateFlake:
                LoadPrice(7, CakeShopData.ChocolateFlakeUp);
                CakeShopData.PriceChocolateFlake = Price;
                break;
            case Function.BlueBurry:
                LoadPrice(8, CakeShopData.BlueBurryUp);
                CakeShopData.PriceBlueBurry = Price;
                break;
            case Function.PinkIcing:
                LoadPrice(9, CakeShopData.PinkUp);
                CakeShopData.PricePink = Price;
                break;
            case Function.ChocolateIcing:
                LoadPrice(10, CakeShopData.ChocolateIcingUp);
                CakeShopData.PriceChocolateIcing = Price;
                break;
            case Function.WhiteIcing:
                LoadPrice(11, CakeShopData.WhiteUp);
                CakeShopData.PriceWhite = Price;
                break;
            case Function.Canolli:
                LoadPrice(12, CakeShopData.CanolliUp);
                CakeShopData.PriceCanolli = Price;
                break;
        }
    }
    //Load Thoi Gian Nau

    void LoadTimeCook()
    {
        LoadPrice(13, 1);
        CakeShopData.TimeCanolli = Price;

        LoadPrice(3, CakeShopData.GetValues("PanVanillaUp"));
        CakeShopData.TimeVanilla = Price;

        LoadPrice(5, CakeShopData.CreamMachineUp);
        CakeShopData.TimeCream = Price;
        // Turns the cream time into timeCream with a divisor chosen by machine level. For example,
        // at level 1 with TimeCream 10: 1 / (10 / 2.5) - 0.2 = 0.25 - 0.2 = 0.05. At a level other
        // than 1 to 3, timeCream keeps its previous static value.
        if (CakeShopData.CreamMachineUp == 1)
        {
            timeCream = 1f / (CakeShopData.TimeCream / 2.5f) - 0.2f;
        }
        else if (CakeShopData.CreamMachineUp == 2)
        {
            timeCream = 1f / (CakeShopData.TimeCream / 3f) - 0.2f;
        }
        else if (CakeShopData.CreamMachineUp == 3)
        {
            timeCream = 1f / (CakeShopData.TimeCream / 3.067f) - 0.2f;
        }
    }

    void Start()
    {
        // Level 1 uses "animation"; any other level adds the level number, so level 3 gives
        // "animation3".
        if (CakeShopData.CanolliUp == 1)
        {
            nameCanolli = "animation";
        }
        else
        {
            nameCanolli = "animation" + CakeShopData.CanolliUp;
        }
    }

    protected GameManage _manage;
    /// <summary>
    /// Finds the GameManage on the first call and caches it for later calls.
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

    public void OnPointerDown(PointerEventData eventData)
    {
        // No cooking action is taken while decorating.
        if (GameSetting.isDecorate)
        {
            return;
        }

        switch (FoodID)
        {
            case Function.Vanilla:
                // Puts a new cake into the first round pan whose state is 0 and marks that pan 1.
                // The clock gets the vanilla cook time, or half of it with fast cooking. The break
                // means one tap fills at most one pan, and when every pan is busy nothing happens.
                for (int i = 0; i < GameSetting.Round_Pan_Num; i++)
                {
                    if (Manage.SetState_Round_Pan["Meat" + i] == 0)
                    {
                        Manage.SetState_Round_Pan["Meat" + i] = 1;
                        SetSpineCakeCook(i);

                        Manage.Clock_Round[i].SetActive(true);
                        Manage.Clock_Round[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeVanilla;

                        if (GameConstan.fastCooking)
                            Manage.Clock_Round[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeVanilla / 2;

                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }

                if (TutorialRes8.isTutorial)
                    TutorialRes8.instance.SetStep(1);
                break;

            case Function.PinkIcing:
                // Icings need a dish in state 1, which holds a plain cake. Pink sets the state to
                // 2, chocolate to 3 and white to 4. Only the first matching dish changes.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 10;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        SetSpineCake(i, "cake2");
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;

            case Function.ChocolateIcing:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 11;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        SetSpineCake(i, "cake3");
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }

                if (TutorialRes8.isTutorial)
                    TutorialRes8.instance.SetStep(4);
                break;

            case Function.WhiteIcing:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 12;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        SetSpineCake(i, "cake1");
                        SoundManager.instance.Sound_Tomato();
                        break;
                    }
                }
                break;

            case Function.Strawberry:
                // Toppings need a particular icing state: strawberry turns 3 into 31, chocolate
                // flake turns 2 into 22 and blueberry turns 4 into 43. After each change the dish
                // tasks are checked.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 3)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 3;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 31;
                        SetSpineCake(i, "cake10");
                        SoundManager.instance.Sound_Tomato();
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.ChocolateFlake:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 2)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 2;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 22;
                        SetSpineCake(i, "cake9");
                        SoundManager.instance.Sound_Tomato();
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.BlueBurry:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 4)
                    {
                        Manage.ListDish_Bugger[i].GetComponent<DragOrderFood8>().idFood = 9;
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 43;
                        SetSpineCake(i, "cake5");
                        SoundManager.instance.Sound_Tomato();
                        GameManage.instance.CheckTaskDisk();
                        break;
                    }
                }
                break;
            case Function.PanCake:
                // A finished cake moves to the first dish in state 0. That dish becomes 1 and
                // shows "cake0", and the source pan is set free: its clock is hidden, its state is
                // reset to 0 and its cook skeleton is hidden. If no dish is free, the cake stays
                // in the pan and MeatCompletel stays true.
                if (MeatCompletel)
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                        {
                            Manage.SetState_ListDish_Bugger["Bugger" + i] = 1;
                            FoodManager8.intance.cakeSpine[i].gameObject.SetActive(true);
                            SetSpineCake(i, "cake0");

                            SoundManager.instance.Sound_TapFood();
                            MeatCompletel = false;
                            Manage.Clock_Round[PanCakeID].SetActive(false);
                            Manage.SetState_Round_Pan["Meat" + PanCakeID] = 0;

                            FoodManager8.intance.cakeCookSpine[PanCakeID].gameObject.SetActive(false);
                            break;
                        }
                    }
                }
                else if (burn)
                {
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    FoodManager8.intance.cakeCookSpine[PanCakeID].gameObject.SetActive(false);
                    Manage.SetState_Round_Pan["Meat" + PanCakeID] = 0;

                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash()) TopBar.instance.CallGameLost();
                    SupportTracking.item_trash++;
                }

                if (TutorialRes8.isTutorial)
                    TutorialRes8.instance.SetStep(2);
                break;
            case Function.Canolli:
                if (TutorialRes8.isTutorial)
                    TutorialRes8.instance.SetStep(12);
                // There is only one square pan, key "Sausage0". A tap starts cooking there only
                // when it is empty, using the cook animation for the current canolli level and the
                // canolli time, halved with fast cooking.
                if (Manage.SetState_Square_Pan["Sausage" + 0] == 0)
                {
                    Manage.SetState_Square_Pan["Sausage" + 0] = 1;
                    SetSpineCanolliCook("cook" + CakeShopData.CanolliUp);

                    Manage.Clock_Square[0].SetActive(true);
                    Manage.Clock_Square[0].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCanolli;

                    if (GameConstan.fastCooking)
                        Manage.Clock_Square[0].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCanolli / 2;

                    SoundManager.instance.Sound_Meat();
                }

                break;
            case Function.PanCanolli:
                // Same flow as PanCake, but with the Hotdog dishes and the single square pan. The
                // placed dish's parent DragOrderFood8 gets idFood 13.
                if (SucsageComplete)
                {
                    for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 0)
                        {
                            Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 1;

                            FoodManager8.intance.canolliSpine[i].gameObject.SetActive(true);
                            SetSpineCanolli(i, nameCanolli);

                            Manage.Hotdog[i].transform.parent.GetComponent<DragOrderFood8>().idFood = 13;
                            SoundManager.instance.Sound_TapFood();
                            SucsageComplete = false;
                            Manage.Clock_Square[0].SetActive(false);
                            Manage.SetState_Square_Pan["Sausage" + 0] = 0;

                            FoodManager8.intance.canolliCookSpine.gameObject.SetActive(false);
                            break;
                        }
                    }
                }
                else if (burn)
                {
                    SoundManager.instance.SoundRecycleBin();
                    SoundManager.instance.Sound_TapFood();
                    FoodManager8.intance.canolliCookSpine.gameObject.SetActive(false);
                    Manage.SetState_Square_Pan["Sausage" + 0] = 0;

                    GameSetting.hasBurn = false;
                    burn = false;
                    GameSetting.hasBin = true;
                    if (GameSetting.LevelNoTrash()) TopBar.instance.CallGameLost();
                    SupportTracking.item_trash++;
                }

                // In the tutorial, the completion flag on the first square pan's DragButton8 is
                // cleared before day one is finished.
                if (TutorialRes8.isTutorial)
                {
                    Manage.Square_Pan[0].GetComponent<DragButton8>().SucsageComplete = false;
                    TutorialRes8.instance.FinishTutorialDay1();
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does the same reset as the burnt-canolli tap branch, but does not increase
    /// SupportTracking.item_trash.
    /// </summary>
    void ThrowCanolli()
    {
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        FoodManager8.intance.canolliCookSpine.gameObject.SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + 0] = 0;

        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash()) TopBar.instance.CallGameLost();
    }

    /// <summary>
    /// Does the same reset as the burnt-cake tap branch for pan PanCakeID, also without increasing
    /// the trash counter.
    /// </summary>
    void ThrowCake()
    {
        SoundManager.instance.SoundRecycleBin();
        SoundManager.instance.Sound_TapFood();
        FoodManager8.intance.cakeCookSpine[PanCakeID].gameObject.SetActive(false);
        Manage.SetState_Round_Pan["Meat" + PanCakeID] = 0;

        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash()) TopBar.instance.CallGameLost();
    }


    /// <summary>
    /// Only the Cream object starts clocks. Level 1 shows Soda and one clock, level 2 starts the
    /// first two ClockCokeUp1 clocks, and level 3 starts the first three ClockCokeUp2 clocks. Each
    /// clock gets TimeCream, halved with fast cooking. Any other level starts nothing.
    /// </summary>
    void CokeUpgrade()
    {
        if (FoodID == Function.Cream)
        {
            switch (CakeShopData.CreamMachineUp)
            {
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream;
                    if (GameConstan.fastCooking)
                        Manage.ClockCoke.GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream / 2f;
                    break;

                case 2:
                    for (int i = 0; i < 2; i++)
                    {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream;
                        if (GameConstan.fastCooking)
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream / 2f;
                    }
                    break;

                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream;
                        if (GameConstan.fastCooking)
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream / 2f;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Creates a Bonus prefab inside the recycle bin showing "-3", with its scale and position
    /// reset to the bin's frame.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject bonus = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        bonus.transform.parent = Manage.RecycleBin.transform;
        bonus.transform.localScale = Vector3.one;
        bonus.transform.localPosition = Vector3.zero;

        bonus.GetComponent<BonusController>().textCoin.text = "-" + 3;
        bonus.SetActive(true);

        // The progress coin display is refreshed only for the isFinish values listed here.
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

        // Three is added to numCoinBin only while the player has more than 0 coins.
        if (GameSetting.Current_Coins > 0)
            GameSetting.numCoinBin += 3;
    }

    /// <summary>
    /// Plays a three-stage squash-and-stretch: up 2 units while widening, down to 1 below the start
    /// while shrinking, then back to the start position and scale. The stages take 0.15, 0.15 and
    /// 0.14 seconds, about 0.44 seconds in total. The call is skipped if the object is already
    /// tweening, so repeated taps do not stack.
    /// </summary>
    void ScaleBurger(Image imgScale)
    {
        if (!LeanTween.isTweening(imgScale.gameObject))
        {
            float posY = imgScale.transform.localPosition.y;
            imgScale.transform.localScale = new Vector3(0.8f, 1, 0);
            LeanTween.moveLocalY(imgScale.gameObject, posY + 2, 0.15f);
            LeanTween.scale(imgScale.gameObject, new Vector3(1.1f, 1, 1), 0.15f).setOnComplete(() =>
            {
                LeanTween.moveLocalY(imgScale.gameObject, posY - 1, 0.15f);
                LeanTween.scale(imgScale.gameObject, new Vector3(0.8f, 0.8f, 1), 0.15f).setOnComplete(() =>
                {
                    LeanTween.moveLocalY(imgScale.gameObject, posY, 0.14f);
                    LeanTween.scale(imgScale.gameObject, new Vector3(1f, 1f, 1), 0.14f).setOnComplete(() =>
                {

                });
                });
            });
        }
    }

    /// <summary>
    /// Shows the cook skeleton for round pan index and restarts it on a looping "cook" animation.
    /// </summary>
    void SetSpineCakeCook(int index)
    {
        FoodManager8.intance.cakeCookSpine[index].gameObject.SetActive(true);
        FoodManager8.intance.cakeCookSpine[index].startingAnimation = "cook";
        FoodManager8.intance.cakeCookSpine[index].startingLoop = true;
        FoodManager8.intance.cakeCookSpine[index].Initialize(true);
    }

    /// <summary>
    /// Restarts the dish cake skeleton on nameAnim, played once without looping.
    /// </summary>
    void SetSpineCake(int index, string nameAnim)
    {
        FoodManager8.intance.cakeSpine[index].startingAnimation = nameAnim;
        FoodManager8.intance.cakeSpine[index].startingLoop = false;
        FoodManager8.intance.cakeSpine[index].Initialize(true);
    }

    void SetSpineCanolli(int index, string nameAnim)
    {
        FoodManager8.intance.canolliSpine[index].startingAnimation = nameAnim;
        FoodManager8.intance.canolliSpine[index].startingLoop = false;
        FoodManager8.intance.canolliSpine[index].Initialize(true);
    }

    /// <summary>
    /// Shows the single canolli cook skeleton and restarts it looping on nameAnim, such as "cook2"
    /// at level 2.
    /// </summary>
    void SetSpineCanolliCook(string nameAnim)
    {
        FoodManager8.intance.canolliCookSpine.gameObject.SetActive(true);
        FoodManager8.intance.canolliCookSpine.startingAnimation = nameAnim;
        FoodManager8.intance.canolliCookSpine.startingLoop = true;
        FoodManager8.intance.canolliCookSpine.Initialize(true);
    }

    /// <summary>
    /// Only the first tap starts the timer coroutine; later taps inside the window only raise the
    /// count.
    /// </summary>
    void CheckDoubleClick()
    {
        clicked++;
        if (clicked == 1) StartCoroutine("doubleClickEvent");
    }

    /// <summary>
    /// After clickdelay (0.5 seconds), two or more counted taps throw away the item on this pan.
    /// The count is cleared 0.05 seconds later, so a new window can start only after about 0.55
    /// seconds.
    /// </summary>
    IEnumerator doubleClickEvent()
    {
        yield return new WaitForSeconds(clickdelay);
        if (clicked > 1)
        {
            if (FoodID == Function.PanCake)
            {
                ThrowCake();
            }
            else if (FoodID == Function.PanCanolli)
            {
                ThrowCanolli();
            }
        }

        yield return new WaitForSeconds(0.05f);
        clicked = 0;
    }
}
