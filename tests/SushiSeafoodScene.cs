using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>The sushi (13) and seafood (17) kitchens as their scenes hold them, every upgrade at level 1.</summary>
public static class SushiSeafoodScene
{
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    public static GameObject Child(Transform parent, params string[] path)
    {
        foreach (var name in path)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            parent = go.transform;
        }
        return parent.gameObject;
    }

    public static void Tap(Component c) => EventSystem.Press(c.gameObject);

    /// <summary>The level's manager, bar, sound and clock sprites under an inactive Canvas (activate it when built).</summary>
    public static GameManage Level(int level)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = 1;
        GameConstan.TimeBurnItem = 5;
        GameSetting.Dish_Bugger_Num = GameSetting.FoodID1 = GameSetting.FoodID2 = 1;
        var sound = Add<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        SceneBuilder.Wire(Add<TopBar>("TopBar", null));
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay", null));
        var canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        var manage = Add<GameManage>("Panel", canvas.transform);
        manage.tag = "GameController";
        SceneBuilder.Wire(manage);
        manage._gameLose.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        return manage;
    }

    /// <summary>A waiting customer (as GameManage sends them) with its three order slots.</summary>
    public static PlayerController Customer(GameManage manage, float waited, params int[] order)
    {
        var go = new GameObject("Customer");
        go.SetActive(false);
        go.transform.SetParent(manage.transform, false);
        var player = SceneBuilder.Wire(go.AddComponent<PlayerController>());
        player.idFood = order;
        player._timeLeft = waited;
        go.tag = "Player";
        for (int i = 0; i < 3; i++) new GameObject("slot" + i).transform.SetParent(player.MenuOrder, false);
        manage._List_Player.Add(player);
        return player;
    }

    public class Sushi
    {
        public GameManage manage;
        public DragButton4 pan, soup, tea, dish, rice, seaweed, tuna, salmon, avocado, wasabi, ginger, onion;
        public ItemFood mat;
        public DragOderFood4 plate, bowl, cup;
        public TapMenu menu;
        public GameObject menuPanel;
    }

    static DragButton4 Button(Transform parent, DragButton4.Function f, GameObject cook = null)
    {
        var b = SceneBuilder.Wire(Add<DragButton4>(f.ToString(), parent));
        b.FoodID = f;
        b.gameObject.AddComponent<Image>();
        if (cook != null) b.animationSkeleton = new[] { cook };
        return b;
    }

    static TimeCooking4 Clock(Transform parent, TimeCooking4.FoodOption option, bool active = false)
    {
        var clock = SceneBuilder.Wire(Add<TimeCooking4>("Clock", parent, active));
        clock._foodOption = option;
        return clock;
    }

    static SpriteAtlas[] Atlases(int n)
    {
        var atlases = new SpriteAtlas[n];
        for (int i = 0; i < n; i++) atlases[i] = new SpriteAtlas();
        return atlases;
    }

    public static Sushi SushiKitchen(int level = 140)
    {
        GameSetting.PanSushiUp = GameSetting.PanSoupUp = GameSetting.SoupUp = GameSetting.RiceUp = GameSetting.SeaweedUp = 1;
        GameSetting.TunaUp = GameSetting.SalmonUp = GameSetting.AvocadoUp = GameSetting.WasabiUp = GameSetting.GingerUp = 1;
        GameSetting.OnionUp = GameSetting.TeaUp = GameSetting.TeaMachineUp = 1;
        var k = new Sushi { manage = Level(level) };
        var root = k.manage.transform;
        var art = Add<FoodManage4>("FoodManage4", root);
        art.spriteAtlas = Atlases(1);
        art.List_Food = new GameObject[4];
        for (int i = 0; i < 4; i++) art.List_Food[i] = SceneBuilder.Prefab<MoveOrder4>(art.transform);
        SceneBuilder.Wire(art.List_Food[3].AddComponent<SushiOrder>());
        Add<ShowOrderSushi>("ShowOrderSushi", root);

        k.mat = SceneBuilder.Wire(Add<ItemFood>("Mat", root));
        k.mat.riceCook = new[] { new GameObject("rice0"), new GameObject("rice1"), new GameObject("rice2") };
        foreach (var r in k.mat.riceCook) { r.transform.SetParent(k.mat.transform, false); r.SetActive(false); }
        k.mat.animate.enabled = false;
        k.mat.spriteAtlasSushi = new SpriteAtlas();

        var riceCook = SceneBuilder.Wire(Add<CookRice>("CookRice", root, false));
        k.pan = Button(root, DragButton4.Function.PanSushi, riceCook.gameObject);
        k.manage.Round_Pan = new[] { k.pan.gameObject };
        k.manage.Clock_Round = new[] { Clock(k.pan.transform, TimeCooking4.FoodOption.Sushi).gameObject };

        k.soup = Button(root, DragButton4.Function.PanSoup, SceneBuilder.Wire(Add<CookSoup>("CookSoup", root, false)).gameObject);
        k.manage.ClockMachine = Clock(k.soup.transform, TimeCooking4.FoodOption.Soup).gameObject;
        k.bowl = Add<DragOderFood4>("Soup0", root, false);
        k.bowl._listFoodOrder = DragOderFood4.ListFood.Soup;
        k.bowl.gameObject.AddComponent<Image>();
        SceneBuilder.Wire(k.bowl.gameObject.AddComponent<SoupControl>());
        k.manage.Fried = new[] { k.bowl.gameObject };

        k.plate = Add<DragOderFood4>("Plate0", root, false);
        k.plate.gameObject.AddComponent<Image>();
        foreach (var part in new[] { "Sushi", "wasabi", "ginger", "dish" })
        {
            var go = Add<Image>(part, k.plate.transform, part == "dish").gameObject;
            SceneBuilder.Set(k.plate, part.ToLower(), go);
        }
        k.plate.spriteAtlasSushi = Atlases(4);
        k.manage.ListDish_Bugger = new[] { k.plate.gameObject };
        k.manage.Bugger = new[] { k.plate.GetComponent<Image>() };

        k.cup = Add<DragOderFood4>("Cup", root);
        k.cup._listFoodOrder = DragOderFood4.ListFood.Tea;
        Add<Image>("Glass", k.cup.transform);
        var machine = SceneBuilder.Wire(Add<CookTea>("CookTea", root));
        SceneBuilder.Set(machine, "dragOrder", k.cup);
        var teaClock = Clock(k.cup.transform, TimeCooking4.FoodOption.Tea, true);
        SceneBuilder.Set(teaClock, "cookTeaControl", machine);
        k.cup.skeletonTea = machine.gameObject;
        k.manage.ClockCoke = teaClock.gameObject;
        k.manage.Soda = k.cup.gameObject;

        k.tea = Button(root, DragButton4.Function.Tea);
        k.dish = Button(root, DragButton4.Function.Dish);
        k.rice = Button(root, DragButton4.Function.Rice);
        k.seaweed = Button(root, DragButton4.Function.Seaweed);
        k.tuna = Button(root, DragButton4.Function.Tuna);
        k.salmon = Button(root, DragButton4.Function.Salmon);
        k.avocado = Button(root, DragButton4.Function.Avocado);
        k.wasabi = Button(root, DragButton4.Function.Wasabi);
        k.ginger = Button(root, DragButton4.Function.Ginger);
        k.onion = Button(root, DragButton4.Function.Onion);

        k.menu = SceneBuilder.Wire(Add<TapMenu>("Menu", root));
        var entries = new GameObject[10];
        for (int i = 0; i < 10; i++) entries[i] = Add<Image>("menu" + i, root).gameObject;
        SceneBuilder.Set(k.menu, "menuSushi", entries);
        k.menuPanel = k.menu.transform.Find("panelMenu").gameObject;
        k.menuPanel.SetActive(false);
        return k;
    }
    public class Seafood
    {
        public GameManage manage;
        public DragButton5 fish, shrimp, panFish, panShrimp, lemon, sauceFish, sauceLobster, lettuce, soup, machine, coke;
        public DragOrderFood5 fishPlate, lobsterPlate, bowl, glass;
    }

    static DragButton5 Button5(Transform parent, DragButton5.Function f)
    {
        var b = SceneBuilder.Wire(Add<DragButton5>(f.ToString(), parent));
        b.FoodID = f;
        return b;
    }

    static GameObject Clock5(Transform parent, TimeCooking5.FoodOption option)
    {
        var clock = SceneBuilder.Wire(Add<TimeCooking5>("Clock", parent, false));
        clock._foodOption = option;
        return clock.gameObject;
    }

    static Spine.Unity.SkeletonGraphic[] Spine(Transform parent, string name) => new[] { Add<Spine.Unity.SkeletonGraphic>(name, parent, false) };

    public static Seafood SeafoodKitchen(int level = 195)
    {
        GameSetting.Round_Pan_Num = GameSetting.Square_Pan_Num = GameSetting.Dish_Hotdog_Num = GameSetting.CokeMachineUp = GameSetting.SoupMachineUp = 1;
        GameSetting.FishUp = GameSetting.ShrimpUp = GameSetting.MazineUp = GameSetting.Soda3Up = GameSetting.SaladsUp = 1;
        GameSetting.LemondUp = GameSetting.Lettuce2Up = GameSetting.SoupUp2 = 1;
        var k = new Seafood { manage = Level(level) };
        var root = k.manage.transform;
        var art = SceneBuilder.Wire(Add<FoodManager5>("FoodManager5", root));
        art.List_Food = new GameObject[4];
        for (int i = 0; i < 4; i++) art.List_Food[i] = SceneBuilder.Prefab<MoveOrder5>(art.transform);
        Add<ShowOrderSeafood>("ShowOrderSeafood", root);
        art.SpineFishCook = Spine(root, "FishCook");
        art.SpineLobsterCook = Spine(root, "LobsterCook");

        k.fishPlate = Add<DragOrderFood5>("FishPlate", root);
        art.SpineDishFish = Spine(k.fishPlate.transform, "FishSpine");
        k.lobsterPlate = Add<DragOrderFood5>("LobsterPlate", root);
        k.lobsterPlate._listFoodOrder = DragOrderFood5.ListFood.ShrimpOrder;
        art.SpineDishLobster = Spine(k.lobsterPlate.transform, "ShrimpSpine");
        k.manage.ListDish_Bugger = new[] { k.fishPlate.gameObject };
        k.manage.ListDish_Hotdog = new[] { k.lobsterPlate.gameObject };

        k.bowl = Add<DragOrderFood5>("Soup0", root, false);
        k.bowl._listFoodOrder = DragOrderFood5.ListFood.Soup;
        k.bowl.gameObject.AddComponent<Image>();
        k.bowl.gameObject.AddComponent<Fried>();
        k.manage.Fried = new[] { k.bowl.gameObject };

        k.glass = SceneBuilder.Wire(Add<DragOrderFood5>("Coke", root));
        k.glass._listFoodOrder = DragOrderFood5.ListFood.Coke;
        Add<Image>("Glass", k.glass.transform);
        k.manage.ClockCoke = Clock5(k.glass.transform, TimeCooking5.FoodOption.Coke);
        k.manage.Soda = k.glass.gameObject;

        k.panFish = Button5(root, DragButton5.Function.PanFish);
        k.manage.Clock_Round = new[] { Clock5(k.panFish.transform, TimeCooking5.FoodOption.Fish) };
        k.manage.Round_Pan = new[] { k.panFish.gameObject };
        k.panShrimp = Button5(root, DragButton5.Function.PanShrimp);
        k.manage.Clock_Square = new[] { Clock5(k.panShrimp.transform, TimeCooking5.FoodOption.Shrimp) };
        k.machine = Button5(root, DragButton5.Function.Machine);
        k.manage.ClockMachine = Clock5(k.machine.transform, TimeCooking5.FoodOption.Machine);
        k.fish = Button5(root, DragButton5.Function.Fish);
        k.shrimp = Button5(root, DragButton5.Function.Shrimp);
        k.lemon = Button5(root, DragButton5.Function.Lemond);
        k.sauceFish = Button5(root, DragButton5.Function.SauceFish);
        k.sauceLobster = Button5(root, DragButton5.Function.SauceLobster);
        k.lettuce = Button5(root, DragButton5.Function.Lettuces);
        k.soup = Button5(root, DragButton5.Function.Soup);
        k.coke = Button5(root, DragButton5.Function.Coke);
        return k;
    }
}
