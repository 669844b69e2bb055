using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The cake shop (scene 5) and ice-cream (scene 19) kitchens as their scenes hold them: one pan, dish and glass a line.</summary>
public static class DessertScene
{
    /// <summary>A game object made inactive, its component set up, then activated (as a loaded scene wakes).</summary>
    public static T Make<T>(string name, Transform parent, System.Action<T> setup = null) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    public static T Child<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>A prefab asset (not in the scene) carrying the components.</summary>
    public static GameObject Prefab(params System.Type[] types)
    {
        var go = Resources.Load<GameObject>("Prefab/Test/" + System.Guid.NewGuid());
        foreach (var t in types) if (go.AddComponent(t) is MonoBehaviour b) SceneBuilder.Wire(b);
        return go;
    }

    /// <summary>The level panel (Canvas/Panel, tagged GameController) with the bar, the sounds and the clocks' sprites.</summary>
    public static GameManage Level(int level)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = 1;
        GameConstan.TimeBurnItem = 5;
        GameSetting.TIME_CUS = 100;
        GameSetting.CUS_NUM = 10;
        GameSetting.NUM_FOOD = 16;
        GameSetting.ListTimeCusRandom = new float[] { 0, 0 };
        PlayerPrefs.SetInt("CakeShopBlueBurry", 1);
        PlayerPrefs.SetInt("CreamSprinkes", 1);
        var sound = Child<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        Child<UIGamePlay>("UIGamePlay", null);
        var manage = SceneBuilder.Wire(Child<GameManage>("Panel", new GameObject("Canvas").transform));
        manage.tag = "GameController";
        manage._gameLose.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        SceneBuilder.Wire(Child<TopBar>("TopBar", null));
        Make<UIGamePlayHandle>("UIGamePlayHandle", null, h => { h.Combo = Prefab(typeof(ComboController)); h.prefabIAPScreen = Prefab(); SceneBuilder.Wire(h); });
        return manage;
    }

    /// <summary>A resting customer with its seat: the level sends it in on the next frame, and it orders on arrival.</summary>
    public static PlayerController Customer(GameManage manage)
    {
        var seat = SceneBuilder.Wire(Child<ListOrder>("Seat", manage.transform));
        seat.Coins.AddComponent<CoinsEffect>();
        seat.Coins.SetActive(false);
        var player = Child<PlayerController>("Customer", manage.transform, false);
        player._OrderBanner = new GameObject("Banner", typeof(Image));
        player._OrderBanner.transform.SetParent(player.transform, false);
        SceneBuilder.Wire(player._OrderBanner.AddComponent<CountTimeOrder>());
        player.idFood = new int[3];
        SceneBuilder.Wire(player);
        player.animationSpine.gameObject.AddComponent<MeshRenderer>();
        for (int i = 0; i < 3; i++) new GameObject("slot" + i).transform.SetParent(player.MenuOrder, false);
        manage.Customers = new[] { player.gameObject };
        manage.Seats = new[] { seat.transform };
        return player;
    }

    /// <summary>An order bubble prefab: three icons, each with the picture component T.</summary>
    static GameObject Bubble<T>() where T : Component
    {
        var bubble = Prefab(typeof(MenuOrder));
        var menu = bubble.GetComponent<MenuOrder>();
        menu.listFood = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            menu.listFood[i] = Child<Image>("food" + i, bubble.transform);
            SceneBuilder.Wire(menu.listFood[i].gameObject.AddComponent<T>());
        }
        return bubble;
    }

    static GameObject Clock<T>(Transform parent, SkeletonGraphic food, System.Action<T> option) where T : MonoBehaviour
    {
        var clock = Child<T>("Clock", parent, false);
        SceneBuilder.Set(clock, "imgFoodSpine", food);
        option(clock);
        SceneBuilder.Wire(clock);
        return clock.gameObject;
    }

    /// <summary>
    /// The cake kitchen: a round pan (vanilla), a cake dish, the canolli pan and dish, a cream glass and every
    /// button, all upgrades at level 1 and every topping and the canolli unlocked.
    /// </summary>
    public static GameManage Cake(int level = 20)
    {
        GameSetting.Dish_Bugger_Num = GameSetting.Dish_Hotdog_Num = GameSetting.Round_Pan_Num = GameSetting.Square_Pan_Num = 1;
        GameSetting.FoodID1 = 5;
        GameSetting.FoodID2 = 1;
        CakeShopData.VanillaUp = CakeShopData.CreamUp = CakeShopData.StrawBerryUp = CakeShopData.BlueBurryUp = CakeShopData.ChocolateFlakeUp = 1;
        CakeShopData.ChocolateIcingUp = CakeShopData.PinkUp = CakeShopData.WhiteUp = CakeShopData.CanolliUp = CakeShopData.CreamMachineUp = 1;
        var manage = Level(level);
        Child<ShowOrderCake>("ShowOrderCake", manage.transform);
        Child<IndexFood8>("IndexFood8", manage.transform);
        var kitchen = manage.transform;
        var food = Child<FoodManager8>("FoodManager8", kitchen, false);
        SceneBuilder.Wire(food);
        SceneBuilder.Set(food, "creamMachine", new[] { Child<Image>("m1", kitchen), Child<Image>("m2", kitchen), Child<Image>("m3", kitchen) });
        food.List_Food_Order = new GameObject[16];
        for (int i = 0; i < 16; i++) food.List_Food_Order[i] = Bubble<CakeImage>();
        var fly = new[] { Prefab(typeof(CakeImage), typeof(MoveOrder8), typeof(Canvas)), Prefab(typeof(MoveOrder8), typeof(Canvas)), Prefab(typeof(Image), typeof(MoveOrder8), typeof(Canvas)) };
        Child<Image>("canolli", fly[1].transform).transform.SetSiblingIndex(0);
        fly[1].GetComponent<MoveOrder8>().idFood = 13;
        fly[2].GetComponent<MoveOrder8>().idFood = 14;
        food.List_Food = fly;

        var pan = Make<DragButton8>("RoundPan0", kitchen, b => b.FoodID = DragButton8.Function.PanCake);
        food.cakeCookSpine = new[] { Child<SkeletonGraphic>("CakeCook", pan.transform, false) };
        manage.Round_Pan = new[] { pan.gameObject };
        manage.Clock_Round = new[] { Clock<TimeCooking8>(pan.transform, food.cakeCookSpine[0], c => c._foodOption = TimeCooking8.FoodOption.Cake) };
        var dish = Make<DragOrderFood8>("Dish0", kitchen, d => d._listFoodOrder = DragOrderFood8.ListFood.CakeOrder);
        food.cakeSpine = new[] { Child<SkeletonGraphic>("CakeSpine", dish.transform, false) };
        manage.ListDish_Bugger = new[] { dish.gameObject };

        var square = Make<DragButton8>("SquarePan0", kitchen, b => b.FoodID = DragButton8.Function.PanCanolli);
        food.canolliCookSpine = Child<SkeletonGraphic>("CanolliCook", square.transform, false);
        manage.Square_Pan = new[] { square.gameObject };
        manage.Clock_Square = new[] { Clock<TimeCooking8>(square.transform, food.canolliCookSpine, c => c._foodOption = TimeCooking8.FoodOption.Canolli) };
        var canolliDish = Make<DragOrderFood8>("CanolliDish0", kitchen, d => d._listFoodOrder = DragOrderFood8.ListFood.CanolliOrder);
        food.canolliSpine = new[] { Child<SkeletonGraphic>("CanolliSpine", canolliDish.transform, false) };
        manage.Hotdog = new[] { Child<Image>("canolli", canolliDish.transform) };

        var glass = Make<DragOrderFood8>("Cream0", kitchen, d => d._listFoodOrder = DragOrderFood8.ListFood.Cream);
        glass.CreamSpine = Child<SkeletonGraphic>("CreamSpine", glass.transform);
        new GameObject("Glass").transform.SetParent(glass.transform, false);
        manage.Soda = glass.gameObject;
        manage.ClockCoke = Clock<TimeCooking8>(glass.transform, null, c => c._foodOption = TimeCooking8.FoodOption.Coke);

        food.gameObject.SetActive(true);
        foreach (DragButton8.Function f in System.Enum.GetValues(typeof(DragButton8.Function)))
        {
            if (f != DragButton8.Function.PanCake && f != DragButton8.Function.PanCanolli)
                Make<DragButton8>(f.ToString(), kitchen, b => b.FoodID = f);
        }
        return manage;
    }

    /// <summary>
    /// The ice-cream kitchen: a waffle pan and dish, a cookie pan and dish, a float glass and every button, all
    /// upgrades at level 1, sauce, cherry and the whole cookie line unlocked.
    /// </summary>
    public static GameManage Cream(int level = 225)
    {
        GameSetting.Dish_Bugger_Num = GameSetting.Dish_Hotdog_Num = GameSetting.Round_Pan_Num = GameSetting.Square_Pan_Num = 1;
        GameSetting.FoodID1 = 2;
        GameSetting.FoodID2 = 3;
        CreamData.WaffleUp = CreamData.CreamWaffleUp = CreamData.CookieUp = CreamData.SauceUp = CreamData.CherryUp = 1;
        CreamData.BeerUp = CreamData.CreamCookieUp = CreamData.ChocolateUp = CreamData.SprinkesUp = CreamData.BeerMachineUp = 1;
        var manage = Level(level);
        Child<ShowOrderCream>("ShowOrderCream", manage.transform);
        Child<IndexFood9>("IndexFood9", manage.transform);
        var kitchen = manage.transform;
        var food = Child<FoodManager9>("FoodManager9", kitchen, false);
        SceneBuilder.Wire(food);
        SceneBuilder.Set(food, "ListBeerMachine", new[] { Child<Image>("m1", kitchen), Child<Image>("m2", kitchen), Child<Image>("m3", kitchen) });
        SceneBuilder.Set(food, "Lock_Cookie", new[] { new GameObject("lock1"), new GameObject("lock2"), new GameObject("lock3") });
        food.List_Food_Order = new GameObject[16];
        for (int i = 0; i < 16; i++) food.List_Food_Order[i] = Bubble<WaffleOrder>();
        food.List_Food = new[] { Prefab(typeof(Image), typeof(MoveOrder9), typeof(Canvas)), Prefab(typeof(CookieOrder), typeof(MoveOrder9), typeof(Canvas)), Prefab(typeof(WaffleOrder), typeof(MoveOrder9), typeof(Canvas)) };

        var pan = Make<DragButton9>("PanWaffle0", kitchen, b => b.FoodID = DragButton9.Function.PanWaffle);
        food.Pan_Waffle = new[] { Child<SkeletonGraphic>("WaffleCook", pan.transform) };
        manage.Round_Pan = new[] { pan.gameObject };
        manage.Clock_Round = new[] { Clock<TimeCooking9>(pan.transform, food.Pan_Waffle[0], c => c._foodOption = TimeCooking9.FoodOption.Waffle) };
        var dish = Make<DragOrderFood9>("Dish0", kitchen, d => d._listFoodOrder = DragOrderFood9.ListFood.WaffleOrder);
        food.Dish_Waffle = new[] { Child<SkeletonGraphic>("WaffleSpine", dish.transform, false) };
        manage.ListDish_Bugger = new[] { dish.gameObject };

        var square = Make<DragButton9>("PanCookie0", kitchen, b => b.FoodID = DragButton9.Function.PanCookie);
        food.Pan_Cookie = new[] { Child<SkeletonGraphic>("CookiePan", square.transform, false) };
        manage.Square_Pan = new[] { square.gameObject };
        manage.Clock_Square = new[] { Clock<TimeCooking9>(square.transform, food.Pan_Cookie[0], c => c._foodOption = TimeCooking9.FoodOption.Cookie) };
        var cookieDish = Make<DragOrderFood9>("CookieDish0", kitchen, d => d._listFoodOrder = DragOrderFood9.ListFood.CookieOrder);
        food.Dish_Cookie = new[] { Child<SkeletonGraphic>("CookieSpine", cookieDish.transform, false) };
        manage.ListDish_Hotdog = new[] { cookieDish.gameObject };

        var glass = Make<DragOrderFood9>("Beer0", kitchen, d => d._listFoodOrder = DragOrderFood9.ListFood.BeerOrder);
        glass.BeerSpine = Child<SkeletonGraphic>("BeerSpine", glass.transform);
        new GameObject("Glass").transform.SetParent(glass.transform, false);
        manage.Soda = glass.gameObject;
        manage.ClockCoke = Clock<TimeCooking9>(glass.transform, null, c => c._foodOption = TimeCooking9.FoodOption.Coke);

        food.gameObject.SetActive(true);
        foreach (DragButton9.Function f in System.Enum.GetValues(typeof(DragButton9.Function)))
        {
            if (f != DragButton9.Function.PanWaffle && f != DragButton9.Function.PanCookie)
                Make<DragButton9>(f.ToString(), kitchen, b => b.FoodID = f);
        }
        return manage;
    }

    public static void Tap(GameManage manage, string name) => UnityEngine.EventSystems.EventSystem.Press(manage.transform.Find(name).gameObject);
}
