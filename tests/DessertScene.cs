/*
 * Builds in code the objects that the cake and ice-cream kitchen scenes hold, so tests can drive
 * them by taps and simulated time. Cake and Cream first set the static game settings through
 * Level. They then hang the stations, food manager, order bubbles and buttons under the level
 * panel, and each component is wired with SceneBuilder.Wire after its fields are set. Each food
 * manager stays inactive until its arrays and looks are filled, and only then is it activated.
 * Customer adds one seat and one customer for the level to send in, and Tap presses a child of the
 * panel by name.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The cake shop (scene 5) and ice-cream (scene 19) kitchens as their scenes hold them: one pan, dish and glass a line.</summary>
public static class DessertScene
{
    /// <summary>An object whose component is set up before it wakes, as a loaded scene's are.</summary>
    public static T Make<T>(string name, Transform parent, System.Action<T> setup = null) where T : Component
    {
        // The object starts inactive, so the component's Awake and OnEnable wait until setup has
        // filled its fields; activating it afterwards runs them with those fields in place, as in
        // a loaded scene.
        var c = Child<T>(name, parent, false);
        setup?.Invoke(c);
        c.gameObject.SetActive(true);
        return c;
    }

    /// <summary>
    /// Creates a named object under parent with one added component. A null parent leaves it at the
    /// scene root. With active false, the component stays asleep until the caller activates the
    /// object.
    /// </summary>
    public static T Child<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        // Activity is set before AddComponent, so the component added to an inactive object does
        // not wake yet.
        go.SetActive(active);
        // With worldPositionStays false, the new object keeps its local position and scale under
        // the parent.
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>A prefab asset (not in the scene).</summary>
    public static GameObject Prefab(params System.Type[] types)
    {
        // A fresh GUID in the path means no two calls ask for the same asset, so added components
        // are not shared between prefabs.
        var go = Resources.Load<GameObject>("Prefab/Test/" + System.Guid.NewGuid());
        // Only MonoBehaviours are wired; a Canvas, for example, is added as it is.
        foreach (var t in types) if (go.AddComponent(t) is MonoBehaviour b) SceneBuilder.Wire(b);
        return go;
    }

    /// <summary>The level panel (Canvas/Panel), its bar, sounds, clocks' sprites and combo popup.</summary>
    static GameManage Level(int level)
    {
        // These statics are written before any level object exists, so the objects built below
        // find them set. SetData runs with the level number already in place.
        GameSetting.Num_Levels = level;
        LevelScreen.SetData();
        GameSetting.isFinish = 1;
        GameConstan.TimeBurnItem = 5;
        GameSetting.TIME_CUS = 100;
        GameSetting.CUS_NUM = 10;
        GameSetting.NUM_FOOD = 16;
        GameSetting.ListTimeCusRandom = new float[] { 0, 0 };
        PlayerPrefs.SetInt("CakeShopBlueBurry", 1);
        PlayerPrefs.SetInt("CreamSprinkes", 1);
        // A null parent puts the sound manager, UIGamePlay and TopBar at the scene root, outside
        // the Canvas.
        var sound = Child<SoundManager>("SoundManager", null);
        // Wire returns the sound manager itself, so its audio field gets an AudioSource on the
        // same object.
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        Child<UIGamePlay>("UIGamePlay", null);
        // The panel is named Panel under an object named Canvas, giving the Canvas/Panel path. Tap
        // and the tests find stations by name directly under this panel.
        var manage = SceneBuilder.Wire(Child<GameManage>("Panel", new GameObject("Canvas").transform));
        manage.tag = "GameController";
        // The lose screen starts hidden; the burn test expects a burnt dish to turn it on.
        manage._gameLose.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        SceneBuilder.Wire(Child<TopBar>("TopBar", null));
        // Make gives the handle its combo and IAP prefabs and wires it before it wakes.
        Make<UIGamePlayHandle>("UIGamePlayHandle", null, h => { h.Combo = Prefab(typeof(ComboController)); h.prefabIAPScreen = Prefab(); SceneBuilder.Wire(h); });
        return manage;
    }

    /// <summary>A resting customer and its seat: the level sends it in, and it orders on arrival.</summary>
    public static PlayerController Customer(GameManage manage)
    {
        // The seat hangs under the panel, and its Coins object gets a CoinsEffect.
        var seat = SceneBuilder.Wire(Child<ListOrder>("Seat", manage.transform));
        seat.Coins.AddComponent<CoinsEffect>();
        // The customer stays inactive; the level learns of it only through the Customers array set
        // below.
        var player = Child<PlayerController>("Customer", manage.transform, false);
        player._OrderBanner = new GameObject("Banner", typeof(Image));
        player._OrderBanner.transform.SetParent(player.transform, false);
        SceneBuilder.Wire(player._OrderBanner.AddComponent<CountTimeOrder>());
        // There are three order slots, matching the three children added under MenuOrder below and
        // the three-element idFood arrays the tests assert.
        player.idFood = new int[3];
        SceneBuilder.Wire(player);
        // This reaches through animationSpine, so Wire above must already have filled that field.
        player.animationSpine.gameObject.AddComponent<MeshRenderer>();
        for (int i = 0; i < 3; i++) new GameObject("slot" + i).transform.SetParent(player.MenuOrder, false);
        // Each call replaces the level's lists with this one customer and seat, so a second call
        // hands the level only the newest customer.
        manage.Customers = new[] { player.gameObject };
        manage.Seats = new[] { seat.transform };
        return player;
    }

    /// <summary>The order bubbles: three icons, each with the picture T.</summary>
    static GameObject[] Bubbles<T>() where T : Component
    {
        // There are sixteen bubbles, as many as the NUM_FOOD of 16 set in Level.
        var bubbles = new GameObject[16];
        for (int b = 0; b < 16; b++)
        {
            var menu = (bubbles[b] = Prefab(typeof(MenuOrder))).GetComponent<MenuOrder>();
            menu.listFood = new Image[3];
            // Each bubble has icons food0, food1 and food2, each an Image with the wired picture
            // component T.
            for (int i = 0; i < 3; i++) SceneBuilder.Wire((menu.listFood[i] = Child<Image>("food" + i, bubbles[b].transform)).gameObject.AddComponent<T>());
        }
        return bubbles;
    }

    /// <summary>Round pan, its dish, square pan, its dish, glass (named, with their settings), their looks, and the clocks.</summary>
    static SkeletonGraphic[] Stations<TButton, TOrder, TClock>(GameManage m, string[] names, object[] settings) where TButton : Component where TOrder : Component where TClock : MonoBehaviour
    {
        var looks = new SkeletonGraphic[5];
        var objects = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Indexes 0 and 2 (even and below 4) are the pans, buttons given a FoodID. Indexes 1,
            // 3 and 4 are the dishes and the glass, given a _listFoodOrder. For example, i = 4 is
            // even but not below 4, so it takes TOrder. The setup runs inside Make before i moves
            // on, so each lambda reads its own index.
            objects[i] = i % 2 == 0 && i < 4
                ? Make<TButton>(names[i], m.transform, c => SceneBuilder.Set(c, "FoodID", settings[i])).gameObject
                : Make<TOrder>(names[i], m.transform, c => SceneBuilder.Set(c, "_listFoodOrder", settings[i])).gameObject;
            // names[i + 5] names the look of station i; for example, names[5] is the round pan's
            // look. Each look starts inactive.
            looks[i] = Child<SkeletonGraphic>(names[i + 5], objects[i].transform, false);
        }
        // Puts an inactive, wired clock under station i. Pans get their own look as imgFoodSpine,
        // while the glass (i = 4) gets null.
        GameObject Clock(int i, object option)
        {
            var clock = Child<TClock>("Clock", objects[i].transform, false);
            SceneBuilder.Set(clock, "imgFoodSpine", i < 4 ? looks[i] : null);
            SceneBuilder.Set(clock, "_foodOption", option);
            return SceneBuilder.Wire(clock).gameObject;
        }
        // settings 0 to 4 belong to the stations, and settings 5, 6 and 7 are the clock options
        // for the round pan, the square pan and the glass.
        m.Round_Pan = new[] { objects[0] };
        m.Clock_Round = new[] { Clock(0, settings[5]) };
        m.ListDish_Bugger = new[] { objects[1] };
        m.Square_Pan = new[] { objects[2] };
        m.Clock_Square = new[] { Clock(2, settings[6]) };
        m.ListDish_Hotdog = new[] { objects[3] };
        // The square pan's dish gets an Image named canolli; the cake test reaches the dish's
        // DragOrderFood8 through this image's parent.
        m.Hotdog = new[] { Child<Image>("canolli", objects[3].transform) };
        new GameObject("Glass").transform.SetParent(objects[4].transform, false);
        // Only the glass's look is turned on here; the other looks stay inactive.
        looks[4].gameObject.SetActive(true);
        m.Soda = objects[4];
        m.ClockCoke = Clock(4, settings[7]);
        return looks;
    }

    /// <summary>A button for every function but the pans'.</summary>
    static void Buttons<T, TFunction>(GameManage m, params TFunction[] pans) where T : Component
    {
        // Every enum value not listed in pans gets a button named after it, so a tap such as
        // Tap(m, "Vanilla") finds that button by name.
        foreach (TFunction f in System.Enum.GetValues(typeof(TFunction)))
            if (System.Array.IndexOf(pans, f) < 0) Make<T>(f.ToString(), m.transform, b => SceneBuilder.Set(b, "FoodID", f));
    }

    /// <summary>The cake kitchen, all upgrades but the cream machine at level 1, every topping and the canolli unlocked.</summary>
    public static GameManage Cake(int level = 20, int creamMachine = 1)
    {
        GameSetting.FoodID1 = 5;
        GameSetting.FoodID2 = 1;
        // The machine level is saved before Level builds anything. A value of 2 also makes the
        // second glass below.
        PlayerPrefs.SetInt("CakeShopCreamMachineUp", creamMachine);
        var m = Level(level);
        Child<ShowOrderCake>("ShowOrderCake", m.transform);
        Child<IndexFood8>("IndexFood8", m.transform);
        // The manager stays inactive until its machines, foods, looks and glasses are set, and is
        // activated just before the buttons are made.
        var food = SceneBuilder.Wire(Child<FoodManager8>("FoodManager8", m.transform, false));
        SceneBuilder.Set(food, "creamMachine", new[] { Child<Image>("m1", m.transform), Child<Image>("m2", m.transform), Child<Image>("m3", m.transform) });
        food.List_Food_Order = Bubbles<CakeImage>();
        // Three served foods are built. Index 1 gets idFood 13 and index 2 gets idFood 14 below.
        food.List_Food = new[] { Prefab(typeof(CakeImage), typeof(MoveOrder8), typeof(Canvas)), Prefab(typeof(MoveOrder8), typeof(Canvas)), Prefab(typeof(Image), typeof(MoveOrder8), typeof(Canvas)) };
        // SetSiblingIndex(0) puts the canolli image first among the prefab's children.
        Child<Image>("canolli", food.List_Food[1].transform).transform.SetSiblingIndex(0);
        food.List_Food[1].GetComponent<MoveOrder8>().idFood = 13;
        food.List_Food[2].GetComponent<MoveOrder8>().idFood = 14;
        // The first five names are stations and the last five their looks. The first five settings
        // go to the stations and the last three to the clocks.
        var looks = Stations<DragButton8, DragOrderFood8, TimeCooking8>(m,
            new[] { "RoundPan0", "Dish0", "SquarePan0", "CanolliDish0", "Cream0", "CakeCook", "CakeSpine", "CanolliCook", "CanolliSpine", "CreamSpine" },
            new object[] { DragButton8.Function.PanCake, DragOrderFood8.ListFood.CakeOrder, DragButton8.Function.PanCanolli, DragOrderFood8.ListFood.CanolliOrder, DragOrderFood8.ListFood.Cream,
                TimeCooking8.FoodOption.Cake, TimeCooking8.FoodOption.Canolli, TimeCooking8.FoodOption.Coke });
        // looks follow station order: 0 round pan, 1 dish, 2 square pan, 3 canolli dish, 4 cream
        // glass.
        food.cakeCookSpine = new[] { looks[0] };
        food.cakeSpine = new[] { looks[1] };
        food.canolliCookSpine = looks[2];
        food.canolliSpine = new[] { looks[3] };
        m.Soda.GetComponent<DragOrderFood8>().CreamSpine = looks[4];
        // A second glass, Cream1, is built like the first. Its clock is paired with ClockCoke in
        // ClockCokeUp1, and the first cake test reads both glasses.
        if (creamMachine == 2)
        {
            // _listFoodOrder is set in setup so the glass sees it when it wakes.
            var glass = Make<DragOrderFood8>("Cream1", m.transform, d => d._listFoodOrder = DragOrderFood8.ListFood.Cream);
            glass.CreamSpine = Child<SkeletonGraphic>("CreamSpine", glass.transform);
            new GameObject("Glass").transform.SetParent(glass.transform, false);
            var clock = Child<TimeCooking8>("Clock", glass.transform, false);
            clock._foodOption = TimeCooking8.FoodOption.Coke;
            m.ClockCokeUp1 = new[] { m.ClockCoke, SceneBuilder.Wire(clock).gameObject };
        }
        food.gameObject.SetActive(true);
        // The pans already exist as stations, so their two functions get no extra button.
        Buttons<DragButton8, DragButton8.Function>(m, DragButton8.Function.PanCake, DragButton8.Function.PanCanolli);
        return m;
    }

    /// <summary>The ice-cream kitchen, all upgrades at level 1, sauce, cherry and the whole cookie line unlocked.</summary>
    public static GameManage Cream(int level = 225)
    {
        GameSetting.FoodID1 = 2;
        GameSetting.FoodID2 = 3;
        var m = Level(level);
        Child<ShowOrderCream>("ShowOrderCream", m.transform);
        Child<IndexFood9>("IndexFood9", m.transform);
        // As in the cake kitchen, the manager is held inactive until the machines, cookie locks,
        // foods and looks are in place.
        var food = SceneBuilder.Wire(Child<FoodManager9>("FoodManager9", m.transform, false));
        SceneBuilder.Set(food, "ListBeerMachine", new[] { Child<Image>("m1", m.transform), Child<Image>("m2", m.transform), Child<Image>("m3", m.transform) });
        SceneBuilder.Set(food, "Lock_Cookie", new[] { new GameObject("lock1"), new GameObject("lock2"), new GameObject("lock3") });
        food.List_Food_Order = Bubbles<WaffleOrder>();
        // Three served foods: a plain image, a cookie and a waffle, each with MoveOrder9 and a
        // Canvas.
        food.List_Food = new[] { Prefab(typeof(Image), typeof(MoveOrder9), typeof(Canvas)), Prefab(typeof(CookieOrder), typeof(MoveOrder9), typeof(Canvas)), Prefab(typeof(WaffleOrder), typeof(MoveOrder9), typeof(Canvas)) };
        var looks = Stations<DragButton9, DragOrderFood9, TimeCooking9>(m,
            new[] { "PanWaffle0", "Dish0", "PanCookie0", "CookieDish0", "Beer0", "WaffleCook", "WaffleSpine", "CookiePan", "CookieSpine", "BeerSpine" },
            new object[] { DragButton9.Function.PanWaffle, DragOrderFood9.ListFood.WaffleOrder, DragButton9.Function.PanCookie, DragOrderFood9.ListFood.CookieOrder, DragOrderFood9.ListFood.BeerOrder,
                TimeCooking9.FoodOption.Waffle, TimeCooking9.FoodOption.Cookie, TimeCooking9.FoodOption.Coke });
        // Same station order as the cake kitchen: waffle pan, waffle dish, cookie pan, cookie
        // dish, then the glass's BeerSpine.
        food.Pan_Waffle = new[] { looks[0] };
        food.Dish_Waffle = new[] { looks[1] };
        food.Pan_Cookie = new[] { looks[2] };
        food.Dish_Cookie = new[] { looks[3] };
        m.Soda.GetComponent<DragOrderFood9>().BeerSpine = looks[4];
        food.gameObject.SetActive(true);
        Buttons<DragButton9, DragButton9.Function>(m, DragButton9.Function.PanWaffle, DragButton9.Function.PanCookie);
        return m;
    }

    /// <summary>
    /// Transform.Find with a plain name searches only direct children of the panel. A name that is
    /// not found gives null, so the press fails at .gameObject.
    /// </summary>
    public static void Tap(GameManage manage, string name) => UnityEngine.EventSystems.EventSystem.Press(manage.transform.Find(name).gameObject);
}
