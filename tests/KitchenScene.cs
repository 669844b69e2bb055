using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>The Mexican (7) and donut (9) kitchens as their scenes hold them: manager, top bar, customer, pans, plates, clocks.</summary>
public static class KitchenScene
{
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        go.SetActive(active);
        return c;
    }

    /// <summary>The level's manager (tagged GameController under Canvas/Panel), sound, top bar, clock sprites and one resting customer.</summary>
    public static GameManage Level(int level, int isFinish, int dishes, int squarePans)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = isFinish;
        GameSetting.TIME_CUS = 100;
        GameSetting.PercentTimeBar = 100;
        GameSetting.CUS_NUM = 1;
        GameSetting.STAR1 = 1000;
        GameSetting.Round_Pan_Num = 1;
        GameSetting.Square_Pan_Num = squarePans;
        GameSetting.Dish_Bugger_Num = 1;
        GameSetting.Dish_Hotdog_Num = dishes;
        GameConstan.TimeBurnItem = 8;
        var sound = Add<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay", null));
        var canvas = new GameObject("Canvas").transform;
        var manage = SceneBuilder.Wire(Add<GameManage>("Panel", canvas));
        manage.gameObject.tag = "GameController";
        manage._gameLose.SetActive(false);
        manage._gameWin.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        SceneBuilder.Wire(Add<TopBar>("TopBar", canvas));
        var seat = Add<ListOrder>("Seat", manage.transform);
        seat.Coins = Add<CoinsEffect>("Coins", seat.transform, false).gameObject;
        var p = Add<PlayerController>("Customer", manage.transform, false);
        p.idFood = new int[3];
        SceneBuilder.Wire(p);
        p.animationSpine.gameObject.AddComponent<MeshRenderer>();
        p._OrderBanner.AddComponent<Image>();
        SceneBuilder.Wire(p._OrderBanner.AddComponent<CountTimeOrder>());
        for (int i = 0; i < 3; i++) new GameObject("slot" + i).transform.SetParent(p.MenuOrder, false);
        manage.Customers = new[] { p.gameObject };
        manage.Seats = new[] { seat.transform };
        return manage;
    }

    public static PlayerController Customer => Object.FindObjectOfType<PlayerController>();

    /// <summary>Blank prefabs (inactive) carrying the flying dish component.</summary>
    public static GameObject[] Prefabs<T>(int count) where T : Component
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = new GameObject("prefab" + i, typeof(Image));
            SceneBuilder.Wire(list[i].AddComponent<T>());
            list[i].SetActive(false);
        }
        return list;
    }

    /// <summary>A button of the kitchen with a child picture (SkeletonGraphic) named spine.</summary>
    public static SkeletonGraphic Spine(Component owner, string name)
    {
        return Add<SkeletonGraphic>(name, owner.transform, false);
    }

    /// <summary>A clock (inactive) under parent: its images and sound wired.</summary>
    public static T Clock<T>(Transform parent) where T : Component
    {
        var clock = Add<T>("Clock", parent, false);
        return SceneBuilder.Wire(clock);
    }
}

/// <summary>The Mexican kitchen: burrito pan and plate, taco pans and plates, the guacamole machine and its side slots.</summary>
public class MexicanKitchen
{
    public GameManage Manage;
    public FoodManage1 Food;
    public DragButton1 PanBurrito;
    public DragButton1[] PanTaco;
    public DragOderFood1 PlateBurrito;
    public DragOderFood1[] PlateTaco;

