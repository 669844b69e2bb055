/*
 * Skins the donut kitchen to match the saved upgrade levels. It looks up sprites and Spine
 * skeleton data by string key in GameSetting's shared dictionaries, and most keys are a base name
 * plus a level number read from DonutData. Awake publishes the static instance and loads the cup
 * sprite and coffee skeleton. OnEnable turns on and re-skins the ingredient buttons, pans, hole
 * machine and coffee machine that the GameSetting food IDs unlock. Start sets the fixed background
 * art, may spawn the hole tutorial, then fills the vanilla and chocolate sprite arrays and the
 * cook, dish and hole animations. MoveOrder3 reads instance, ListVanilla, ListChocolate, donutHole
 * and coffe1 from here, so they need to be loaded before served items start.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class FoodManage2 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened FoodManage2 is the one other scripts read
    /// sprites from.
    /// </summary>
    public static FoodManage2 instance;

    public Sprite coffe1;
    public Sprite donutHole;

    public Sprite holeMachine0;

    /// <summary>
    /// Indexed by topping stage. MoveOrder3 maps food ids 6 to 10 onto slots 0 to 4.
    /// LoadChocolateFood writes only slots 0 to 2, and any other slot keeps whatever the inspector
    /// assigned.
    /// </summary>
    public Sprite[] ListChocolate;
    /// <summary>
    /// MoveOrder3 maps food ids 1 to 5 onto slots 0 to 4. LoadVanillaFood writes only slots 0, 3
    /// and 4, and slots 1 and 2 keep their inspector values.
    /// </summary>
    public Sprite[] ListVanilla;

    /// <summary>
    /// One image per coffee machine level. OnEnable shows only the one matching CoffeMachineUp, so
    /// this needs at least three entries.
    /// </summary>
    [SerializeField] Image[] ListCoffeMachine;
    public Image btnHoleMachine;
    public Image[] ListDonut;

    [SerializeField] Image btnVanilla;
    [SerializeField] Image btnChocolate;
    [SerializeField] Image btnChocolateIcing;
    [SerializeField] Image btnSugar;
    [SerializeField] Image btnJelly;
    [SerializeField] Image btnSwirl;
    [SerializeField] Image table;
    [SerializeField] Image trayDonut;
    [SerializeField] Image bg;
    [SerializeField] Image panVanilla;
    [SerializeField] Image panChocolate;


    public SkeletonDataAsset coffe;

    public SkeletonGraphic[] SpineVanillaCook;
    public SkeletonGraphic[] SpineSocolaCook;
    public SkeletonGraphic[] SpineDishDonut;
    public SkeletonGraphic SpineHoles;

    public Image top;
    public Image bot;

    public GameObject tutorialGamePlay;

    public GameObject[] List_Food_Order;
    public GameObject[] List_Food;

    private void Awake()
    {
        instance = this;
        // Key example: CoffeUp 2 gives "coffe2".
        coffe1 = LoadImage("coffe" + DonutData.CoffeUp);
        coffe = LoadDataAssetGame("Coffe");
    }

    private void OnEnable()
    {

        btnVanilla.sprite = LoadImage("vanilla-donut" + DonutData.VanillaUp);
        // The cases are cumulative, so each higher FoodID1 also unlocks every earlier topping. For
        // example, 3 shows chocolate icing, sugar and jelly. Zero or any value outside 1 to 4
        // activates none. Buttons are only ever switched on here, never off.
        switch (GameSetting.FoodID1)
        {
            case 1:
                LoadChocolateIcing();
                break;
            case 2:
                LoadChocolateIcing();
                LoadSugar();
                break;
            case 3:
                LoadChocolateIcing();
                LoadSugar();
                LoadJelly();
                break;
            case 4:
                LoadChocolateIcing();
                LoadSugar();
                LoadJelly();
                LoadSwirl();
                break;
            default:
                break;
        }

        // The chocolate button and chocolate pan are only activated, never hidden, here. The pan
        // art is keyed by the saved pan count, the same key Start uses for the vanilla pan.
        if (GameSetting.FoodID2 >= 1)
        {
            btnChocolate.transform.parent.gameObject.SetActive(true);
            btnChocolate.sprite = LoadImage("chocolate-donut" + DonutData.ChocolateUp);
            panChocolate.gameObject.SetActive(true);
            panChocolate.sprite = LoadImage("pan-donut" + DonutData.GetValues("PanDonut"));
        }

        // The hole machine unlocks only when FoodID3 is exactly 1. The hole sprite loaded here is
        // the one MoveOrder3 uses for food id 11.
        if (GameSetting.FoodID3 == 1)
        {
            holeMachine0 = LoadImage("machine0");
            btnHoleMachine.transform.parent.gameObject.SetActive(true);
            btnHoleMachine.sprite = holeMachine0;
            donutHole = LoadImage("donut-hole" + DonutData.HoleUp);
        }

        // Exactly one machine image stays visible. For CoffeMachineUp 2, index 1 is shown with
        // "coffe-machine2" and indexes 0 and 2 are hidden. A level outside 1 to 3 hides all three.
        for (int i = 0; i < 3; i++)
        {
            if (i == DonutData.CoffeMachineUp - 1)
            {
                ListCoffeMachine[i].gameObject.SetActive(true);
                ListCoffeMachine[i].sprite = LoadImage("coffe-machine" + DonutData.CoffeMachineUp);
            }
            else
            {
                ListCoffeMachine[i].gameObject.SetActive(false);
            }
        }
        trayDonut.sprite = LoadImage("tray-donut");
    }

    private void Start()
    {
        table.sprite = LoadImage("table-donut");
        bg.sprite = LoadImage("bg-donut");

        // Uses the stored pan count as the level suffix, so buying another pan also changes the
        // pan art.
        panVanilla.sprite = LoadImage("pan-donut" + DonutData.GetValues("PanDonut"));

        // The hole tutorial appears only outside decorate mode and only while TutorialController
        // still reports it as pending.
        if (!GameSetting.isDecorate)
        {
            if (TutorialController.HasTutorial("TutorialDonutHole"))
            {
                // The tutorial is attached by path under Canvas/Panel. Zeroing both offsets pins
                // its rect edges to its anchors.
                GameObject go = Instantiate(tutorialGamePlay, Vector3.one, Quaternion.identity);
                go.transform.parent = GameObject.Find("Canvas/Panel").transform;
                go.name = "TutorialRes3";
                go.transform.localScale = Vector3.one;
                go.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                go.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                go.SetActive(true);
            }
        }


        // Runs after OnEnable, because Unity calls Awake, then OnEnable, then Start, so the arrays
        // are filled after the buttons are skinned.
        LoadFoodItem();

        top.sprite = LoadImage("a1");
        bot.sprite = LoadImage("a2");
    }

    /// <summary>
    /// A missing key, or an exception thrown by the lookup, leaves the caller with a null sprite
    /// rather than an error.
    /// </summary>
    public Sprite LoadImage(string name)
    {
        Sprite _data = null;
        try
        {
            GameSetting.listDonut.TryGetValue(name, out _data);
        }
        catch (System.Exception) { }
        return _data;
    }

    void LoadSugar()
    {
        btnSugar.transform.parent.gameObject.SetActive(true);
        btnSugar.sprite = LoadImage("sugar" + DonutData.SugarUp);
    }

    void LoadChocolateIcing()
    {
        btnChocolateIcing.transform.parent.gameObject.SetActive(true);
        btnChocolateIcing.sprite = LoadImage("chocolate-icing" + DonutData.ChocolateIcingUp);
    }
    void LoadJelly()
    {
        btnJelly.transform.parent.gameObject.SetActive(true);
        btnJelly.sprite = LoadImage("jelly" + DonutData.JellyUp);
    }
    void LoadSwirl()
    {
        btnSwirl.transform.parent.gameObject.SetActive(true);
        btnSwirl.sprite = LoadImage("swirl" + DonutData.SwirlUp);
    }

    void LoadFoodItem()
    {
        LoadChocolateFood();
        LoadVanillaFood();

        // Only the first Round_Pan_Num cook slots get skeleton data, so both arrays must be at
        // least that long. Unlike SpineHoles, these graphics are not re-initialized here.
        for (int i = 0; i < GameSetting.Round_Pan_Num; i++)
        {
            SpineVanillaCook[i].skeletonDataAsset = LoadDataAssetGame("Donut_Cook");
            SpineSocolaCook[i].skeletonDataAsset = LoadDataAssetGame("Donut_Cook");
        }

        // Only as many dish animations as the saved dish count get data. The upgrade popup raises
        // that count up to 4.
        for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
        {
            SpineDishDonut[i].skeletonDataAsset = LoadDataAssetGame("Donuts");
        }

        SpineHoles.skeletonDataAsset = LoadDataAssetGame("Holes");
        // Initialize(true) rebuilds the hole graphic so the newly assigned asset takes effect at
        // once.
        SpineHoles.Initialize(true);
    }

    void LoadVanillaFood()
    {
        ListVanilla[0] = LoadImage("v" + DonutData.VanillaUp);
        // Each stage key extends the previous one. For example, VanillaUp 2, SugarUp 1 and JellyUp 1
        // give "v2", "v2-s1" and "v2-s1-j1".
        ListVanilla[3] = LoadImage("v" + DonutData.VanillaUp + "-s" + DonutData.SugarUp);
        ListVanilla[4] = LoadImage("v" + DonutData.VanillaUp + "-s" + DonutData.SugarUp + "-j" + DonutData.JellyUp);
    }

    void LoadChocolateFood()
    {
        int chocIcing;

        // Icing level 3 has its own art, while every other icing level reuses the level-1 art. For
        // example, ChocolateUp 2 with icing 2 gives "s2", "s2-c1" and "s2-c1-t".
        if (DonutData.ChocolateIcingUp == 3)
            chocIcing = 3;
        else
            chocIcing = 1;

        ListChocolate[0] = LoadImage("s" + DonutData.ChocolateUp);
        ListChocolate[1] = LoadImage("s" + DonutData.ChocolateUp + "-c" + chocIcing);
        ListChocolate[2] = LoadImage("s" + DonutData.ChocolateUp + "-c" + chocIcing + "-t");
    }

    /// <summary>
    /// Same lookup pattern as LoadImage, but against the Spine dictionary. A missing key or a
    /// thrown lookup returns null.
    /// </summary>
    public SkeletonDataAsset LoadDataAssetGame(string name)
    {
        SkeletonDataAsset _data = null;
        try
        {
            GameSetting.listSpineDonut.TryGetValue(name, out _data);
        }
        catch (System.Exception) { }
        return _data;
    }

    /// <summary>
    /// Replaces these arrays with empty ones, so the component no longer holds the sprites and
    /// graphics once it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        ListChocolate = new Sprite[] { };
        ListVanilla = new Sprite[] { };
        SpineVanillaCook = new SkeletonGraphic[] { };
        SpineSocolaCook = new SkeletonGraphic[] { };
    }
}
