/*
 * Sets up the pizza stage's ingredient stations and the sprites other scripts share, and plays the
 * bin animation. Awake publishes the component through the static instance. OnEnable then unlocks
 * ovens, shows the topping stations that GameSetting.FoodID1 allows, and adds the chicken station
 * when GameSetting.FoodID2 is 1. Last, it fills the shared sprite fields through LoadFoodItem.
 * PizzaCook, PizzaOrder and MoveOrder6 read those fields from FoodManager6.instance in their own
 * Start or OnEnable, so they rely on this component being enabled first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Spine.Unity;

public class FoodManager6 : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the pizza and order scripts use it to reach the shared sprites.
    /// </summary>
    public static FoodManager6 instance;
    public GameObject ChickenMachine;
    public GameObject Chicken;
    public GameObject Sauce;
    public GameObject Peppers;
    public GameObject Pepperoni;
    public GameObject Mozarella;
    public GameObject Mushrooms;
    public GameObject[] List_Dish_Chicken;
    /// <summary>
    /// Cover objects, one per oven; OnEnable hides entries 1 to GameSetting.Square_Pan_Num - 1 and
    /// leaves entry 0 as it is.
    /// </summary>
    public GameObject[] LockOven;

    [SerializeField]
    private GameObject ChickenTray;

    [SerializeField]
    private GameObject[] LockItemPizza;
    [SerializeField]
    private GameObject[] LockDishChicken;

    /// <summary>
    /// Name of the last bin clip started, kept so the same clip is not restarted; at first it
    /// matches neither clip name.
    /// </summary>
    private string currentAnim = string.Empty;
    private const string Bin_Open = "open";
    private const string Bin_Close = "close";
    public SkeletonAnimation animationSpine;

    public Image btnMachine;

    public GameObject tutorialGamePlay;

    public GameObject[] List_Food_Order;
    public GameObject[] List_Food;
    
    public SpriteAtlas atlas;

    public Sprite _sauce, _sauceDone, _pepperoni, _mozarella, _mushroom, _peppers, _pizzaBun, _pizzaDone, _pizzaBurn;

    public Sprite _soda, _soda0, _machineCook, _machine0, _orderChicken, _chicken;

    void Awake() {
        instance = this;
    }

    void OnEnable() {
        for (int i = 1; i < GameSetting.Square_Pan_Num; i++) {
            LockOven[i].SetActive(false);
        }

        // Each level adds one topping to the previous level's set: 1 sauce, 2 adds mozarella, 3
        // peppers, 4 mushrooms, 5 pepperoni; any other value shows no topping station.
        switch (GameSetting.FoodID1) {
            case 1:
                LoadSauce();
                break;
            case 2:
                LoadSauce();
                LoadMozarella();
                break;
            case 3:
                LoadSauce();
                LoadMozarella();
                LoadPeppers();
                break;
            case 4:
                LoadSauce();
                LoadMozarella();
                LoadPeppers();
                LoadMushrooms();
                break;
            case 5:
                LoadSauce();
                LoadMozarella();
                LoadPeppers();
                LoadMushrooms();
                LoadPepperoni();
                break;
            default:
                break;
        }

        if (GameSetting.FoodID2 == 1) {
            LoadChicken();
            ChickenMachine.SetActive(true);
            SetOpenDishChicken();
        }
        // Runs last, so the shared sprites exist once OnEnable returns.
        LoadFoodItem();
    }

    void SetOpenDishChicken()
    {
        // Shows the first GameSetting.ChickenMachineUp dishes; ActiveDoubleCoin walks the same
        // range.
        for (int i = 0; i < GameSetting.ChickenMachineUp; i++)
        {
            List_Dish_Chicken[i].SetActive(true);
        }
    }

    void LoadSauce()
    {
        // The atlas key is GameSetting.SauceUp's value followed by "sauce", so a SauceUp of 2
        // looks up "2sauce"; the other Load methods below build their keys the same way.
        Sauce.GetComponent<Image>().sprite = LoadImage(GameSetting.SauceUp + "sauce");
        Sauce.SetActive(true);
    }

    void LoadMozarella()
    {
        Mozarella.GetComponent<Image>().sprite = LoadImage(GameSetting.MozarellaUp + "Mozarella");
        Mozarella.SetActive(true);
    }

    void LoadPeppers()
    {
        Peppers.GetComponent<Image>().sprite = LoadImage(GameSetting.PeppersUp + "Peppers");
        Peppers.SetActive(true);
    }

    void LoadMushrooms()
    {
        Mushrooms.GetComponent<Image>().sprite = LoadImage(GameSetting.MushroomsUp + "Mushrooms");
        Mushrooms.SetActive(true);
    }

    void LoadPepperoni()
    {
        Pepperoni.GetComponent<Image>().sprite = LoadImage(GameSetting.PepperoniUp + "Pepperoni");
        Pepperoni.SetActive(true);
    }

    void LoadChicken()
    {
        Chicken.GetComponent<Image>().sprite = LoadImage(GameSetting.ChickenUp + "ChickenTray");
        Chicken.SetActive(true);
    }

    void Start() {
        if (!GameSetting.isDecorate && TutorialRes6.HasTutorial("TutorialPepperoni")) {
            GameObject temp = Instantiate(tutorialGamePlay, Vector3.one, Quaternion.identity);
            // Zero offsets stretch the copy to fill the panel it is parented under.
            temp.transform.parent = GameObject.Find("Canvas/Panel").transform;
            temp.transform.localScale = Vector3.one;
            temp.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
            temp.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
            temp.SetActive(true);
        }
    }

    void LoadFoodItem() {
        _sauce = LoadImage("sauce-pizza");
        _sauceDone = LoadImage("sauce-pizza-done");
        _pepperoni = LoadImage("1pepperoni-pizza");
        _mozarella = LoadImage("mozarella-done");
        _mushroom = LoadImage("1mushroom-pizza");
        _peppers = LoadImage("1peppers-pizza");
        _pizzaBun = LoadImage("bun-pizza");
        _pizzaDone = LoadImage("bun-pizza-done");
        _pizzaBurn = LoadImage("bun-pizza-burn");

        _soda = LoadImage(GameSetting.SodaPizzaUp + "soda");
        _soda0 = LoadImage(GameSetting.SodaPizzaUp + "glass0");
        _machineCook = LoadImage("machine1");
        _machine0 = LoadImage("machine0");
        _orderChicken = LoadImage(GameSetting.ChickenUp + "orderChicken");
        _chicken = LoadImage(GameSetting.ChickenUp + "chicken");
    }

    public void ActiveDoubleCoin() {
        for (int i = 0; i < GameSetting.ChickenMachineUp; i++) {
            List_Dish_Chicken[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void SetAnimationBin() {
        // Ignored while the open clip is current, so repeated calls before the close neither
        // restart it nor schedule a second close.
        if (Bin_Open == currentAnim) return;
        animationSpine.state.SetAnimation(0, Bin_Open, false);
        currentAnim = Bin_Open;
        // Invoke runs on scaled time, so the close waits while Time.timeScale is 0.
        Invoke("SetCloseBin", 1f);
    }

    public void SetCloseBin() {
        if (Bin_Close == currentAnim) return;
        animationSpine.state.SetAnimation(0, Bin_Close, false);
        currentAnim = Bin_Close;
    }

    public Sprite LoadImage(string name) {
        Sprite sprte = null;
        // Any exception from the atlas lookup is swallowed and the result stays null, so callers
        // get null both for a missing name and for a failed lookup.
        try {
            sprte = atlas.GetSprite(name);
        }
        catch (Exception) {
        }
        if (sprte != null) {
            sprte.name = name;
        }
        return sprte;
    }
}