    public MexicanKitchen(GameManage manage, int tacos)
    {
        Manage = manage;
        var t = manage.transform;
        Food = KitchenScene.Add<FoodManage1>("FoodManage1", t);
        Food.List_Food = KitchenScene.Prefabs<MoveOrder2>(4);
        Food.List_Food_Order = KitchenScene.Prefabs<MenuOrder>(19);
        Food.Trash = KitchenScene.Add<Spine.Unity.SkeletonGraphic>("Trash", t);
        KitchenScene.Add<ShowOrderMexican>("ShowOrderMexican", t);
        KitchenScene.Add<IndexFood2>("IndexFood2", t);
        foreach (DragButton1.Function f in new[] { DragButton1.Function.Burrito, DragButton1.Function.Rice, DragButton1.Function.MeatBurrito,
            DragButton1.Function.Taco, DragButton1.Function.MeatTaco, DragButton1.Function.Salad, DragButton1.Function.Tomato, DragButton1.Function.Cheese })
        {
            Button(f, t);
        }
        PanBurrito = Button(DragButton1.Function.PanBurrito, t);
        Food.ListMeatBurrito = new[] { KitchenScene.Spine(PanBurrito, "MeatBurSpine") };
        manage.Clock_Round = new[] { Clock(PanBurrito.transform, TimeCooking1.FoodOption.Burrito, Food.ListMeatBurrito[0]) };
        manage.Round_Pan = new[] { PanBurrito.gameObject };
        PlateBurrito = Plate(DragOderFood1.ListFood.BurritoOrder, "BurritoSpine", t);
        Food.ListDishBurrito = new[] { PlateBurrito.transform.Find("BurritoSpine").GetComponent<Spine.Unity.SkeletonGraphic>() };
        manage.ListDish_Bugger = new[] { PlateBurrito.gameObject };
        manage.Bugger = new[] { PlateBurrito.gameObject.AddComponent<Image>() };
        PanTaco = new DragButton1[tacos];
        PlateTaco = new DragOderFood1[tacos];
        Food.ListMeatTaco = new Spine.Unity.SkeletonGraphic[tacos];
        Food.ListDishTaco = new Spine.Unity.SkeletonGraphic[tacos];
        manage.Clock_Square = new GameObject[tacos];
        manage.ListDish_Hotdog = new GameObject[tacos];
        for (int i = 0; i < tacos; i++)
        {
            PanTaco[i] = Button(DragButton1.Function.PanTaco, t);
            PanTaco[i].PanSucsageID = i;
            Food.ListMeatTaco[i] = KitchenScene.Spine(PanTaco[i], "TacoMeat");
            manage.Clock_Square[i] = Clock(PanTaco[i].transform, TimeCooking1.FoodOption.Taco, Food.ListMeatTaco[i]);
            PlateTaco[i] = Plate(DragOderFood1.ListFood.TacoOrder, "TacoSpine", t);
            PlateTaco[i].PanSucsageID = i;
            Food.ListDishTaco[i] = PlateTaco[i].transform.Find("TacoSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
            manage.ListDish_Hotdog[i] = PlateTaco[i].gameObject;
        }
        var machine = Button(DragButton1.Function.MachineGuacamol, t);
        var smoke = new GameObject("cookingSmoke");
        smoke.SetActive(false);
        smoke.transform.SetParent(KitchenScene.Add<Image>("Machine", machine.transform).transform, false);
        manage.ClockMachine = Clock(machine.transform, TimeCooking1.FoodOption.MachineGuacamol, null);
        manage.Fried = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var slot = KitchenScene.Add<DragOderFood1>("Fried" + i, t, false);
            slot._listFoodOrder = DragOderFood1.ListFood.Guacamol;
            slot.gameObject.AddComponent<Image>();
            slot.gameObject.AddComponent<Fried>().index = i;
            manage.Fried[i] = slot.gameObject;
        }
    }

    public DragButton1 this[DragButton1.Function f] => System.Array.Find(Object.FindObjectsOfType<DragButton1>(), b => b.FoodID == f);

    static DragButton1 Button(DragButton1.Function f, Transform t)
    {
        var go = new GameObject(f.ToString());
        go.SetActive(false);
        go.transform.SetParent(t, false);
        go.AddComponent<DragButton1>().FoodID = f;
        go.SetActive(true);
        return go.GetComponent<DragButton1>();
    }

    static DragOderFood1 Plate(DragOderFood1.ListFood kind, string spine, Transform t)
    {
        var plate = KitchenScene.Add<DragOderFood1>(kind.ToString(), t);
        plate._listFoodOrder = kind;
        KitchenScene.Add<Spine.Unity.SkeletonGraphic>(spine, plate.transform, false);
        return plate;
    }

    static GameObject Clock(Transform pan, TimeCooking1.FoodOption option, Spine.Unity.SkeletonGraphic food)
    {
        var clock = KitchenScene.Clock<TimeCooking1>(pan);
        clock._foodOption = option;
        clock.imgFoodSpine = food;
        return clock.gameObject;
    }
}

/// <summary>The donut kitchen: a vanilla and a chocolate pan, one plate, the hole machine with its side slots, a coffee glass.</summary>
public class DonutKitchen
{
    public GameManage Manage;
    public FoodManage2 Food;
    public DragButton2 PanVanilla, PanChocolate, Hole;
    public DragOderFood2 Plate, Coffee;

