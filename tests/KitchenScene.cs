/*
 * Builds, in code, the object trees of the Mexican and donut kitchen scenes so tests can drive a
 * level without loading a scene. Level sets the GameSetting statics for a level. It creates the
 * sound manager, the gameplay UI, the GameManage panel with its top bar, and one seat and hidden
 * customer per requested customer. MexicanKitchen or DonutKitchen then hangs that kitchen's food
 * manager, pans, plates, clocks and side slots on the returned manager and fills its arrays. Most
 * objects are made inactive, given their fields, and only then activated, because Unity defers a
 * component's Awake and OnEnable until its object is active.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using M = DragButton1.Function;
using D = DragButton2.Function;

/// <summary>The Mexican (7) and donut (9) kitchens as their scenes hold them: manager, top bar, customers, pans, plates, clocks.</summary>
public static class KitchenScene
{
    /// <summary>
    /// Creates a named child of parent, or a scene root when parent is null, holding a new T. The
    /// object is inactive while T is added, so T's Awake and OnEnable run only when it is activated
    /// at the end, and never if active is false.
    /// </summary>
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        go.SetActive(active);
        return c;
    }

    /// <summary>
    /// The statics are all set before any component below is created. The values assigned after
    /// SetData are the ones in place when the test begins.
    /// </summary>
    public static GameManage Level(int level, int isFinish, int tacos, int customers)
    {
        GameSetting.Num_Levels = level;
        LevelScreen.SetData();
        GameSetting.isFinish = isFinish;
        GameSetting.TIME_CUS = 100;
        GameSetting.PercentTimeBar = 100;
        GameSetting.CUS_NUM = customers;
        GameSetting.STAR1 = 1000;
        GameSetting.ListTimeCusRandom = new[] { 1f, 1f };
        GameSetting.Round_Pan_Num = GameSetting.Dish_Bugger_Num = 1;
        // For example, tacos = 0 gives Square_Pan_Num 1 but Dish_Hotdog_Num 0, so the square pan
        // count never drops below one while the taco plate count follows tacos exactly.
        GameSetting.Square_Pan_Num = tacos > 0 ? tacos : 1;
        GameSetting.Dish_Hotdog_Num = tacos;
        GameConstan.TimeBurnItem = 8;
        // The sound manager and gameplay UI are scene roots, outside the canvas.
        var sound = Add<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay", null));
        var canvas = new GameObject("Canvas").transform;
        // The manager sits under a plain Canvas object beside the top bar, and the kitchens later
        // add their parts under it.
        var manage = SceneBuilder.Wire(Add<GameManage>("Panel", canvas));
        manage.gameObject.tag = "GameController";
        // The lose, win, buy-time and buy-error panels start hidden.
        foreach (var panel in new[] { manage._gameLose, manage._gameWin, manage._CusBuyTime, manage.popupBuyError }) panel.SetActive(false);
        SceneBuilder.Wire(Add<TopBar>("TopBar", canvas));
        // Both arrays are filled in the same pass, so index i of each belongs to the same
        // customer.
        manage.Customers = new GameObject[customers];
        manage.Seats = new Transform[customers];
        // Each customer rests (inactive) until the manager sends it to its seat.
        for (int i = 0; i < customers; i++)
        {
            var seat = Add<ListOrder>("Seat" + i, manage.transform);
            seat.Coins = Add<CoinsEffect>("Coins", seat.transform, false).gameObject;
            var p = Add<PlayerController>("Customer" + i, manage.transform, false);
            // idFood gets three entries before Wire, matching the three slot children made under
            // MenuOrder below.
            p.idFood = new int[3];
            SceneBuilder.Wire(p);
            p.animationSpine.gameObject.AddComponent<MeshRenderer>();
            p._OrderBanner.AddComponent<Image>();
            SceneBuilder.Wire(p._OrderBanner.AddComponent<CountTimeOrder>());
            for (int j = 0; j < 3; j++) new GameObject("slot" + j).transform.SetParent(p.MenuOrder, false);
            manage.Customers[i] = p.gameObject;
            manage.Seats[i] = seat.transform;
        }
        return manage;
    }

    /// <summary>
    /// Unlike Add, the object is active when T is added, so T wakes at once. The object is then
    /// deactivated so it stays a template. Mexican uses 4 MoveOrder2 and donut 3 MoveOrder3, both
    /// with 19 MenuOrder.
    /// </summary>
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

    /// <summary>
    /// Gives an inactive SkeletonGraphic child of owner, used for the food shown on pans, plates
    /// and the trash.
    /// </summary>
    public static SkeletonGraphic Spine(Component owner, string name) => Add<SkeletonGraphic>(name, owner.transform, false);

    /// <summary>
    /// Adds T inactive and named after its type, lets set fill its fields, then activates it so T's
    /// Awake and OnEnable see those fields.
    /// </summary>
    public static T Button<T>(Transform t, System.Action<T> set) where T : Component
    {
        var b = Add<T>(typeof(T).Name, t, false);
        set(b);
        b.gameObject.SetActive(true);
        return b;
    }

    /// <summary>A pan's or machine's clock (inactive until the food goes in), showing its food.</summary>
    public static GameObject Clock<T>(Component pan, System.Action<T> set) where T : Component
    {
        // The clock is wired and then configured, but left inactive. The returned GameObject is
        // what the manager's clock fields hold.
        var clock = SceneBuilder.Wire(Add<T>("Clock", pan.transform, false));
        set(clock);
        return clock.gameObject;
    }

    /// <summary>
    /// Makes three inactive side slots, Fried0 to Fried2, each with an Image and a Fried whose
    /// index is its position; the kitchens then set every slot's food kind.
    /// </summary>
    public static GameObject[] Slots<T>(Transform t) where T : Component
    {
        var slots = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            slots[i] = Add<T>("Fried" + i, t, false).gameObject;
            slots[i].AddComponent<Image>();
            slots[i].AddComponent<Fried>().index = i;
        }
        return slots;
    }
}

/// <summary>The Mexican kitchen: burrito pan and plate, taco pans and plates, the guacamole machine and its side slots.</summary>
public class MexicanKitchen
{
    public GameManage Manage;
    public FoodManage1 Food;
    public DragButton1 PanBurrito;
    /// <summary>
    /// Each taco gets one pan and one plate, and PanTaco[i] and PlateTaco[i] share PanSucsageID i.
    /// </summary>
    public DragButton1[] PanTaco;
    public DragOderFood1 PlateBurrito;
    public DragOderFood1[] PlateTaco;

    /// <summary>
    /// tacos sizes every taco array here and on the manager.
    /// </summary>
    public MexicanKitchen(GameManage manage, int tacos)
    {
        Manage = manage;
        var t = manage.transform;
        // FoodManage1 is added active, so it wakes before its lists below are assigned.
        Food = KitchenScene.Add<FoodManage1>("FoodManage1", t);
        Food.List_Food = KitchenScene.Prefabs<MoveOrder2>(4);
        Food.List_Food_Order = KitchenScene.Prefabs<MenuOrder>(19);
        Food.Trash = KitchenScene.Spine(Food, "Trash");
        KitchenScene.Add<ShowOrderMexican>("ShowOrderMexican", t);
        KitchenScene.Add<IndexFood2>("IndexFood2", t);
        // Creates one button per food from MachineGuacamol to Rice in enum order, except Coke,
        // Soda and PanTaco; the taco pans are made in the loop below with their index.
        for (var f = M.MachineGuacamol; f <= M.Rice; f++) Button(f, t);
        // The indexer finds the burrito pan among the buttons just created.
        PanBurrito = this[M.PanBurrito];
        Food.ListMeatBurrito = new[] { KitchenScene.Spine(PanBurrito, "MeatBurSpine") };
        manage.Clock_Round = new[] { Clock(PanBurrito, TimeCooking1.FoodOption.Burrito, Food.ListMeatBurrito[0]) };
        manage.Round_Pan = new[] { PanBurrito.gameObject };
        PlateBurrito = Plate(DragOderFood1.ListFood.BurritoOrder, t);
        Food.ListDishBurrito = new[] { KitchenScene.Spine(PlateBurrito, "BurritoSpine") };
        manage.ListDish_Bugger = new[] { PlateBurrito.gameObject };
        // The burrito plate also gets a dish Image child, stored as the manager's Bugger.
        manage.Bugger = new[] { KitchenScene.Add<Image>("dish", PlateBurrito.transform) };
        PanTaco = new DragButton1[tacos];
        PlateTaco = new DragOderFood1[tacos];
        Food.ListMeatTaco = new SkeletonGraphic[tacos];
        Food.ListDishTaco = new SkeletonGraphic[tacos];
        manage.Clock_Square = new GameObject[tacos];
        manage.ListDish_Hotdog = new GameObject[tacos];
        for (int i = 0; i < tacos; i++)
        {
            int id = i;
            PanTaco[i] = KitchenScene.Button<DragButton1>(t, b => { b.FoodID = M.PanTaco; b.PanSucsageID = id; });
            Food.ListMeatTaco[i] = KitchenScene.Spine(PanTaco[i], "TacoMeat");
            manage.Clock_Square[i] = Clock(PanTaco[i], TimeCooking1.FoodOption.Taco, Food.ListMeatTaco[i]);
            PlateTaco[i] = Plate(DragOderFood1.ListFood.TacoOrder, t);
            PlateTaco[i].PanSucsageID = i;
            Food.ListDishTaco[i] = KitchenScene.Spine(PlateTaco[i], "TacoSpine");
            manage.ListDish_Hotdog[i] = PlateTaco[i].gameObject;
        }
        var machine = this[M.MachineGuacamol];
        // The machine gets a Machine image with an inactive cookingSmoke child.
        KitchenScene.Add<Image>("cookingSmoke", KitchenScene.Add<Image>("Machine", machine.transform).transform, false);
        // The machine clock has no spine, so its food is null.
        manage.ClockMachine = Clock(machine, TimeCooking1.FoodOption.MachineGuacamol, null);
        manage.Fried = KitchenScene.Slots<DragOderFood1>(t);
        // All three side slots take guacamole.
        foreach (var slot in manage.Fried) slot.GetComponent<DragOderFood1>()._listFoodOrder = DragOderFood1.ListFood.Guacamol;
    }

    /// <summary>
    /// Searches only active DragButton1 objects, since FindObjectsOfType skips inactive ones by
    /// default. It yields null if none matches and one of several if more do, so it is used here
    /// only for single-instance foods.
    /// </summary>
    public DragButton1 this[M f] => System.Array.Find(Object.FindObjectsOfType<DragButton1>(), b => b.FoodID == f);

    static void Button(M f, Transform t)
    {
        if (f != M.Coke && f != M.Soda && f != M.PanTaco) KitchenScene.Button<DragButton1>(t, b => b.FoodID = f);
    }

    static DragOderFood1 Plate(DragOderFood1.ListFood kind, Transform t) => KitchenScene.Button<DragOderFood1>(t, p => p._listFoodOrder = kind);

    static GameObject Clock(Component pan, TimeCooking1.FoodOption option, SkeletonGraphic food) =>
        KitchenScene.Clock<TimeCooking1>(pan, c => { c._foodOption = option; c.imgFoodSpine = food; });
}

/// <summary>The donut kitchen: a vanilla and a chocolate pan, one plate, the hole machine with its side slots, a coffee glass.</summary>
public class DonutKitchen
{
    public GameManage Manage;
    public FoodManage2 Food;
    public DragButton2 PanVanilla, PanChocolate, Hole;
    public DragOderFood2 Plate, Coffee;

    /// <summary>
    /// The tutorial object is handed to the food manager before it is wired.
    /// </summary>
    public DonutKitchen(GameManage manage, GameObject tutorial)
    {
        Manage = manage;
        var t = manage.transform;
        // FoodManage2 is added inactive, unlike FoodManage1, and is only activated near the end,
        // once its tutorial, coffee machine images, sprite lists, prefabs and spines are set.
        Food = KitchenScene.Add<FoodManage2>("FoodManage2", t, false);
        Food.tutorialGamePlay = tutorial;
        SceneBuilder.Wire(Food);
        // ListCoffeMachine is set by name through SceneBuilder.Set, with three images m1 to m3.
        SceneBuilder.Set(Food, "ListCoffeMachine", new[] { KitchenScene.Add<Image>("m1", t), KitchenScene.Add<Image>("m2", t), KitchenScene.Add<Image>("m3", t) });
        // Each flavour gets five empty sprite slots.
        Food.ListVanilla = new Sprite[5];
        Food.ListChocolate = new Sprite[5];
        Food.List_Food = KitchenScene.Prefabs<MoveOrder3>(3);
        Food.List_Food_Order = KitchenScene.Prefabs<MenuOrder>(19);
        KitchenScene.Add<ShowOrderDonut>("ShowOrderDonut", t);
        KitchenScene.Add<IndexFood3>("IndexFood3", t);
        // This range includes both pans, which the indexer looks up right after.
        for (var f = D.Vanilla; f <= D.Swirl; f++) Button(f, t);
        PanVanilla = this[D.PanVanilla];
        Food.SpineVanillaCook = new[] { KitchenScene.Spine(PanVanilla, "VanillaSpine") };
        manage.Clock_Round = new[] { Clock(PanVanilla, TimeCooking2.FoodOption.Vanilla, Food.SpineVanillaCook[0]) };
        manage.Round_Pan = new[] { PanVanilla.gameObject };
        PanChocolate = this[D.PanChocolate];
        Food.SpineSocolaCook = new[] { KitchenScene.Spine(PanChocolate, "SocolaSpine") };
        manage.Clock_Square = new[] { Clock(PanChocolate, TimeCooking2.FoodOption.Chocolate, Food.SpineSocolaCook[0]) };
        // The single plate is added directly and active, with no food kind set.
        Plate = KitchenScene.Add<DragOderFood2>("Plate", t);
        Food.SpineDishDonut = new[] { KitchenScene.Spine(Plate, "DonutSpine") };
        manage.ListDish_Bugger = new[] { Plate.gameObject };
        // The hole machine gets its own button, kept so its clock can hang under it.
        Hole = Button(D.Hole, t);
        // Its clock shows Food.SpineHoles, whatever Wire left there.
        manage.ClockMachine = Clock(Hole, TimeCooking2.FoodOption.Hole, Food.SpineHoles);
        manage.Fried = KitchenScene.Slots<DragOderFood2>(t);
        foreach (var slot in manage.Fried) slot.GetComponent<DragOderFood2>()._listFoodOrder = DragOderFood2.ListFood.DonutHoles;
        Coffee = KitchenScene.Add<DragOderFood2>("Coffee", t);
        Coffee._listFoodOrder = DragOderFood2.ListFood.Coffe;
        Coffee.coffeSpine = KitchenScene.Spine(Coffee, "Glass");
        manage.ClockCoke = Clock(Coffee, TimeCooking2.FoodOption.Coke, null);
        // Activating the manager here makes it wake with all the fields above in place.
        Food.gameObject.SetActive(true);
        // The coffee button is the only object made after FoodManage2 is active.
        Button(D.Coffe, t);
    }

    /// <summary>
    /// Like the Mexican indexer, it matches only active buttons and gives null when none has that
    /// food.
    /// </summary>
    public DragButton2 this[D f] => System.Array.Find(Object.FindObjectsOfType<DragButton2>(), b => b.FoodID == f);

    static DragButton2 Button(D f, Transform t) => KitchenScene.Button<DragButton2>(t, b => b.FoodID = f);

    static GameObject Clock(Component pan, TimeCooking2.FoodOption option, SkeletonGraphic food) =>
        KitchenScene.Clock<TimeCooking2>(pan, c => { c._foodOption = option; c.imgFoodSpine = food; });
}
