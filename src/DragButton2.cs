using System;
using Mono.Data.Sqlite;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using MiniJSON;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SpriteGlow;
using Spine.Unity;

public class DragButton2 : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public bool MeatCompletel;
    public bool SucsageComplete;
    public bool HolesComplete;
    public bool burn;
    public int PanSucsageID;
    public int PanMeatID;

    public Dictionary<string, int> StateCoke;
    public enum Function
    {
        Vanilla,
        Chocolate,
        ChocolateIcing,
        Sugar,
        PanVanilla,
        PanChocolate,
        Jelly,
        Swirl,
        Coffe,
        CoffeMachine,
        Hole,
        HoleMachine,
    }
    public static float timeGlass;
    string path = string.Empty;
    private float clicked;
    private float clickdelay = 0.5f;
    public Function FoodID;
    protected int Price;

    protected GameManage _manage;

    public void ConnectDB()
    {
        //Attach to, create or retrieve .db file


        try
        {
            if (Application.platform != RuntimePlatform.Android)
                path = Application.dataPath + "/" + GameConstan.dataName;
            else
                path = Application.persistentDataPath + "/" + GameConstan.dataName;

            if (!File.Exists(path))
            {

#if UNITY_EDITOR
                string temppath = Application.dataPath + "/StreamingAssets/" + GameConstan.dataName;
                WWW www = new WWW("file://" + temppath);
#elif UNITY_ANDROID
                 WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" +  GameConstan.dataName);
#else
                WWW www = new WWW("file://" + Application.streamingAssetsPath + "/" + GameConstan.dataName);
#endif
                while (!www.isDone) { }

                File.WriteAllBytes(path, www.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7")); //Path to database.
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path); //Path to database.
            }
            _conn.Open(); //Open connection to the database.
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }

    }
    protected void LoadPrice(int id, int index)
    {
        ConnectDB();
        string _getStatus = "select * from UpgradeDonut where IdProduct='" + id + "' and Rank='" + index + "'";
        _cmd = new SqliteCommand(_getStatus, _conn);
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
        StateCoke = new Dictionary<string, int>();
        LoadTimeItem();
        if (!StateCoke.ContainsKey("Coke"))
        {
            StateCoke.Add("Coke", 0);
        }
        else
        {
            StateCoke.Add("Coke", 0);
        }
        CokeUpgrade();
        LoadPriceItem();
    }

    void LoadPriceItem()
    {
        switch (FoodID)
        {
            case Function.Vanilla:
                LoadPrice(3, DonutData.VanillaUp);
                DonutData.PriceVanilla = Price;
                break;
            case Function.Chocolate:
                LoadPrice(4, DonutData.ChocolateUp);
                DonutData.PriceChocolate = Price;
                break;
            case Function.Sugar:
                LoadPrice(5, DonutData.SugarUp);
                DonutData.PriceSugar = Price;
                break;
            case Function.ChocolateIcing:
                LoadPrice(6, DonutData.ChocolateIcingUp);
                DonutData.PriceChocolateIcing = Price;
                break;
            case Function.HoleMachine:
                LoadPrice(8, DonutData.HoleUp);
                DonutData.PriceHole = Price;
                break;
            case Function.Swirl:
                LoadPrice(9, DonutData.SwirlUp);
                DonutData.PriceSwirl = Price;
                break;
            case Function.Jelly:
                LoadPrice(10, DonutData.JellyUp);
                DonutData.PriceJelly = Price;
                break;
            case Function.Coffe:
                LoadPrice(12, DonutData.CoffeUp);
                DonutData.PriceCoffe = Price;
                break;

        }
    }

    void LoadTimeItem()
    {
        LoadPrice(1,DonutData.GetValues("PanDonut"));
        DonutData.TimeDonutPan = Price;
        LoadPrice(7, DonutData.HoleMachineUp);
        DonutData.TimeHole = Price;
        LoadPrice(11, DonutData.CoffeMachineUp);
        DonutData.TimeCoffe = Price;
        if (DonutData.CoffeMachineUp == 1)
        {
            timeGlass = 1 / (DonutData.TimeCoffe / 1.933f);
        }
        else if (DonutData.CoffeMachineUp == 2)
        {
            timeGlass = 1 / (DonutData.TimeCoffe / 2.333f);
        }
        else
        {
            timeGlass = 1 / (DonutData.TimeCoffe / 2.9f);
        }
    }


    // Use this for initialization
    void Start()
    {

    }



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
        if (GameSetting.isDecorate) return;
        switch (FoodID)
        {
            case Function.Hole:
                if (Manage.StateMachine["Machine"] == 0)
                {
                    ClickDonutHoles();
                }
                else if (Manage.StateMachine["Machine"] == 1)
                {
                    if (HolesComplete == true)
                    {
                        ClickDonutHoleDone();
                        Manage.ClockMachine.gameObject.SetActive(false);
                    }
                    else if (burn == true)
                    {
                        FoodManage2.instance.SpineHoles.gameObject.SetActive(false);
                        Manage.StateMachine["Machine"] = 0;
                        GameSetting.hasBurn = false;
                        burn = false;
                        GameSetting.hasBin = true;
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                        SupportTracking.item_trash++;
                    }
                }
                SoundManager.instance.Sound_TapFood();
                break;
            case Function.Coffe:
                break;
            case Function.Vanilla:
                for (int i = 0; i < GameSetting.Round_Pan_Num; i++)
                {
                    if (Manage.SetState_Round_Pan["Meat" + i] == 0)
                    {
                        Manage.SetState_Round_Pan["Meat" + i] = 1;
                        FoodManage2.instance.SpineVanillaCook[i].gameObject.SetActive(true);
                        FoodManage2.instance.SpineVanillaCook[i].startingAnimation = "vanilla" + DonutData.VanillaUp + "-cook";
                        FoodManage2.instance.SpineVanillaCook[i].startingLoop = true;
                        FoodManage2.instance.SpineVanillaCook[i].Initialize(true);
                        Manage.Clock_Round[i].SetActive(true);
                        Manage.Clock_Round[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeDonutPan;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Round[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeDonutPan / 2;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                if (TutorialRes3.isTutorial) { TutorialRes3.instance.SetStep(1); }
                break;
            case Function.Chocolate:
                for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
                {
                    if (Manage.SetState_Square_Pan["Sausage" + i] == 0)
                    {
                        Manage.SetState_Square_Pan["Sausage" + i] = 1;
                        FoodManage2.instance.SpineSocolaCook[i].gameObject.SetActive(true);
                        FoodManage2.instance.SpineSocolaCook[i].startingAnimation = "socola" + DonutData.ChocolateUp + "-cook";
                        FoodManage2.instance.SpineSocolaCook[i].startingLoop = true;
                        FoodManage2.instance.SpineSocolaCook[i].Initialize(true);
                        Manage.Clock_Square[i].SetActive(true);
                        Manage.Clock_Square[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeDonutPan;
                        if (GameConstan.fastCooking)
                        {
                            Manage.Clock_Square[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeDonutPan / 2;
                        }
                        SoundManager.instance.Sound_Meat();
                        break;
                    }
                }
                break;
            case Function.ChocolateIcing:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        SetStatusDonut(i, 7, 7, "s" + DonutData.ChocolateUp + "-c" + DonutData.ChocolateIcingUp);
                        break;
                    }
                }

                break;
            case Function.Swirl:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        SetStatusDonut(i, 8, 8, "s" + DonutData.ChocolateUp + "-c" + DonutData.ChocolateIcingUp + "-t" + DonutData.SwirlUp);
                        break;
                    }
                }
                break;
            case Function.Sugar:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        SetStatusDonut(i, 4, 4, "v" + DonutData.VanillaUp + "-s" + DonutData.SugarUp);
                        break;
                    }
                }

                break;
            case Function.Jelly:
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 4)
                    {
                        SetStatusDonut(i, 5, 5, "v" + DonutData.VanillaUp + "-s" + DonutData.SugarUp + "-j" + DonutData.JellyUp);
                        break;
                    }
                }
                break;
            case Function.PanVanilla:
                if (MeatCompletel)
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                        {
                            SetStatusDonut(i, 1, 1, "v" + DonutData.VanillaUp);
                            MeatCompletel = false;
                            Manage.Clock_Round[PanMeatID].SetActive(false);
                            Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
                            FoodManage2.instance.SpineVanillaCook[PanMeatID].gameObject.SetActive(false);
                            break;
                        }
                    }
                    if (TutorialRes3.isTutorial) { TutorialRes3.instance.SetStep(4); }
                }
                else if (burn == true)
                {
                    FoodManage2.instance.SpineVanillaCook[PanMeatID].gameObject.SetActive(false);
                    Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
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
            case Function.PanChocolate:
                if (SucsageComplete)
                {
                    for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                    {
                        if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 0)
                        {
                            SetStatusDonut(i, 6, 6, "s" + DonutData.ChocolateUp);
                            SucsageComplete = false;
                            Manage.Clock_Square[PanSucsageID].SetActive(false);
                            Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
                            FoodManage2.instance.SpineSocolaCook[PanSucsageID].gameObject.SetActive(false);
                            break;
                        }
                    }
                }
                else if (burn == true)
                {
                    FoodManage2.instance.SpineSocolaCook[PanSucsageID].gameObject.SetActive(false);
                    Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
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

            default:
                break;
        }
    }

    void ThrowChocolate()
    {
        FoodManage2.instance.SpineSocolaCook[PanSucsageID].gameObject.SetActive(false);
        Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    void ThrowVanilla()
    {
        FoodManage2.instance.SpineVanillaCook[PanMeatID].gameObject.SetActive(false);
        Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    void ThrowDonutHole()
    {
        FoodManage2.instance.SpineHoles.gameObject.SetActive(false);
        Manage.StateMachine["Machine"] = 0;
        GameSetting.hasBurn = false;
        burn = false;
        GameSetting.hasBin = true;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
    }

    void CokeUpgrade()
    {
        if (FoodID == Function.Coffe)
        {
            switch (DonutData.CoffeMachineUp)
            {
                case 1:
                    Manage.Soda.SetActive(true);
                    Manage.ClockCoke.SetActive(true);
                    Manage.ClockCoke.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe;
                    if (GameConstan.fastCooking)
                    {
                        Manage.ClockCoke.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe / 2;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 2; i++)
                    {
                        Manage.ClockCokeUp1[i].SetActive(true);
                        Manage.ClockCokeUp1[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp1[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe / 2;
                        }
                    }
                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        Manage.ClockCokeUp2[i].SetActive(true);
                        Manage.ClockCokeUp2[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe;
                        if (GameConstan.fastCooking)
                        {
                            Manage.ClockCokeUp2[i].GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe / 2;
                        }
                    }
                    break;
            }
        }
    }

    void ClickDonutHoles()
    {
        Manage.StateMachine["Machine"] = 1;
        FoodManage2.instance.SpineHoles.gameObject.SetActive(true);
        FoodManage2.instance.SpineHoles.startingAnimation = "cook";
        FoodManage2.instance.SpineHoles.startingLoop = true;
        FoodManage2.instance.SpineHoles.Initialize(true);
        Manage.ClockMachine.SetActive(true);
        Manage.ClockMachine.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeHole;
        if (GameConstan.fastCooking)
        {
            Manage.ClockMachine.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeHole / 2;
        }
    }
    void ClickDonutHoleDone()
    {
        //ID=11
        if (DonutData.HoleMachineUp == 1)
        {
            if (Manage.List_Fried["Fried0"] == 0)
            {
                Manage.List_Fried["Fried0"] = 1;
                Manage.Fried[0].SetActive(true);
                Manage.Fried[0].GetComponent<DragOderFood2>().idFood = 11;
            }
            Manage.StateMachine["Machine"] = 0;
        }
        else if (DonutData.HoleMachineUp == 2)
        {
            for (int i = 0; i < 2; i++)
            {
                if (Manage.List_Fried["Fried" + i] == 0)
                {
                    Manage.List_Fried["Fried" + i] = 1;
                    Manage.Fried[i].SetActive(true);
                    Manage.Fried[i].GetComponent<DragOderFood2>().idFood = 11;
                }
            }
            Manage.StateMachine["Machine"] = 0;
        }
        else if (DonutData.HoleMachineUp == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Manage.List_Fried["Fried" + i] == 0)
                {
                    Manage.List_Fried["Fried" + i] = 1;
                    Manage.Fried[i].SetActive(true);
                    Manage.Fried[i].GetComponent<DragOderFood2>().idFood = 11;
                }

            }
            Manage.StateMachine["Machine"] = 0;
        }
        HolesComplete = false;
        FoodManage2.instance.SpineHoles.gameObject.SetActive(false);


    }

    void SetStatusDonut(int index, int newStatus, int idFood, string nameSpine)
    {
        Manage.SetState_ListDish_Bugger["Bugger" + index] = newStatus;
        Manage.ListDish_Bugger[index].GetComponent<DragOderFood2>().idFood = idFood;
        FoodManage2.instance.SpineDishDonut[index].gameObject.SetActive(true);
        FoodManage2.instance.SpineDishDonut[index].startingAnimation = nameSpine;
        FoodManage2.instance.SpineDishDonut[index].startingLoop = false;
        FoodManage2.instance.SpineDishDonut[index].Initialize(true);
        SoundManager.instance.Sound_TapFood();
        GameManage.instance.CheckTaskDisk();
    }
    //instantiating prefab
    void SubCoinRecycleBin()
    {
        GameObject Clone = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        Clone.transform.parent = Manage.RecycleBin.transform;
        Clone.transform.localScale = Vector3.one;
        Clone.transform.localPosition = Vector3.zero;
        Clone.GetComponent<BonusController>().textCoin.text = "-" + 3;
        Clone.SetActive(true);
        if (GameSetting.LevelCoin())
        {
            TopBar.instance.updateProgressCoin();
        }
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;

        }

    }
    void CheckDoubleClick()
    {
        clicked++;
        if (clicked == 1) StartCoroutine("doubleClickEvent");
    }

    IEnumerator doubleClickEvent()
    {
        yield return new WaitForSeconds(clickdelay);
        if (clicked > 1)
        {
            if (FoodID == Function.PanChocolate)
            {
                ThrowChocolate();
            }
            else if (FoodID == Function.PanVanilla)
            {
                ThrowVanilla();
            }
            else
            {
                ThrowDonutHole();
            }
        }
        yield return new WaitForSeconds(0.05f);
        clicked = 0;
    }
}