    public DonutKitchen(GameManage manage, GameObject tutorial = null)
    {
        Manage = manage;
        var t = manage.transform;
        Food = KitchenScene.Add<FoodManage2>("FoodManage2", t, false);
        Food.tutorialGamePlay = tutorial;
        SceneBuilder.Wire(Food);
        SceneBuilder.Set(Food, "ListCoffeMachine", new[] { KitchenScene.Add<Image>("m1", t), KitchenScene.Add<Image>("m2", t), KitchenScene.Add<Image>("m3", t) });
        Food.ListVanilla = new Sprite[5];
        Food.ListChocolate = new Sprite[5];
        Food.List_Food = KitchenScene.Prefabs<MoveOrder3>(3);
        Food.List_Food_Order = KitchenScene.Prefabs<MenuOrder>(19);
        KitchenScene.Add<ShowOrderDonut>("ShowOrderDonut", t);
        KitchenScene.Add<IndexFood3>("IndexFood3", t);
        foreach (var f in new[] { DragButton2.Function.Vanilla, DragButton2.Function.Chocolate, DragButton2.Function.Sugar, DragButton2.Function.Jelly,
            DragButton2.Function.ChocolateIcing, DragButton2.Function.Swirl })
        {
            Button(f, t);
        }
        PanVanilla = Button(DragButton2.Function.PanVanilla, t);
        Food.SpineVanillaCook = new[] { KitchenScene.Spine(PanVanilla, "VanillaSpine") };
        manage.Clock_Round = new[] { Clock(PanVanilla.transform, TimeCooking2.FoodOption.Vanilla, Food.SpineVanillaCook[0]) };
        manage.Round_Pan = new[] { PanVanilla.gameObject };
        PanChocolate = Button(DragButton2.Function.PanChocolate, t);
        Food.SpineSocolaCook = new[] { KitchenScene.Spine(PanChocolate, "SocolaSpine") };
        manage.Clock_Square = new[] { Clock(PanChocolate.transform, TimeCooking2.FoodOption.Chocolate, Food.SpineSocolaCook[0]) };
        Plate = KitchenScene.Add<DragOderFood2>("Plate", t);
        Food.SpineDishDonut = new[] { KitchenScene.Spine(Plate, "DonutSpine") };
        manage.ListDish_Bugger = new[] { Plate.gameObject };
        Hole = Button(DragButton2.Function.Hole, t);
        manage.ClockMachine = Clock(Hole.transform, TimeCooking2.FoodOption.Hole, Food.SpineHoles);
        manage.Fried = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var slot = KitchenScene.Add<DragOderFood2>("Fried" + i, t, false);
            slot._listFoodOrder = DragOderFood2.ListFood.DonutHoles;
            slot.gameObject.AddComponent<Image>();
            slot.gameObject.AddComponent<Fried>().index = i;
            manage.Fried[i] = slot.gameObject;
        }
        Coffee = KitchenScene.Add<DragOderFood2>("Coffee", t);
        Coffee._listFoodOrder = DragOderFood2.ListFood.Coffe;
        Coffee.coffeSpine = KitchenScene.Spine(Coffee, "Glass");
        manage.ClockCoke = Clock(Coffee.transform, TimeCooking2.FoodOption.Coke, null);
        manage.Soda.SetActive(false);
        Food.gameObject.SetActive(true);
        Button(DragButton2.Function.Coffe, t);
    }

    public DragButton2 this[DragButton2.Function f] => System.Array.Find(Object.FindObjectsOfType<DragButton2>(), b => b.FoodID == f);

    static DragButton2 Button(DragButton2.Function f, Transform t)
    {
        var go = new GameObject(f.ToString());
        go.SetActive(false);
        go.transform.SetParent(t, false);
        go.AddComponent<DragButton2>().FoodID = f;
        go.SetActive(true);
        return go.GetComponent<DragButton2>();
    }

    static GameObject Clock(Transform pan, TimeCooking2.FoodOption option, Spine.Unity.SkeletonGraphic food)
    {
        var clock = KitchenScene.Clock<TimeCooking2>(pan);
        clock._foodOption = option;
        clock.imgFoodSpine = food;
        return clock.gameObject;
    }
}
