using UnityEngine;
using UnityEngine.UI;

/// <summary>The deli (scene 11) and pizza (scene 15) kitchens as their scenes hold them, built inactive under Canvas.</summary>
public static class DeliPizzaScene
{
    public static GameObject Root;

    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    static Image Img(string name, Transform parent, bool active = false) => Add<Image>(name, parent, active);

    /// <summary>The shared part: sound, clocks' sprites, top bar, the level manager (tagged) with its bin.</summary>
    public static GameManage Level(int level)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = 1;
        GameSetting.TIME_CUS = 100;
        GameConstan.TimeBurnItem = 20;
        var sound = Add<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay", null));
        SceneBuilder.Wire(Add<TopBar>("TopBar", null));
        var handle = Add<UIGamePlayHandle>("UIGamePlayHandle", null);
        handle.Combo = SceneBuilder.Wire(Add<ComboController>("Combo", handle.transform, false)).gameObject;
        handle.enabled = false;
        Root = new GameObject("Canvas");
        Root.SetActive(false);
        var manage = Add<GameManage>("Panel", Root.transform);
        manage.gameObject.tag = "GameController";
        manage.RecycleBin = Add<Animator>("RecycleBin", manage.transform).gameObject;
        var smoke = new GameObject("burnSmoke", typeof(ParticleSystemRenderer));
        smoke.SetActive(false);
        Resources.registered["burnSmoke"] = smoke;
        return manage;
    }

    public static void Open(GameManage manage)
    {
        SceneBuilder.Wire(manage)._gameLose.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        Root.SetActive(true);
    }

    /// <summary>A clock under its station (inactive until the station starts it).</summary>
    public static T Clock<T>(Transform station, string option, Image img) where T : MonoBehaviour
    {
        var clock = Add<T>("Clock", station, false);
        SceneBuilder.Set(clock, "img", img);
        SceneBuilder.Set(clock, "_foodOption", System.Enum.Parse(typeof(T).GetNestedType("FoodOption"), option));
        return SceneBuilder.Wire(clock);
    }

    /// <summary>A flying-dish prefab: active, under an inactive holder, as a prefab asset is.</summary>
    public static GameObject Prefab<T>(params System.Type[] more) where T : Component
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        var go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(Image));
        go.transform.SetParent(holder.transform, false);
        SceneBuilder.Wire(go.AddComponent<T>());
        foreach (var t in more) SceneBuilder.Wire((MonoBehaviour)go.AddComponent(t));
        return go;
    }

    /// <summary>A resting customer (inactive) with its seat.</summary>
    public static PlayerController Guest(GameManage manage)
    {
        var seat = Add<ListOrder>("Seat", manage.transform);
        seat.Coins = Add<CoinsEffect>("Coins", seat.transform, false).gameObject;
        var p = Add<PlayerController>("Customer", manage.transform, false);
        p.idFood = new int[3];
        p._OrderBanner = SceneBuilder.Wire(Add<CountTimeOrder>("Banner", p.transform)).gameObject;
        p._OrderBanner.AddComponent<Image>();
        p.animationSpine = Add<Spine.Unity.SkeletonAnimation>("Spine", p.transform);
        p.animationSpine.gameObject.AddComponent<MeshRenderer>();
        p.MenuOrder = new GameObject("MenuOrder").transform;
        p.MenuOrder.SetParent(p.transform, false);
        var menu = Add<MenuOrder>("Order", p.MenuOrder);
        menu.listFood = new[] { Img("a", p.MenuOrder, true), Img("b", p.MenuOrder, true), Img("c", p.MenuOrder, true) };
        p.objInitFood = menu.gameObject;
        SceneBuilder.Wire(p)._target = seat.transform;
        return p;
    }

    /// <summary>A customer seated at the counter with its order (up to three dishes) already shown.</summary>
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

    // ---- deli ----

    /// <summary>Round pans (bread) and sandwich dishes (Round_Pan_Num + 1 and Dish_Bugger_Num + 1 of them), one donut pan and dish, the soup machine with three bowls, a soda glass and the ingredient buttons.</summary>
    public static GameManage Deli(int level)
    {
        var m = Level(level);
        var t = m.transform;
        int pans = GameSetting.Round_Pan_Num + 1, dishes = GameSetting.Dish_Bugger_Num + 1;
        var food = SceneBuilder.Wire(Add<FoodManager7>("FoodManager7", t));
        food.gameObject.AddComponent<ShowOrderSubway>();
        food.List_Food = new[] { Prefab<MoveOrder7>(), Prefab<MoveOrder7>(), Prefab<MoveOrder7>(), Prefab<MoveOrder7>(typeof(SubwayOrder)) };
        m.Round_Pan = new GameObject[pans]; m.Meat = new Image[pans]; m.Clock_Round = new GameObject[pans];
        for (int i = 0; i < pans; i++)
        {
            var pan = Add<DragButton7>("Pan" + i, t);
            pan.gameObject.AddComponent<Image>();
            pan.FoodID = DragButton7.Function.BunPan;
            pan.PanBunID = i;
            m.Round_Pan[i] = pan.gameObject;
            m.Meat[i] = Img("Bun", pan.transform);
            m.Clock_Round[i] = Clock<TimeCooking7>(pan.transform, "Bun", m.Meat[i]).gameObject;
        }
        m.ListDish_Bugger = new GameObject[dishes]; m.Bugger = new Image[dishes];
        var sw = new ImageSW[dishes];
        for (int i = 0; i < dishes; i++)
        {
            var dish = Add<DragOrderFood7>("Dish" + i, t);
            dish._listFoodOrder = DragOrderFood7.ListFood.SubwayOrder;
            dish.PanBunID = i;
            Img("Plate", dish.transform, true);
            m.Bugger[i] = Img("Subway", dish.transform);
            sw[i] = m.Bugger[i].gameObject.AddComponent<ImageSW>();
            foreach (var layer in new[] { "meat1", "meat2", "salad", "tomato", "cheese" })
                SceneBuilder.Set(sw[i], layer, Img(layer, sw[i].transform));
            m.ListDish_Bugger[i] = dish.gameObject;
        }
        var donutPan = Add<DragButton7>("DonutPan", t);
        donutPan.gameObject.AddComponent<Image>();
        donutPan.FoodID = DragButton7.Function.DonutPan;
        m.Square_Pan = new[] { donutPan.gameObject };
        m.Sausage = new[] { Img("DonutCook", donutPan.transform) };
        m.Clock_Square = new[] { Clock<TimeCooking7>(donutPan.transform, "Donut", m.Sausage[0]).gameObject };
        var donutDish = Add<DragOrderFood7>("DonutDish", t);
        donutDish._listFoodOrder = DragOrderFood7.ListFood.DonutOrder;
        m.ListDish_Hotdog = new[] { donutDish.gameObject };
        m.Hotdog = new[] { Img("Donut", donutDish.transform) };
        var machine = Add<DragButton7>("SoupMachine", t);
        machine.FoodID = DragButton7.Function.SoupMachine;
        Add<Transform>("cookingSmoke", Add<Image>("Machine", machine.transform).transform, false);
        m.ClockMachine = Clock<TimeCooking7>(machine.transform, "Machine", Img("MachineImg", machine.transform, true)).gameObject;
        m.Fried = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var bowl = Add<DragOrderFood7>("Soup" + i, t, false);
            bowl._listFoodOrder = DragOrderFood7.ListFood.Soup;
            bowl.gameObject.AddComponent<Image>();
            bowl.gameObject.AddComponent<Fried>().index = i;
            m.Fried[i] = bowl.gameObject;
        }
        var coke = Add<DragOrderFood7>("Coke", t);
        m.Soda = coke.gameObject;
        m.ClockCoke = Clock<TimeCooking7>(coke.transform, "Coke", Img("Glass", coke.transform, true)).gameObject;
        foreach (var f in new[] { "Bun", "Meat", "Salad", "Cheese", "Tomato", "Donut", "Soup", "Soda" })
        {
            var button = Add<DragButton7>(f, t);
            button.FoodID = (DragButton7.Function)System.Enum.Parse(typeof(DragButton7.Function), f);
            button.sw = (ImageSW[])sw.Clone();
        }
        return m;
    }

    // ---- pizza ----

    /// <summary>The assembly table, Square_Pan_Num ovens, Dish_Hotdog_Num parking dishes, the chicken machine with its trays, a soda glass and the buttons.</summary>
    public static GameManage Pizza(int level)
    {
        var m = Level(level);
        var t = m.transform;
        var food = Add<FoodManager6>("FoodManager6", t);
        foreach (var f in new[] { "ChickenMachine", "Chicken", "Sauce", "Peppers", "Pepperoni", "Mozarella", "Mushrooms" })
            SceneBuilder.Set(food, f, Img(f, food.transform).gameObject);
        SceneBuilder.Wire(food).gameObject.AddComponent<ShowOrderPizza>();
        food.List_Food = new[] { Prefab<MoveOrder6>(), Prefab<MoveOrder6>(), Prefab<MoveOrder6>(typeof(PizzaOrder)) };
        food.List_Dish_Chicken = new[] { new GameObject("Tray0"), new GameObject("Tray1"), new GameObject("Tray2") };
        food.LockOven = new[] { new GameObject("Lock0"), new GameObject("Lock1"), new GameObject("Lock2") };
        var table = Add<TablePizza>("Table", t);
        SceneBuilder.Wire(table);
        foreach (var layer in new[] { table.Pizza, table.Sauce, table.Mozarella, table.Peppers, table.Mushrooms, table.Pepperoni }) layer.SetActive(false);
        table.gameObject.AddComponent<DragButton6>().FoodID = DragButton6.Function.PizzaDone;
        m.ListDish_Bugger = new[] { table.gameObject };
        m.Bugger = new[] { Img("Dough", table.transform) };
        int ovens = GameSetting.Square_Pan_Num;
        m.Square_Pan = new GameObject[ovens]; m.Sausage = new Image[ovens]; m.Clock_Square = new GameObject[ovens];
        for (int i = 0; i < ovens; i++)
        {
            var oven = Add<DragButton6>("Oven" + i, t);
            oven.FoodID = DragButton6.Function.OvenPizza;
            oven.PanSucsageID = i;
            var serve = oven.gameObject.AddComponent<DragOrderFood6>();
            serve._listFoodOrder = DragOrderFood6.ListFood.HotdogOrder;
            serve.PanSucsageID = i;
            var cook = Add<PizzaCook>("PizzaCook", oven.transform, false);
            cook.Pizza = Img("Pizza", cook.transform, true);
            foreach (var layer in new[] { "Sauce", "Peppers", "Pepperoni", "Mozarella", "Mushrooms" }) SceneBuilder.Set(cook, layer, Img(layer, cook.transform));
            m.Square_Pan[i] = oven.gameObject;
            m.Sausage[i] = cook.gameObject.AddComponent<Image>();
            var clock = Clock<TimeCooking6>(oven.transform, "Sucsage", cook.Pizza);
            SceneBuilder.Set(clock, "mozarella", cook.Mozarella); SceneBuilder.Set(clock, "peppers", cook.Peppers);
            SceneBuilder.Set(clock, "mushroom", cook.Mushrooms); SceneBuilder.Set(clock, "sauce", cook.Sauce);
            SceneBuilder.Set(clock, "pepperoni", cook.Pepperoni); SceneBuilder.Set(clock, "listItemBurn", new Sprite[6]);
            m.Clock_Square[i] = clock.gameObject;
        }
        int dishes = GameSetting.Dish_Hotdog_Num;
        m.ListDish_Hotdog = new GameObject[dishes]; m.Hotdog = new Image[dishes];
        for (int i = 0; i < dishes; i++)
        {
            var dish = Add<DragOrderFood6>("Dish" + i, t);
            dish._listFoodOrder = DragOrderFood6.ListFood.HotdogOrder;
            dish.PanSucsageID = i;
            var pizza = Add<PizzaOrder>("Pizza", dish.transform, false);
            SceneBuilder.Wire(pizza);
            m.ListDish_Hotdog[i] = dish.gameObject;
            m.Hotdog[i] = pizza.gameObject.AddComponent<Image>();
        }
        var machine = Add<DragButton6>("ChickenMachine", t);
        machine.FoodID = DragButton6.Function.ChickenMachine;
        Add<Transform>("cookingSmoke", Add<Image>("Machine", machine.transform).transform, false);
        m.ClockMachine = Clock<TimeCooking6>(machine.transform, "Machine", Img("MachineImg", machine.transform, true)).gameObject;
        m.Fried = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var fried = Add<DragOrderFood6>("Fried" + i, t, false);
            fried._listFoodOrder = DragOrderFood6.ListFood.Fried;
            fried.gameObject.AddComponent<Image>();
            fried.gameObject.AddComponent<Fried>().index = i;
            m.Fried[i] = fried.gameObject;
        }
        var coke = Add<DragOrderFood6>("Coke", t);
        coke._listFoodOrder = DragOrderFood6.ListFood.Coke;
        m.Soda = coke.gameObject;
        m.ClockCoke = Clock<TimeCooking6>(coke.transform, "Coke", Img("Glass", coke.transform, true)).gameObject;
        foreach (var f in new[] { "BunPizza", "Sauce", "Mozarella", "Peppers", "Mushrooms", "Pepperoni", "Chicken", "SodaPizza" })
            Add<DragButton6>(f, t).FoodID = (DragButton6.Function)System.Enum.Parse(typeof(DragButton6.Function), f);
        return m;
    }

    public static GameObject Find(string name) => Root.transform.Find("Panel/" + name).gameObject;
}
