/*
 * Builds small sushi and seafood kitchens out of new GameObjects, wiring the parts the tests use
 * and returning them in a Sushi or Seafood holder indexed by button function. Level sets the
 * static level settings, creates the sound, top bar and gameplay UI objects, and puts GameManage
 * under an inactive Canvas. Tests add customers with Customer, and any tutorial, between building
 * a kitchen and calling Open. Tap and Serve then drive the kitchen through the event system.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;
using B4 = DragButton4.Function;
using B5 = DragButton5.Function;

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

    /// <summary>
    /// Creates the named objects as a chain, each a child of the one before, and returns the
    /// deepest one.
    /// </summary>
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

    /// <summary>
    /// All taps happen in the same frame, in the order given.
    /// </summary>
    public static void Tap(params Component[] cs)
    {
        foreach (var c in cs) EventSystem.Press(c.gameObject);
    }

    /// <summary>
    /// Unlike Tap, steps the engine after each dish so one serving has settled before the next.
    /// </summary>
    public static void Serve(params Component[] dishes)
    {
        foreach (var d in dishes)
        {
            Tap(d);
            Engine.Step();
        }
    }

    /// <summary>
    /// Activating the Canvas starts everything below it together, after the test has added its
    /// customers.
    /// </summary>
    public static void Open(GameManage manage) => manage.transform.parent.gameObject.SetActive(true);

    /// <summary>The kitchen goes under the inactive Canvas; Open activates it.</summary>
    static GameManage Level(int level)
    {
        // Level, finish goal, burger dish count and both food ids are all set to 1, and the burn
        // time to 5; tests change isFinish afterwards to pick a goal rule.
        GameSetting.Num_Levels = level;
        LevelScreen.SetData();
        GameSetting.isFinish = GameSetting.Dish_Bugger_Num = GameSetting.FoodID1 = GameSetting.FoodID2 = 1;
        GameConstan.TimeBurnItem = 5;
        var sound = Add<SoundManager>("SoundManager", null);
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        SceneBuilder.Wire(Add<TopBar>("TopBar", null));
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay", null));
        var canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        var manage = SceneBuilder.Wire(Add<GameManage>("Panel", canvas.transform));
        manage.tag = "GameController";
        // The lose, buy-time and buy-error panels start hidden, so an active _gameLose later
        // signals a lost level.
        foreach (var panel in new[] { manage._gameLose, manage._CusBuyTime, manage.popupBuyError }) panel.SetActive(false);
        return manage;
    }

    /// <summary>A waiting customer as GameManage sends them.</summary>
    public static PlayerController Customer(GameManage manage, float waited, params int[] order)
    {
        // The customer starts inactive until Open. waited goes into _timeLeft, and the drink test
        // shows that the larger value is served first. Three order slots and an empty MenuOrder
        // are added before the customer is registered in _List_Player.
        var player = SceneBuilder.Wire(Add<PlayerController>("Customer", manage.transform, false));
        player.idFood = order;
        player._timeLeft = waited;
        player.tag = "Player";
        for (int i = 0; i < 3; i++) Child(player.MenuOrder, "slot" + i);
        player.objInitFood.AddComponent<MenuOrder>().listFood = new Image[0];
        manage._List_Player.Add(player);
        return player;
    }

    public class Sushi
    {
        public GameManage manage;
        public Dictionary<B4, DragButton4> button = new Dictionary<B4, DragButton4>();
        public ItemFood mat;
        public DragOderFood4 plate, bowl, cup;
        public TapMenu menu;
        public DragButton4 this[B4 f] => button[f];
    }

    /// <summary>
    /// Uses TimeCooking4 when option is a TimeCooking4.FoodOption; any other enum is cast through
    /// object to TimeCooking5.FoodOption, which throws for a different enum type. The clock starts
    /// inactive unless active is true.
    /// </summary>
    static GameObject Clock<T>(Component parent, T option, bool active = false) where T : System.Enum
    {
        var go = Child(parent.transform, "Clock");
        go.SetActive(active);
        if (option is TimeCooking4.FoodOption o4) SceneBuilder.Wire(go.AddComponent<TimeCooking4>())._foodOption = o4;
        else SceneBuilder.Wire(go.AddComponent<TimeCooking5>())._foodOption = (TimeCooking5.FoodOption)(object)option;
        return go;
    }

    public static Sushi SushiKitchen(int level = 140)
    {
        // The default level is 140; the four order prefabs come first, and only the last carries
        // SushiOrder.
        var k = new Sushi { manage = Level(level) };
        var root = k.manage.transform;
        var art = Add<FoodManage4>("FoodManage4", root);
        art.spriteAtlas = new[] { new SpriteAtlas() };
        art.List_Food = new GameObject[4];
        for (int i = 0; i < 4; i++) art.List_Food[i] = SceneBuilder.Prefab<MoveOrder4>(root);
        art.List_Food[3].AddComponent<SushiOrder>();

        k.mat = SceneBuilder.Wire(Add<ItemFood>("Mat", root));
        k.mat.animate.enabled = false;
        k.mat.spriteAtlasSushi = new SpriteAtlas();

        k.plate = Add<DragOderFood4>("Plate0", root, false);
        foreach (var part in new[] { "Sushi", "wasabi", "ginger", "dish" })
            SceneBuilder.Set(k.plate, part.ToLower(), Add<Image>(part, k.plate.transform, part == "dish").gameObject);
        k.plate.spriteAtlasSushi = new[] { new SpriteAtlas(), new SpriteAtlas() };
        k.manage.ListDish_Bugger = new[] { k.plate.gameObject };
        k.manage.Bugger = new[] { k.plate.gameObject.AddComponent<Image>() };

        foreach (var f in new[] { B4.PanSushi, B4.PanSoup, B4.Tea, B4.Dish, B4.Rice, B4.Seaweed, B4.Tuna, B4.Salmon, B4.Avocado, B4.Wasabi, B4.Onion })
        {
            var b = k.button[f] = SceneBuilder.Wire(Add<DragButton4>(f.ToString(), root));
            b.FoodID = f;
            b.gameObject.AddComponent<Image>();
        }
        // riceCook[0] is the Rice button itself, so the button stays hidden until rice is taken
        // from the pan.
        k.mat.riceCook = new[] { k[B4.Rice].gameObject, Child(root, "rice1"), Child(root, "rice2") };
        foreach (var r in k.mat.riceCook) r.SetActive(false);
        k[B4.PanSushi].animationSkeleton = new[] { SceneBuilder.Wire(Add<CookRice>("CookRice", root, false)).gameObject };
        k.manage.Round_Pan = new[] { k[B4.PanSushi].gameObject };
        k.manage.Clock_Round = new[] { Clock(k[B4.PanSushi], TimeCooking4.FoodOption.Sushi) };
        k[B4.PanSoup].animationSkeleton = new[] { SceneBuilder.Wire(Add<CookSoup>("CookSoup", root, false)).gameObject };
        k.manage.ClockMachine = Clock(k[B4.PanSoup], TimeCooking4.FoodOption.Soup);
        k.bowl = Add<DragOderFood4>("Soup0", root, false);
        k.bowl._listFoodOrder = DragOderFood4.ListFood.Soup;
        k.bowl.gameObject.AddComponent<Image>();
        SceneBuilder.Wire(k.bowl.gameObject.AddComponent<SoupControl>());
        k.manage.Fried = new[] { k.bowl.gameObject };

        k.cup = Add<DragOderFood4>("Cup", root);
        k.cup._listFoodOrder = DragOderFood4.ListFood.Tea;
        Add<Image>("Glass", k.cup.transform);
        var machine = SceneBuilder.Wire(Add<CookTea>("CookTea", root));
        SceneBuilder.Set(machine, "dragOrder", k.cup);
        k.cup.skeletonTea = machine.gameObject;
        // The tea clock starts active with the tea machine set on it, so the cup fills soon after
        // Open.
        k.manage.ClockCoke = Clock(k.cup, TimeCooking4.FoodOption.Tea, true);
        SceneBuilder.Set(k.manage.ClockCoke.GetComponent<TimeCooking4>(), "cookTeaControl", machine);
        k.manage.Soda = k.cup.gameObject;

        k.menu = SceneBuilder.Wire(Add<TapMenu>("Menu", root));
        var entries = new GameObject[10];
        for (int i = 0; i < 10; i++) entries[i] = Add<Image>("menu" + i, root).gameObject;
        SceneBuilder.Set(k.menu, "menuSushi", entries);
        // The menu panel starts closed; the menu test opens it with a mouse-down message.
        k.menu.transform.Find("panelMenu").gameObject.SetActive(false);
        return k;
    }

    public class Seafood
    {
        public GameManage manage;
        public Dictionary<B5, DragButton5> button = new Dictionary<B5, DragButton5>();
        public DragOrderFood5 fishPlate, lobsterPlate, bowl, glass;
        public DragButton5 this[B5 f] => button[f];
    }

    /// <summary>
    /// One inactive SkeletonGraphic in a one-element array, the form FoodManager5's spine fields
    /// take.
    /// </summary>
    static Spine.Unity.SkeletonGraphic[] Spine(Transform parent, string name) => new[] { Add<Spine.Unity.SkeletonGraphic>(name, parent, false) };

    public static Seafood SeafoodKitchen(int level = 195)
    {
        // The default level is 195. Spine graphics are created for the fish and lobster cooking
        // and for each plate.
        var k = new Seafood { manage = Level(level) };
        var root = k.manage.transform;
        var art = SceneBuilder.Wire(Add<FoodManager5>("FoodManager5", root));
        art.List_Food = new GameObject[4];
        for (int i = 0; i < 4; i++) art.List_Food[i] = SceneBuilder.Prefab<MoveOrder5>(root);
        art.SpineFishCook = Spine(root, "FishCook");
        art.SpineLobsterCook = Spine(root, "LobsterCook");

        k.fishPlate = Add<DragOrderFood5>("FishPlate", root);
        art.SpineDishFish = Spine(k.fishPlate.transform, "FishSpine");
        k.lobsterPlate = Add<DragOrderFood5>("LobsterPlate", root);
        // Only the lobster plate is switched to shrimp orders; the fish plate keeps its default
        // order list.
        k.lobsterPlate._listFoodOrder = DragOrderFood5.ListFood.ShrimpOrder;
        art.SpineDishLobster = Spine(k.lobsterPlate.transform, "ShrimpSpine");
        // The fish plate fills the burger dish slot and the lobster plate the hotdog dish slot.
        k.manage.ListDish_Bugger = new[] { k.fishPlate.gameObject };
        k.manage.ListDish_Hotdog = new[] { k.lobsterPlate.gameObject };

        k.bowl = Add<DragOrderFood5>("Soup0", root, false);
        k.bowl._listFoodOrder = DragOrderFood5.ListFood.Soup;
        k.bowl.gameObject.AddComponent<Image>();
        k.bowl.gameObject.AddComponent<Fried>();
        k.manage.Fried = new[] { k.bowl.gameObject };

        // Unlike the sushi tea, the coke clock starts inactive.
        k.glass = SceneBuilder.Wire(Add<DragOrderFood5>("Coke", root));
        k.glass._listFoodOrder = DragOrderFood5.ListFood.Coke;
        Add<Image>("Glass", k.glass.transform);
        k.manage.ClockCoke = Clock(k.glass, TimeCooking5.FoodOption.Coke);
        k.manage.Soda = k.glass.gameObject;

        foreach (var f in new[] { B5.PanFish, B5.PanShrimp, B5.Machine, B5.Fish, B5.Shrimp, B5.Lemond, B5.SauceFish, B5.SauceLobster, B5.Lettuces, B5.Soup, B5.Coke })
        {
            k.button[f] = SceneBuilder.Wire(Add<DragButton5>(f.ToString(), root));
            k.button[f].FoodID = f;
        }
        k.manage.Clock_Round = new[] { Clock(k[B5.PanFish], TimeCooking5.FoodOption.Fish) };
        k.manage.Round_Pan = new[] { k[B5.PanFish].gameObject };
        k.manage.Clock_Square = new[] { Clock(k[B5.PanShrimp], TimeCooking5.FoodOption.Shrimp) };
        k.manage.ClockMachine = Clock(k[B5.Machine], TimeCooking5.FoodOption.Machine);
        return k;
    }
}
