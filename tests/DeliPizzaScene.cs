/*
 * Builds the deli and pizza kitchens in code so that tests can drive the real GameManage, station
 * and customer components. Level sets the level's GameSetting values and creates the sound and HUD
 * objects at scene root. It then creates an inactive Canvas whose Panel holds the GameManage, and
 * keeps it in the static Root that Find searches. Deli and Pizza add every station under Panel,
 * pairing tap buttons with serve targets, cooking clocks and images, and fill the GameManage
 * arrays in the same index order. Open must come last: it wires the manager, hides the lose and
 * buy-time panels and activates the Canvas. Guest and Customer add customers before or after Open.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

/// <summary>
/// The deli (scene 11) and pizza (scene 15) kitchens as their scenes hold them, built under an inactive Canvas/Panel.
/// Customer: a seated customer whose order is shown; Guest: a resting one for GameManage to send.
/// </summary>
public static class DeliPizzaScene
{
    /// <summary>
    /// Root is set by each Level call, replacing the previous one, and is read by Find and by tests
    /// that parent extra objects to the canvas.
    /// </summary>
    public static GameObject Root;

    /// <summary>
    /// The active state is set before parenting and before T is added, so an inactive object gets
    /// its component while inactive; a null parent leaves the object at scene root.
    /// </summary>
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Plain unparented objects that fill the tray and lock lists.
    /// </summary>
    static GameObject[] Objects(params string[] names) => System.Array.ConvertAll(names, n => new GameObject(n));

    /// <summary>
    /// Unlike Add, images default to inactive; food images are shown only when their food is
    /// present.
    /// </summary>
    static Image Img(string name, Transform parent, bool active = false) => Add<Image>(name, parent, active);

    /// <summary>
    /// Looks for a direct child of Panel by name, so station names must be unique there; a missing
    /// name throws when .gameObject is read on the null result.
    /// </summary>
    public static GameObject Find(string name) => Root.transform.Find("Panel/" + name).gameObject;

    static GameManage Level(int level)
    {
        // Num_Levels is set before LevelScreen.SetData, and the fixed settings after it, so those
        // settings keep the values written here whatever SetData stores.
        GameSetting.Num_Levels = level;
        LevelScreen.SetData();
        GameSetting.isFinish = 1;
        GameSetting.TIME_CUS = 100;
        GameConstan.TimeBurnItem = 20;
        var sound = Add<SoundManager>("SoundManager", null);
        Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        Wire(Add<UIGamePlay>("UIGamePlay", null));
        Wire(Add<TopBar>("TopBar", null));
        var handle = Add<UIGamePlayHandle>("UIGamePlayHandle", null);
        // The combo object is added inactive under the handle, and the handle is disabled.
        handle.Combo = Wire(Add<ComboController>("Combo", handle.transform, false)).gameObject;
        handle.enabled = false;
        // The burn smoke object is registered in Resources.registered under "burnSmoke", so a load
        // of that name finds this inactive object.
        var smoke = new GameObject("burnSmoke", typeof(ParticleSystemRenderer));
        smoke.SetActive(false);
        Resources.registered["burnSmoke"] = smoke;
        // The Canvas stays inactive while the stations are added; Open turns it on.
        Root = new GameObject("Canvas");
        Root.SetActive(false);
        var manage = Add<GameManage>("Panel", Root.transform);
        // The GameManage object carries the GameController tag and has a RecycleBin child with an
        // Animator.
        manage.gameObject.tag = "GameController";
        manage.RecycleBin = Add<Animator>("RecycleBin", manage.transform).gameObject;
        return manage;
    }

    public static void Open(GameManage manage)
    {
        // Wire runs on the manager before its lose and buy-time panels are hidden and before the
        // Canvas is activated.
        Wire(manage)._gameLose.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        Root.SetActive(true);
    }

    /// <summary>
    /// The id goes into FoodID on DragButton6 and DragButton7, and into _listFoodOrder on any other
    /// type. A null id skips the field, and image false leaves the station without an Image.
    /// </summary>
    static T Station<T>(string name, Transform t, object id, bool image = true) where T : Component
    {
        var s = Add<T>(name, t);
        if (id != null) Set(s, s is DragButton6 || s is DragButton7 ? "FoodID" : "_listFoodOrder", id);
        if (image) s.gameObject.AddComponent<Image>();
        return s;
    }

    /// <summary>
    /// The clock is added inactive under its station, and option is parsed against T's nested
    /// FoodOption enum, so it must name a member or Enum.Parse throws. img is the food image the
    /// clock gets.
    /// </summary>
    static GameObject Clock<T>(Transform station, string option, Image img) where T : MonoBehaviour
    {
        var clock = Add<T>("Clock", station, false);
        Set(clock, "img", img);
        Set(clock, "_foodOption", System.Enum.Parse(typeof(T).GetNestedType("FoodOption"), option));
        return Wire(clock).gameObject;
    }

    /// <summary>
    /// Each call makes its own inactive "Prefabs" holder, so the prefab is inactive in the
    /// hierarchy. The returned object carries a Canvas, an Image, T and the optional second
    /// component, each wired.
    /// </summary>
    public static GameObject Prefab<T>(System.Type more = null) where T : Component
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        var go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(Image));
        go.transform.SetParent(holder.transform, false);
        Wire(go.AddComponent<T>());
        if (more != null) Wire((MonoBehaviour)go.AddComponent(more));
        return go;
    }

    // The machine (its name is its button's FoodID) filling three side-dish slots, and the soda glass.
    static void Sides<TButton, TServe, TClock>(GameManage m, string machineName, string side) where TButton : Component where TServe : Component where TClock : MonoBehaviour
    {
        // The machine's name is parsed as a TButton.Function member, so the name doubles as its
        // FoodID. It gets a Machine image holding an inactive cookingSmoke, and ClockMachine uses
        // the machine's own Image.
        var machine = Station<TButton>(machineName, m.transform, System.Enum.Parse(typeof(TButton).GetNestedType("Function"), machineName));
        Add<Transform>("cookingSmoke", Add<Image>("Machine", machine.transform).transform, false);
        m.ClockMachine = Clock<TClock>(machine.transform, "Machine", machine.GetComponent<Image>());
        // The three side slots are named side0 to side2, with ids parsed from TServe.ListFood by
        // the side name. Each has a Fried component holding its index and starts inactive.
        var kinds = typeof(TServe).GetNestedType("ListFood");
        m.Fried = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            m.Fried[i] = Station<TServe>(side + i, m.transform, System.Enum.Parse(kinds, side)).gameObject;
            m.Fried[i].AddComponent<Fried>().index = i;
            m.Fried[i].SetActive(false);
        }
        // The soda station has no Image; the active Glass image under it belongs to ClockCoke.
        m.Soda = Station<TServe>("Coke", m.transform, System.Enum.Parse(kinds, "Coke"), false).gameObject;
        m.ClockCoke = Clock<TClock>(m.Soda.transform, "Coke", Img("Glass", m.Soda.transform, true));
    }

    public static PlayerController Guest(GameManage manage)
    {
        // Each guest gets its own ListOrder seat with an inactive coin effect, and the seat's
        // transform becomes the customer's _target.
        var seat = Add<ListOrder>("Seat", manage.transform);
        seat.Coins = Add<CoinsEffect>("Coins", seat.transform, false).gameObject;
        // The customer starts inactive with three zero order slots, an order banner, a Spine
        // animation with a MeshRenderer and a three-image order menu.
        var p = Add<PlayerController>("Customer", manage.transform, false);
        p.idFood = new int[3];
        p._OrderBanner = Wire(Add<CountTimeOrder>("Banner", p.transform)).gameObject;
        p._OrderBanner.AddComponent<Image>();
        p.animationSpine = Add<Spine.Unity.SkeletonAnimation>("Spine", p.transform);
        p.animationSpine.gameObject.AddComponent<MeshRenderer>();
        p.MenuOrder = Add<RectTransform>("MenuOrder", p.transform).transform;
        var menu = Add<MenuOrder>("Order", p.MenuOrder);
        menu.listFood = new[] { Img("a", p.MenuOrder, true), Img("b", p.MenuOrder, true), Img("c", p.MenuOrder, true) };
        p.objInitFood = menu.gameObject;
        Wire(p)._target = seat.transform;
        return p;
    }

    /// <summary>
    /// Builds a guest already seated and ordering: waited goes into _timeLeft, and the longest-wait
    /// test expects the larger value to be served first. The order fills the first slots and leaves
    /// the rest at 0; more than three ids makes CopyTo throw. The customer joins _List_Player.
    /// </summary>
    public static PlayerController Customer(GameManage manage, float waited, params int[] order)
    {
        var p = Guest(manage);
        p.gameObject.SetActive(true);
        p.isOrder = true;
        p._timeLeft = waited;
        order.CopyTo(p.idFood, 0);
        manage._List_Player.Add(p);
        return p;
    }

    public static GameManage Deli(int level)
    {
        var m = Level(level);
        var t = m.transform;
        // Pan and dish counts are one more than the GameSetting values read after Level; for
        // example, a Round_Pan_Num of 0 gives the single pan Pan0.
        int pans = GameSetting.Round_Pan_Num + 1, dishes = GameSetting.Dish_Bugger_Num + 1;
        var food = Wire(Add<FoodManager7>("FoodManager7", t));
        food.gameObject.AddComponent<ShowOrderSubway>();
        // Four order prefabs, and only the last carries SubwayOrder.
        food.List_Food = new[] { Prefab<MoveOrder7>(), Prefab<MoveOrder7>(), Prefab<MoveOrder7>(), Prefab<MoveOrder7>(typeof(SubwayOrder)) };
        m.Round_Pan = new GameObject[pans]; m.Meat = new Image[pans]; m.Clock_Round = new GameObject[pans];
        for (int i = 0; i < pans; i++)
        {
            // Pan i is a BunPan button with PanBunID i, with an inactive Bun image as Meat[i] and
            // a "Bun" clock animating that image.
            var pan = Station<DragButton7>("Pan" + i, t, DragButton7.Function.BunPan);
            pan.PanBunID = i;
            m.Round_Pan[i] = pan.gameObject;
            m.Meat[i] = Img("Bun", pan.transform);
            m.Clock_Round[i] = Clock<TimeCooking7>(pan.transform, "Bun", m.Meat[i]);
        }
        m.ListDish_Bugger = new GameObject[dishes]; m.Bugger = new Image[dishes];
        var sw = new ImageSW[dishes];
        for (int i = 0; i < dishes; i++)
        {
            // Dish i has an active plate and an inactive Subway image as Bugger[i], with an
            // ImageSW whose five layer fields are set by name to their own inactive images.
            var dish = Station<DragOrderFood7>("Dish" + i, t, DragOrderFood7.ListFood.SubwayOrder);
            dish.PanBunID = i;
            Img("Plate", dish.transform, true);
            m.Bugger[i] = Img("Subway", dish.transform);
            sw[i] = m.Bugger[i].gameObject.AddComponent<ImageSW>();
            foreach (var layer in new[] { "meat1", "meat2", "salad", "tomato", "cheese" }) Set(sw[i], layer, Img(layer, sw[i].transform));
            m.ListDish_Bugger[i] = dish.gameObject;
        }
        // The deli has exactly one donut pan and one donut dish.
        var donutPan = Station<DragButton7>("DonutPan", t, DragButton7.Function.DonutPan);
        m.Square_Pan = new[] { donutPan.gameObject };
        m.Sausage = new[] { Img("DonutCook", donutPan.transform) };
        m.Clock_Square = new[] { Clock<TimeCooking7>(donutPan.transform, "Donut", m.Sausage[0]) };
        var donutDish = Station<DragOrderFood7>("DonutDish", t, DragOrderFood7.ListFood.DonutOrder, false);
        m.ListDish_Hotdog = new[] { donutDish.gameObject };
        m.Hotdog = new[] { Img("Donut", donutDish.transform) };
        Sides<DragButton7, DragOrderFood7, TimeCooking7>(m, "SoupMachine", "Soup");
        // Each ingredient button is named after its Function member and gets a Clone of the
        // ImageSW array. Clone copies only the array, so every button reaches the same ImageSW
        // components as the dishes.
        foreach (var f in new[] { "Bun", "Meat", "Salad", "Cheese", "Tomato", "Donut", "Soup", "Soda" })
            Station<DragButton7>(f, t, System.Enum.Parse(typeof(DragButton7.Function), f), false).sw = (ImageSW[])sw.Clone();
        return m;
    }

    public static GameManage Pizza(int level, int ovens)
    {
        // FoodID2 is set before Level, and Square_Pan_Num after it, so the oven count stays at the
        // value passed in whatever Level's SetData call writes.
        GameSetting.FoodID2 = 1;
        var m = Level(level);
        GameSetting.Square_Pan_Num = ovens;
        var t = m.transform;
        var food = Add<FoodManager6>("FoodManager6", t);
        // Each FoodManager6 field named after an ingredient gets an inactive image object of that
        // name.
        foreach (var f in new[] { "ChickenMachine", "Chicken", "Sauce", "Peppers", "Pepperoni", "Mozarella", "Mushrooms" })
            Set(food, f, Img(f, food.transform).gameObject);
        Wire(food).gameObject.AddComponent<ShowOrderPizza>();
        food.List_Food = new[] { Prefab<MoveOrder6>(), Prefab<MoveOrder6>(), Prefab<MoveOrder6>(typeof(PizzaOrder)) };
        food.List_Dish_Chicken = Objects("Tray0", "Tray1", "Tray2");
        food.LockOven = Objects("Lock0", "Lock1", "Lock2");
        // The table is wired with all its pizza layers hidden. It also carries a PizzaDone button,
        // and its Dough image becomes Bugger[0].
        var table = Wire(Station<TablePizza>("Table", t, null, false));
        foreach (var layer in new[] { table.Pizza, table.Sauce, table.Mozarella, table.Peppers, table.Mushrooms, table.Pepperoni }) layer.SetActive(false);
        table.gameObject.AddComponent<DragButton6>().FoodID = DragButton6.Function.PizzaDone;
        m.ListDish_Bugger = new[] { table.gameObject };
        m.Bugger = new[] { Img("Dough", table.transform) };

        m.Square_Pan = new GameObject[ovens]; m.Sausage = new Image[ovens]; m.Clock_Square = new GameObject[ovens];
        for (int i = 0; i < ovens; i++)
        {
            // Oven i is both an OvenPizza button and a HotdogOrder serve target, both with
            // PanSucsageID i. An inactive PizzaCook Image is Sausage[i], and its Pizza image is
            // what the clock animates.
            var oven = Station<DragButton6>("Oven" + i, t, DragButton6.Function.OvenPizza, false);
            oven.PanSucsageID = i;
            var serve = oven.gameObject.AddComponent<DragOrderFood6>();
            serve._listFoodOrder = DragOrderFood6.ListFood.HotdogOrder;
            serve.PanSucsageID = i;
            var cook = Station<PizzaCook>("PizzaCook", oven.transform, null);
            cook.gameObject.SetActive(false);
            cook.Pizza = Img("Pizza", cook.transform, true);
            m.Square_Pan[i] = oven.gameObject;
            m.Sausage[i] = cook.GetComponent<Image>();
            m.Clock_Square[i] = Clock<TimeCooking6>(oven.transform, "Sucsage", cook.Pizza);
            var clock = m.Clock_Square[i].GetComponent<TimeCooking6>();
            foreach (var layer in new[] { "Sauce", "Peppers", "Pepperoni", "Mozarella", "Mushrooms" })
            {
                var img = Img(layer, cook.transform);
                Set(cook, layer, img);
                Set(clock, layer == "Mushrooms" ? "mushroom" : layer.ToLower(), img);
            }
            // The clock's burn list gets six empty sprite slots.
            Set(clock, "listItemBurn", new Sprite[6]);
        }
        // There are Dish_Hotdog_Num dishes, each with an inactive, wired PizzaOrder image as
        // Hotdog[i].
        m.ListDish_Hotdog = new GameObject[GameSetting.Dish_Hotdog_Num]; m.Hotdog = new Image[m.ListDish_Hotdog.Length];
        for (int i = 0; i < m.ListDish_Hotdog.Length; i++)
        {
            var dish = Station<DragOrderFood6>("Dish" + i, t, DragOrderFood6.ListFood.HotdogOrder, false);
            dish.PanSucsageID = i;
            var pizza = Wire(Station<PizzaOrder>("Pizza", dish.transform, null));
            pizza.gameObject.SetActive(false);
            m.ListDish_Hotdog[i] = dish.gameObject;
            m.Hotdog[i] = pizza.GetComponent<Image>();
        }
        // The chicken machine fills the slots Fried0 to Fried2, and the soda station is "Coke".
        Sides<DragButton6, DragOrderFood6, TimeCooking6>(m, "ChickenMachine", "Fried");
        foreach (var f in new[] { "BunPizza", "Sauce", "Mozarella", "Peppers", "Mushrooms", "Pepperoni", "Chicken", "SodaPizza" })
            Station<DragButton6>(f, t, System.Enum.Parse(typeof(DragButton6.Function), f), false);
        return m;
    }
}
