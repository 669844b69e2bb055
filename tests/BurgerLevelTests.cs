/*
 * Builds the burger level's scenes in code and drives them through a simulated clock and simulated
 * presses, then checks GameSetting statics, PlayerPrefs keys, active flags and the loaded Scene.
 * Level builds the minimal Canvas/Panel with SoundManager and TopBar. Kitchen and BurgerKitchen
 * add the plate, pan, soda glass, ingredient buttons and seated customers, and Win and Lost attach
 * the end panels. Much of the state is static and shared (GameSetting, IndexFood, each tutorial's
 * isTutorial flag), so each test sets those values and saved keys first, then builds the scene,
 * then advances Engine time or presses objects.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The burger level's end and its one-time overlays (scene 3).</summary>
public class BurgerLevelTests : GameTest
{
    /// <summary>
    /// Creates a named GameObject holding one new component. SetParent with worldPositionStays
    /// false keeps local coordinates, and a null parent leaves the object at the scene root.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Nests one new GameObject per name, each a child of the previous one, and returns the
    /// deepest. With no names it returns root's own GameObject. The hints test uses it to build
    /// paths such as Customer/Character9(Clone)/handNoel.
    /// </summary>
    static GameObject Chain(Transform root, params string[] names)
    {
        foreach (var n in names)
        {
            var go = new GameObject(n);
            go.transform.SetParent(root, false);
            root = go.transform;
        }
        return root.gameObject;
    }

    /// <summary>
    /// Writes the level number and isFinish before anything is built, so the wired components and
    /// later frames run with them. The trash theory shows isFinish deciding the outcome: with 5 the
    /// closed hint loses the level, with 1 it does not.
    /// </summary>
    internal static GameManage Level(int level, int isFinish)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = isFinish;
        return Level();
    }

    /// <summary>The level (Canvas/Panel) and its bar, at the level already loaded.</summary>
    static GameManage Level()
    {
        // Starts every level in the playing state. Tests that need a paused level overwrite this
        // after building.
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        var sound = Add<SoundManager>("SoundManager");
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        // The Panel hangs under a fresh Canvas root. Some objects are placed beside the Panel
        // under that Canvas, and popup checks expect a parent named "Canvas".
        var manage = SceneBuilder.Wire(Add<GameManage>("Panel", new GameObject("Canvas").transform));
        // The lose panel starts hidden, so its activeSelf later tells a test whether the level was
        // lost.
        manage._gameLose.SetActive(false);
        SceneBuilder.Wire(Add<TopBar>("TopBar"));
        return manage;
    }

    /// <summary>
    /// Attaches an AnimationWin under the Panel with a hidden GameWin panel and an inactive coin
    /// Image placed into its prefabEffect member by name. It is wired only after these are set.
    /// </summary>
    internal static AnimationWin Win(GameManage manage)
    {
        var win = Add<AnimationWin>("AnimationWin", manage.transform);
        win.gameWin = new GameObject("GameWin");
        win.gameWin.SetActive(false);
        win.gameWin.AddComponent<GameWin>();
        var coin = new GameObject("coin", typeof(Image));
        coin.SetActive(false);
        SceneBuilder.Set(win, "prefabEffect", coin);
        return SceneBuilder.Wire(win);
    }

    /// <summary>
    /// Level 16 is also the saved "Levels" value, which is why a win here advances it to 17.
    /// </summary>
    [Fact]
    public void WinBanksThePantryShareAndTheWinPanelRecordsTheLevel()
    {
        PlayerPrefs.SetInt("LevelUnlock", 40);
        // With the pantry marked as unlocked and changeCoinPantry off, the pantry total is not
        // held at the cap that the next test uses.
        PlayerPrefs.SetInt("first_time_unlock_pantry", 1);
        PlayerPrefs.SetInt("Levels", 16);
        PlayerPrefs.SetInt("totalCoinPantry", 100);
        GameSetting.PercentTotalCoin = 10;
        GameSupport.GameData.changeCoinPantry = false;
        var manage = Level(16, 1);
        GameSetting.Current_Coins = 200;
        // A burn hint open at the moment of winning must be closed and destroyed by the win.
        TutorialBurn.isTutorial = true;
        Add<TutorialBurn>("TutorialBurn", manage.transform);
        var win = Win(manage);
        // One second after the win, the game is over and the pantry has gone from 100 to 320, but
        // the win panel is still hidden.
        Engine.Run(1);

        Assert.Equal(GameSetting.GameState.isGameover, GameSetting._gameState);
        Assert.Equal(320, GameSupport.GameData.totalCoinPantry);
        Assert.False(TutorialBurn.isTutorial);
        Assert.Null(Object.FindObjectOfType<TutorialBurn>());
        Assert.False(win.gameWin.activeSelf);

        // By about 4.1 s the GameWin panel has replaced the animation. The level is saved with 1
        // star and LevelUp16 of 2, and coins rise from 200 to 220 with the 10 percent setting.
        Engine.Run(3.1f);
        Assert.True(win.gameWin.activeSelf);
        Assert.False(win.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("numberStar16"));
        Assert.Equal(17, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelUp16"));
        Assert.Equal(220, GameConstan.GetCoin());
    }

    [Fact]
    public void PantryIsCappedUntilUnlockedAndItsCoinsFlyBeforeTheWinPanel()
    {
        PlayerPrefs.SetInt("LevelUnlock", 40);
        PlayerPrefs.SetInt("totalCoinPantry", 100);
        // A zero percent share means the player's coins stay at 200 at the end.
        GameSetting.PercentTotalCoin = 0;
        GameSetting.totalCoinPantryLevel2 = 250;
        // No first_time_unlock_pantry key is saved here, and with this flag on the pantry stops at
        // totalCoinPantryLevel2: 100 plus the earned coins would pass 250, but 250 is expected.
        GameSupport.GameData.changeCoinPantry = true;
        var manage = Level(20, 1);
        GameSetting.Current_Coins = 200;
        var win = Win(manage);
        Engine.Run(2.5f);

        Assert.Equal(250, GameSupport.GameData.totalCoinPantry);
        // At 2.5 s the coin effect has put 8 children under parentEffect, and the win panel is
        // still held back while they fly.
        Assert.Equal(8, win.transform.Find("parentEffect").childCount);
        Engine.Run(5);
        Assert.False(win.gameWin.activeSelf);

        // The panel is still hidden at 7.5 s and visible by 8.5 s.
        Engine.Run(1);
        Assert.True(win.gameWin.activeSelf);
        Assert.Equal(200, GameConstan.GetCoin());
        // Restores the flag to off, the value the first test also sets.
        GameSupport.GameData.changeCoinPantry = false;
    }

    [Fact]
    public void FirstDayEndsWhenTheHandCollectsTheFourthCoin()
    {
        var manage = Level(1, 1);
        // Four coin objects stand in the day's coins. Only the fourth, index 3, is expected to be
        // collected by the hand.
        manage.coins = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            manage.coins[i] = Add<CoinsEffect>("Coins" + i, manage.transform).gameObject;
        }
        var tutorial = Add<TutorialController>("Tutorial", manage.transform);
        TutorialController.isTutorial = true;
        // Step 5 is the step at which pressing the hand ends the first-day tutorial.
        TutorialController.CurrentStep = 5;
        var hand = Add<HandPointer>("hand", tutorial.transform);

        // Called directly with null event data, so the hand's handler must not need pointer
        // details at this step.
        hand.OnPointerDown(null);

        Assert.False(manage.coins[3].activeSelf);
        Assert.True(manage.coins[2].activeSelf);
        Assert.False(TutorialController.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDay1"));
    }

    [Fact]
    public void HintsResumeThePlayAndAreSavedAsSeen()
    {
        var manage = Level(4, 1);
        // The hint is opened over a paused game, and finishing it must restore isPlaying.
        GameSetting._gameState = GameSetting.GameState.isPause;
        TutorialCustomer.isTutorial = true;
        var customer = Add<TutorialCustomer>("TutorialCustomer", manage.transform);
        customer.FinishTutorial();
        Assert.False(TutorialCustomer.isTutorial);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        Assert.False(customer.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCustomer"));

        // The Noel hand sits under the Canvas, beside the Panel, while the VIP hand sits under the
        // Panel. Finishing each tutorial must find and destroy its own hand.
        var noelHand = Chain(manage.transform.parent, "Customer", "Character9(Clone)", "handNoel");
        var vipHand = Chain(manage.transform, "Customer", "CharacterVipEndless(Clone)", "handNoel");
        var vip = SceneBuilder.Wire(Add<TutorialVipEndless>("TutorialVipEndless", manage.transform));
        vip.Tutorial = new[] { new GameObject("step0"), new GameObject("step1") };
        var noel = Add<TutorialNoel>("TutorialNoel", manage.transform);
        // A single frame is enough for both tutorials to start and raise their static flags.
        Engine.Step();
        Assert.True(TutorialNoel.isTutorial);
        Assert.True(TutorialVipEndless.isTutorial);
        // SetStep(1) hides step 0 and shows step 1.
        vip.SetStep(1);
        Assert.False(vip.Tutorial[0].activeSelf);
        Assert.True(vip.Tutorial[1].activeSelf);

        noel.Finish();
        vip.Finish();
        Engine.Step();
        // Assert.False on a GameObject uses UnityEngine.Object's bool conversion, which is false
        // once the object is destroyed, so these lines check that both hands are gone.
        Assert.False(noelHand);
        Assert.False(vipHand);
        Assert.False(TutorialNoel.isTutorial);
        Assert.False(TutorialVipEndless.isTutorial);
        Assert.Null(Object.FindObjectOfType<TutorialNoel>());
        Assert.Null(Object.FindObjectOfType<TutorialVipEndless>());
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialNoel"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialVipEndless"));
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(1, false)]
    public void TrashHintLosesANoTrashLevelWhenClosed(int isFinish, bool lost)
    {
        // Level 7 is the no-trash level. isFinish 5 makes closing the trash hint count as a loss,
        // while 1 only resumes play.
        var manage = Level(7, isFinish);
        GameSetting._gameState = GameSetting.GameState.isPause;
        var trash = SceneBuilder.Wire(Add<TutorialTrash>("TutorialTrash", manage.transform));
        trash.Tutorial = new[] { new GameObject("step0"), new GameObject("step1") };
        // The first frame opens the hint on step 0 alone.
        Engine.Step();
        Assert.True(TutorialTrash.isTutorial);
        Assert.True(trash.Tutorial[0].activeSelf);
        Assert.False(trash.Tutorial[1].activeSelf);

        trash.FinishTutorial();

        Assert.Equal(lost, manage._gameLose.activeSelf);
        Assert.False(TutorialTrash.isTutorial);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialTrash"));
    }

    [Fact]
    public void ShopAndOfflinePopupOpenOnDemandAndALoadGoesBehindTheLoadingScreen()
    {
        // UIGamePlayHandle is given its shop and loading prefabs before Wire, so the wiring and
        // the first frame can build from them.
        var handle = Add<UIGamePlayHandle>("UIGamePlayHandle");
        var shop = Add<ShopManager>("IAPScreen");
        shop.gameObject.SetActive(false);
        shop.iapInfo = SceneBuilder.Wire(shop.gameObject.AddComponent<IAPInfo>());
        handle.prefabIAPScreen = shop.gameObject;
        handle.prefabLoading = SceneBuilder.Wire(Add<LoadingAnimation>("loading")).gameObject;
        SceneBuilder.Wire(handle);
        // After one frame the shop exists, hidden, as a child of canvasIAPScreen.
        Engine.Step();

        Assert.False(handle.shopManager.gameObject.activeSelf);
        Assert.Equal(handle.canvasIAPScreen.transform, handle.shopManager.transform.parent);
        // default(IAP_TAB) is the enum's zero value. Opening the shop makes it active at unit
        // scale.
        handle.OnShowShop(default(IAP_TAB));
        Assert.True(handle.shopManager.gameObject.activeSelf);
        Assert.Equal(Vector3.one, handle.shopManager.transform.localScale);

        // The offline popup and the loading screen both end up under canvasParent, giving the two
        // children. One tenth of a second later scene 2 is loaded.
        handle.OnShowNoInternet();
        handle.OnLoadSceneAsync(2);
        Assert.Equal(2, handle.canvasParent.transform.childCount);
        Engine.Run(0.1f);
        Assert.Equal(2, Scene);
    }

    // The burger kitchen: one plate, one pan, the bun/meat/cheese buttons, customers resting by their seats.
    static T Button<T>(string name, Transform parent, System.Action<T> set = null) where T : Component
    {
        // The object stays inactive while its component is added and set. Unity defers Awake and
        // OnEnable on inactive objects until activation, so the set callback always runs first.
        var go = new GameObject(name, typeof(Image));
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Prefab children go under a holder that BurgerKitchen keeps inactive, so these templates
    /// never run as live objects.
    /// </summary>
    static GameObject Prefab<T>(string name, Transform holder) where T : Component
    {
        var go = new GameObject(name, typeof(Image));
        go.transform.SetParent(holder, false);
        SceneBuilder.Wire(go.AddComponent<T>());
        return go;
    }

    /// <summary>
    /// TIME_CUS 20 sets a customer's patience. In the hungry-customer test the sad face shows at 10
    /// s and the customer leaves at 20 s, and 80% of 20 gives the 16 expected in the cake tutorial.
    /// Dish_Bugger_Num and Round_Pan_Num of 1 match the one plate and one pan built below.
    /// </summary>
    internal static GameManage Kitchen(int level, int isFinish, int customers = 1)
    {
        InstallDatabases();
        LevelScreen.SetDataBurger();
        GameSetting.Dish_Bugger_Num = GameSetting.Round_Pan_Num = 1;
        GameSetting.CUS_NUM = customers;
        GameSetting.TIME_CUS = 20;
        GameSetting.PercentTimeBar = 100;
        GameSetting.STAR1 = 10;
        GameSetting.NUM_FOOD = 7;
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = isFinish;
        return BurgerKitchen(customers);
    }

    /// <summary>The burger kitchen (scene 3) at the level already loaded, with customers resting by their seats.</summary>
    internal static GameManage BurgerKitchen(int customers)
    {
        // Burn time 4: meat is done after 3.2 s on the pan and burns when it stays about 4 s
        // longer, as the burn theory uses.
        GameConstan.TimeBurnItemBurger = 4;
        var manage = Level();
        // The Panel carries the "GameController" tag.
        manage.gameObject.tag = "GameController";
        manage._CusBuyTime.SetActive(false);
        manage._gameWin.SetActive(false);
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay"));
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        var food = Add<FoodManage>("FoodManage", manage.transform);
        food.List_Food = new GameObject[6];
        food.List_Food_Order = new GameObject[7];
        // One loop fills both arrays: indices 0 to 5 get dish and order prefabs, and index 6 gets
        // only an order prefab.
        for (int i = 0; i < 7; i++)
        {
            if (i < 6) food.List_Food[i] = Prefab<MoveOrder1>("Dish" + i, holder.transform);
            food.List_Food_Order[i] = Prefab<MenuOrder>("Order" + i, holder.transform);
        }
        food.Trash = Add<SkeletonGraphic>("Trash", manage.transform);
        Add<ShowOrderBurger>("ShowOrder", manage.transform);
        Add<IndexFood>("IndexFood", manage.transform);

        var plate = Button<DragOderFood>("Plate0", manage.transform);
        food.SpineBurger = new[] { Add<SkeletonGraphic>("BurgerSpine", plate.transform) };
        // The pan's FoodID is PanMeat, which sets it apart from the ingredient buttons that are
        // also DragButtons.
        var pan = Button<DragButton>("Pan0", manage.transform, d => d.FoodID = DragButton.Function.PanMeat);
        food.Meat = new[] { Add<SkeletonGraphic>("MeatSpine", pan.transform) };
        var clock = Button<TimeCooking>("Clock", pan.transform);
        SceneBuilder.Wire(clock).audio = clock.gameObject.AddComponent<AudioSource>();
        // Each list holds a single entry, which matches the plate and pan counts of 1 set in
        // Kitchen.
        manage.ListDish_Bugger = new[] { plate.gameObject };
        manage.Bugger = new[] { plate.GetComponent<Image>() };
        manage.Clock_Round = new[] { clock.gameObject };
        manage.Meat = new[] { food.Meat[0].gameObject.AddComponent<Image>() };
        // The glass is a DragOderFood marked as Coke. Its clock is a separate TimeCooking with the
        // Coke option, and manage.ClockCoke points to it.
        var glass = Button<DragOderFood>("Glass", manage.transform, d => d._listFoodOrder = DragOderFood.ListFood.Coke);
        glass.glassSpine = Add<SkeletonGraphic>("GlassSpine", glass.transform);
        glass.machineSpine = Add<SkeletonGraphic>("Machine", glass.transform);
        var soda = Button<TimeCooking>("Clock", glass.transform, t => t._foodOption = TimeCooking.FoodOption.Coke);
        SceneBuilder.Wire(soda).audio = soda.gameObject.AddComponent<AudioSource>();
        manage.Soda = glass.gameObject;
        manage.ClockCoke = soda.gameObject;
        // Tests find these buttons by the enum name plus "Button", for example "Bun1Button" and
        // "ChesseButton", exactly as the enum spells them.
        foreach (var f in new[] { DragButton.Function.Bun1, DragButton.Function.Meat, DragButton.Function.Chesse, DragButton.Function.Coke })
        {
            Button<DragButton>(f + "Button", manage.transform, d => d.FoodID = f).gameObject.SetActive(true);
        }
        // The plate and pan are switched on last, after all their references are filled in.
        plate.gameObject.SetActive(true);
        pan.gameObject.SetActive(true);

        manage.Customers = new GameObject[customers];
        manage.Seats = new Transform[customers];
        // Seats lie at x = 3, 4, and so on, while every customer starts at x = -5 under the
        // Canvas. Each customer must walk in, which is why tests run several seconds before anyone
        // orders.
        for (int i = 0; i < customers; i++)
        {
            var seat = SceneBuilder.Wire(Add<ListOrder>("Seat" + i, manage.transform));
            seat.transform.position = new Vector3(3 + i, 0, 0);
            // The seat's Coins object comes from Wire. It gets a CoinsEffect and is hidden until a
            // customer pays.
            seat.Coins.AddComponent<CoinsEffect>();
            seat.Coins.SetActive(false);
            var player = Button<PlayerController>("Customer" + i, manage.transform.parent);
            player.transform.position = new Vector3(-5, 0, 0);
            player.animationSpine = player.gameObject.AddComponent<SkeletonAnimation>();
            player.gameObject.AddComponent<MeshRenderer>();
            var bar = Add<CountTimeOrder>("Banner", player.transform);
            SceneBuilder.Wire(bar).img = bar.gameObject.AddComponent<Image>();
            player._OrderBanner = bar.gameObject;
            player.idFood = new int[3];
            SceneBuilder.Wire(player);
            // Four empty slots are placed under the customer's MenuOrder after wiring.
            for (int j = 0; j < 4; j++) new GameObject("slot" + j).transform.SetParent(player.MenuOrder, false);
            manage.Customers[i] = player.gameObject;
            manage.Seats[i] = seat.transform;
        }
        return manage;
    }

    /// <summary>
    /// Queues one order id through the IndexFood statics, runs 5 s so the first customer can reach
    /// its seat and order, and returns that customer. The following test expects only 7 to be left
    /// in listOrderFood once order 2 is taken.
    /// </summary>
    static PlayerController Seated(GameManage manage, int order)
    {
        IndexFood.isCall = true;
        IndexFood.listOrderFood.Add(order);
        IndexFood.listOrderFoodSave.Add(7);
        Engine.Run(5);
        return manage._List_Player[0];
    }

    [Fact]
    public void ACustomerWalksInOrdersFromTheDaysListAndLeavesHungry()
    {
        // With isFinish 6, a customer leaving hungry ends in the lose panel with error type 3.
        var manage = Kitchen(2, 6);
        var player = Seated(manage, 2);

        Assert.True(player.isOrder);
        Assert.True(player._OrderBanner.activeSelf);
        Assert.Equal(new[] { 2, 0, 0 }, player.idFood);
        Assert.Equal(new[] { 7 }, IndexFood.listOrderFood);
        Assert.True(manage.Seats[0].GetComponent<ListOrder>().checkCus);
        var bar = player._countTimeOrder;
        // Half of the 20 s patience shows the sad sprite, and the full 20 s makes the customer
        // leave hungry and frees the seat.
        Engine.Run(10);
        Assert.Equal(bar.barSad, bar.img.sprite);

        Engine.Run(10);
        Assert.True(PlayerController.hungry);
        Assert.False(player._OrderBanner.activeSelf);
        Assert.Equal(1, SupportTracking.cus_out_hungry);
        Assert.Equal(1, GameManage.num_customer);
        Assert.False(manage.Seats[0].GetComponent<ListOrder>().checkCus);
        // The customer disappears within 6.5 s of leaving, and the loss follows.
        Engine.Run(6.5f);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(manage._gameLose.activeSelf);
        Assert.Equal(3, GameSetting.numTypeError);
    }

    [Fact]
    public void CookAndServeABurgerAndASodaPaysTheDatabasePricesDoubled()
    {
        var manage = Kitchen(2, 1);
        // doubleCoin doubles the burger pay: the expected total is 12 from the soda plus 2 × (5 +
        // 4), which is 30.
        GameConstan.doubleCoin = true;
        // Order 6 asks for idFood {1, 8, 0}. Pressing the glass starts the soda (idFood 0, clock
        // shown), and Current_Coins already reads 12 at that point.
        var player = Seated(manage, 6);
        var pan = manage.Clock_Round[0].transform.parent.GetComponent<DragButton>();
        var plate = manage.ListDish_Bugger[0].GetComponent<DragOderFood>();
        var glass = manage.Soda.GetComponent<DragOderFood>();
        Assert.Equal(new[] { 1, 8, 0 }, player.idFood);
        EventSystem.Press(glass.gameObject);
        Assert.Equal(12, GameSetting.Current_Coins);
        Assert.Equal(0, glass.idFood);
        Assert.True(manage.ClockCoke.activeSelf);

        EventSystem.Press(GameObject.Find("Bun1Button"));
        EventSystem.Press(GameObject.Find("MeatButton"));
        // Bun, then meat, then a press on the pan puts the plate into state 1. After 3.2 s the
        // soda is ready (idFood 8), and a second pan press moves the cooked meat onto the burger,
        // giving state 2 and hiding the pan clock.
        EventSystem.Press(pan.gameObject);
        Assert.Equal(1, manage.SetState_ListDish_Bugger["Bugger0"]);
        Engine.Run(3.2f);
        Assert.Equal(8, glass.idFood);
        EventSystem.Press(pan.gameObject);
        Assert.Equal(2, manage.SetState_ListDish_Bugger["Bugger0"]);
        Assert.False(manage.Clock_Round[0].activeSelf);

        // Serving from the plate pays, resets the plate to state 0 and tags the customer
        // "PlayerDone". The served dish stays under the plate for less than a second before the
        // seat's coins, with a bonus of 3, appear.
        EventSystem.Press(plate.gameObject);
        Assert.Equal(12 + 2 * (5 + 4), GameSetting.Current_Coins);
        Assert.Equal(0, manage.SetState_ListDish_Bugger["Bugger0"]);
        Assert.Equal("PlayerDone", player.tag);
        Assert.NotNull(plate.GetComponentInChildren<MoveOrder1>());
        Engine.Run(1);
        Assert.Null(plate.GetComponentInChildren<MoveOrder1>());
        Assert.True(manage.Seats[0].GetComponent<ListOrder>().Coins.activeSelf);
        Assert.Equal(1, GameSetting.Current_Cus);
        Assert.Equal(3, manage.Seats[0].GetComponent<ListOrder>().Coins.GetComponent<CoinsEffect>().bonus);
    }

    /// <summary>
    /// Places an inactive prefab under a given path in Resources.registered, so a load of that path
    /// by the code under test returns it.
    /// </summary>
    static void Register<T>(string path) where T : Component
    {
        var holder = new GameObject("Resources");
        holder.SetActive(false);
        Resources.registered[path] = Prefab<T>(path, holder.transform);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MeatLeftOnThePanBurnsAndLosesANoBurnLevelOnceItsHintIsDone(bool seen)
    {
        if (seen) PlayerPrefs.SetInt("TutorialBurn", 1);
        Register<TutorialBurn>("Prefab/Tutorial/TutorialBurn");
        var manage = Kitchen(4, 4);
        // With no customers, only the pan can change the level's outcome.
        GameSetting.CUS_NUM = 0;
        var pan = manage.Clock_Round[0].transform.parent.GetComponent<DragButton>();
        Engine.Step();
        // Meat alone goes onto the pan, without a bun.
        EventSystem.Press(GameObject.Find("MeatButton"));
        Engine.Run(3.2f);
        Assert.True(pan.MeatCompletel);
        // After 4.2 s more the meat has burnt. If the hint was seen before, the no-burn level is
        // lost at once. Otherwise the hint opens, pauses the game and holds off the loss.
        Engine.Run(4.2f);

        Assert.True(pan.burn);
        Assert.True(GameSetting.hasBurn);
        Assert.False(manage.Clock_Round[0].activeSelf);
        Assert.Equal(seen, manage._gameLose.activeSelf);
        Assert.Equal(!seen, TutorialBurn.isTutorial);
        Assert.Equal(seen ? GameSetting.GameState.isPlaying : GameSetting.GameState.isPause, GameSetting._gameState);

        // Pressing the burnt pan bins the meat and clears its spine. From here the level counts as
        // lost with error type 1 whether or not the hint was shown, and the hint is saved and
        // destroyed.
        EventSystem.Press(pan.gameObject);
        Engine.Step();
        Assert.False(pan.burn);
        Assert.True(GameSetting.hasBin);
        Assert.Equal(0, manage.SetState_Round_Pan["Meat0"]);
        Assert.False(pan.transform.Find("MeatSpine").gameObject.activeSelf);
        Assert.True(manage._gameLose.activeSelf);
        Assert.Equal(1, GameSetting.numTypeError);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialBurn"));
        Assert.Null(Object.FindObjectOfType<TutorialBurn>());
    }

    [Theory]
    [InlineData(false, 5)]
    [InlineData(true, 5)]
    [InlineData(true, 1)]
    public void ASecondQuickTapBinsUnwantedFoodAndLosesANoTrashLevel(bool seen, int isFinish)
    {
        if (seen) PlayerPrefs.SetInt("TutorialTrash", 1);
        Register<TutorialTrash>("Prefab/Tutorial/TutorialTrash");
        var manage = Kitchen(7, isFinish);
        GameSetting.CUS_NUM = 0;
        var plate = manage.ListDish_Bugger[0].GetComponent<DragOderFood>();
        Engine.Run(1);
        // The plate is forced to hold a finished burger with idFood 1 while no customer wants it.
        manage.SetState_ListDish_Bugger["Bugger0"] = 2;
        plate.idFood = 1;
        // A single press keeps the food. A second press within 0.3 s sends it to the bin, plays
        // the trash spine's "Bin" animation and empties the plate.
        EventSystem.Press(plate.gameObject);
        Assert.Equal(1, plate.idFood);
        Engine.Run(0.3f);
        EventSystem.Press(plate.gameObject);

        Assert.Equal(0, plate.idFood);
        Assert.Equal(0, manage.SetState_ListDish_Bugger["Bugger0"]);
        Assert.Equal("Bin", FoodManage.instance.Trash.AnimationName);
        // The loss comes only when the hint was already seen and isFinish is 5. An unseen hint
        // opens instead of a loss.
        Assert.Equal(seen && isFinish == 5, manage._gameLose.activeSelf);
        Assert.Equal(!seen, TutorialTrash.isTutorial);
    }

    /// <summary>
    /// Builds the GameLost panel hidden, with three star images and an icon, and wires it. Canvas
    /// and Button are added to skip5Gem and btnSkip after wiring, since Wire creates those objects.
    /// The panel then replaces _gameLose, and TopBar opens it, with one frame run.
    /// </summary>
    static GameLost Lost(int level)
    {
        var manage = Level(level, 1);
        SceneBuilder.Wire(Add<ShowInterstitialScript>("Ads"));
        SceneBuilder.Wire(Add<BackgroudMusic>("Music"));
        SceneBuilder.Wire(Add<UIGamePlay>("UIGamePlay"));
        var go = new GameObject("GameLost");
        go.SetActive(false);
        go.transform.SetParent(manage.transform, false);
        var lost = go.AddComponent<GameLost>();
        lost.imgStar = new[] { Add<Image>("star0", go.transform), Add<Image>("star1", go.transform), Add<Image>("star2", go.transform) };
        SceneBuilder.Set(lost, "iconTypeLv", new GameObject("icon", typeof(Image)));
        SceneBuilder.Wire(lost);
        lost.skip5Gem.AddComponent<Canvas>();
        lost.btnSkip.AddComponent<Button>();
        manage._gameWin.SetActive(false);
        manage._gameLose = go;
        TopBar.instance.CallGameLost();
        Engine.Step();
        return lost;
    }

    [Fact]
    public void LostPanelTakesAHeartShowsTheStarsAndBackGoesToTheMap()
    {
        // LevelUp12 of 2 is expected to fill the second star and leave the third empty.
        PlayerPrefs.SetInt("LevelUp12", 2);
        var lost = Lost(12);
        Assert.Equal(GameConstan.maxHeart - 1, GameConstan.GetHeart());
        Assert.Equal(lost.spriteStarFull, lost.imgStar[1].sprite);
        Assert.Equal(lost.spriteStarEmpty, lost.imgStar[2].sprite);
        Assert.Equal(GameSetting.GameState.isGameover, GameSetting._gameState);
        Assert.Equal(1, PlayerPrefs.GetInt("indextGameLost"));

        lost.BackMap();
        Engine.Step();
        Assert.Equal(2, Scene);
    }

    [Theory]
    [InlineData(false, 4)]
    [InlineData(true, 2)]
    public void ReplayAfterAnEarlyLossGoesThroughTheUpgradeTutorialOnce(bool seen, int scene)
    {
        // Replaying level 7 with progress at 8 and the lost tutorial unseen goes to scene 4 and
        // raises hasTutorialLost. Once the tutorial is seen, replay goes to scene 2.
        PlayerPrefs.SetInt("Levels", 8);
        PlayerPrefs.SetInt("LevelUnlock", 15);
        if (seen) PlayerPrefs.SetInt("TutorialLost", 1);
        Lost(7).Replay();
        Engine.Step();
        Assert.Equal(scene, Scene);
        Assert.Equal(!seen, TutorialUpgrade.hasTutorialLost);
    }

    [Theory]
    [InlineData(true, 200, 18)]
    [InlineData(false, 13, 2)]
    public void SkipForGemsRecordsTheLevelAndLoadsTheNextScene(bool upgradeSeen, int level, int scene)
    {
        // The skip costs 10 of the 20 gems and records the level as if it were won: 1 star,
        // LevelUp 2, Levels + 1. Level 200 with the upgrade tutorial seen loads scene 18, and
        // level 13 without it loads scene 2.
        GameSetting.gemSkipGame = 10;
        GameConstan.AddGem(20);
        PlayerPrefs.SetInt("Levels", level);
        if (upgradeSeen) PlayerPrefs.SetInt("TutorialUpgrade", 1);
        Lost(level).ButtonSkip();
        Engine.Step();

        Assert.Equal(scene, Scene);
        Assert.Equal(10, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("numberStar" + level));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelUp" + level));
    }

    [Theory]
    [InlineData(true, "Prefab/gamePlay/IAPScreen")]
    [InlineData(false, "Prefab/NoInternet")]
    public void SkipWithTooFewGemsOpensTheShopOrTheOfflinePopup(bool online, string popup)
    {
        GameSetting.gemSkipGame = 10;
        // Nine gems is one short of the cost, so the skip spends nothing and saves no stars.
        GameConstan.AddGem(9);
        var shown = new GameObject(popup);
        shown.SetActive(false);
        Resources.registered[popup] = shown;
        if (!online) Application.internetReachability = NetworkReachability.NotReachable;
        Lost(9).ButtonSkip();
        Engine.Step();

        Assert.Equal(9, GameConstan.GetGem());
        Assert.False(PlayerPrefs.HasKey("numberStar9"));
        // Unity names instantiated copies with a "(Clone)" suffix, so the popup is matched by
        // prefix. Exactly one copy must exist, and it must sit under the Canvas.
        var open = System.Linq.Enumerable.Single(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith(popup));
        Assert.Equal("Canvas", open.parent.name);
        // Reachability is set back to online.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// Holds Escape for exactly one frame, waits half a second for the pause popup to appear, and
    /// returns it.
    /// </summary>
    static UIPauseHandle BackKey()
    {
        Input.KeysDown.Add(KeyCode.Escape);
        Engine.Step();
        Input.KeysDown.Clear();
        Engine.Run(0.5f);
        return Object.FindObjectOfType<UIPauseHandle>();
    }

    [Fact]
    public void BackKeyPausesTheLevelNoResumesAndYesLeavesTheGame()
    {
        Level(5, 1);
        Register<UIPauseHandle>("Prefab/UIPause");
        // Reading DataManager.Instance makes it exist before the back key is pressed.
        DataManager.Instance.ToString();
        // Pressing No leaves the game paused with timeScale 0 for now. One second later the popup
        // is gone and play resumes at timeScale 1.
        BackKey().btnNo.onClick.Invoke();
        Assert.True(DataManager.showPauseUI);
        Assert.Equal(GameSetting.GameState.isPause, GameSetting._gameState);
        Assert.Equal(0, Time.timeScale);

        Engine.Run(1);
        Assert.Null(Object.FindObjectOfType<UIPauseHandle>());
        Assert.False(DataManager.showPauseUI);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        Assert.Equal(1, Time.timeScale);

        BackKey().btnYes.onClick.Invoke();
        // Yes leaves the game through the Android activity call recorded in
        // AndroidJavaObject.Called.
        Assert.Contains("moveTaskToBack", string.Join(",", AndroidJavaObject.Called));
    }

    [Fact]
    public void GoalPopupShowsTheGoalThenHandsOverToTheKitchenTutorial()
    {
        // CUS_NUM 12 is the goal shown as "x12".
        GameSetting.CUS_NUM = 12;
        var manage = Level(1, 1);
        var tutorial = SceneBuilder.Wire(Add<TutorialController>("Tutorial", manage.transform));
        tutorial.Tutorial = new[] { new GameObject("step0"), new GameObject("step1") };
        var go = new GameObject("GoalPopup");
        go.SetActive(false);
        go.transform.SetParent(manage.transform, false);
        var goal = SceneBuilder.Wire(go.AddComponent<GoalPopup>());
        // The popup starts 900 units up and is expected to settle at the origin by 1.1 s.
        goal.transform.localPosition = new Vector3(0, 900, 0);
        goal.gameObject.SetActive(true);
        Engine.Run(1.1f);
        Assert.True(TutorialController.isTutorial);
        Assert.Equal("x12", goal.finish.text);
        Assert.Equal("551 1", goal.levelText.text);
        Assert.Equal(Vector3.zero, goal.transform.localPosition);
        // Hiding step 0 lets the later check show that the popup's closing turns the kitchen
        // tutorial back on.
        tutorial.Tutorial[0].SetActive(false);

        Engine.Run(5);
        Assert.False(goal.gameObject.activeSelf);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        Assert.Null(GameObject.Find("parente"));
    }

    [Fact]
    public void FirstDayTutorialLeadsThroughTwoOrdersAndIsSavedWhenDone()
    {
        var manage = Kitchen(1, 1);
        // Two customers make up the first day. The same customer object is reused for the second
        // order, {2, 0, 0}.
        GameSetting.CUS_NUM = 2;
        var tutorial = SceneBuilder.Wire(Add<TutorialController>("Tutorial", manage.transform));
        tutorial.Tutorial = new GameObject[13];
        for (int i = 0; i < 13; i++) tutorial.Tutorial[i] = new GameObject("step" + i);
        var pan = manage.Clock_Round[0].transform.parent.gameObject;
        var plate = manage.ListDish_Bugger[0];
        // Each cook follows tutorial steps 1 and 2 on the presses, step 3 when the meat is done
        // after 3.2 s, and step 7 once the meat goes onto the burger.
        System.Action cook = () =>
        {
            EventSystem.Press(GameObject.Find("Bun1Button"));
            Assert.Equal(1, TutorialController.CurrentStep);
            EventSystem.Press(GameObject.Find("MeatButton"));
            Assert.Equal(2, TutorialController.CurrentStep);
            Engine.Run(3.2f);
            Assert.Equal(3, TutorialController.CurrentStep);
            EventSystem.Press(pan);
            Assert.Equal(7, TutorialController.CurrentStep);
        };
        Engine.Run(3);
        var first = manage._List_Player[0];
        Assert.Equal(new[] { 1, 0, 0 }, first.idFood);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        cook();
        // The first serve pays 9 and the tutorial keeps going. Collecting the seat's coins and 7 s
        // lead to the second order.
        EventSystem.Press(plate);
        Assert.Equal(9, GameSetting.Current_Coins);
        Assert.True(TutorialController.isTutorial);

        Engine.Run(2);
        EventSystem.Press(manage.Seats[0].GetComponent<ListOrder>().Coins);
        Engine.Run(7);
        Assert.Equal(2, manage.CountCus);
        Assert.Equal(new[] { 2, 0, 0 }, first.idFood);
        cook();
        // The cheese press is step 4, and serving after it ends the tutorial with 20 coins and
        // TutorialDay1 saved.
        EventSystem.Press(GameObject.Find("ChesseButton"));
        Assert.Equal(4, TutorialController.CurrentStep);
        EventSystem.Press(plate);
        Assert.False(TutorialController.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDay1"));
        Assert.Equal(20, GameSetting.Current_Coins);
    }

    [Fact]
    public void TheLongestWaitingCustomerIsServedFirstAndQuickServesCountACombo()
    {
        var manage = Kitchen(2, 1, 2);
        // Both customers arrive after 2 s and order burgers. A 5 s combo window covers two quick
        // serves.
        GameSetting.ListTimeCusRandom = new[] { 2f, 2f };
        GameSetting.timeCoutCombo = 5;
        IndexFood.isCall = true;
        IndexFood.listOrderFood.AddRange(new[] { 1, 1 });
        Engine.Run(6);
        var players = manage.GetPlayer();
        for (int i = 0; i < 2; i++)
        {
            // The first serve must go to players[0] while players[1] still waits, and each serve
            // raises coutCombo. Two burgers at 9 each give 18.
            CookAndServeABurger(manage);
            Assert.Equal("PlayerDone", players[i].tag);
            Assert.Equal(i == 0 ? "Player" : "PlayerDone", players[1].tag);
            Assert.Equal(i + 1, GameManage.coutCombo);
        }
        Assert.Equal(18, GameSetting.Current_Coins);
    }

    [Theory]
    [InlineData(2, "TutorialTimeBar")]
    [InlineData(3, "TutorialCombo")]
    [InlineData(8, "TutorialUseCake")]
    public void LevelTutorialsSeatTheFirstCustomerOrderingAtOnceAndEndOnceWithTheirKey(int level, string key)
    {
        var manage = Kitchen(level, 1);
        var panel = new GameObject("step0");
        // Level 8 uses TutorialBoostGamePlay and the others use TutorialController. Its private
        // Tutorial array is set by name to one panel.
        System.Func<MonoBehaviour> tutorial = () =>
        {
            var t = level == 8 ? (MonoBehaviour)Add<TutorialBoostGamePlay>("TutorialBoost", manage.transform) : Add<TutorialController>("Tutorial", manage.transform);
            SceneBuilder.Set(t, "Tutorial", new[] { panel });
            return t;
        };
        var first = tutorial();
        Engine.Run(1);
        var customer = manage._List_Player[0];
        Assert.True(GameSetting.isTutorial() && panel.activeSelf);
        Assert.True(customer.isOrder && customer._OrderBanner.activeSelf);
        // The cake tutorial's customer waits angry, at 80% of its time, until the tutorial ends.
        Assert.Equal(level == 8 ? 16 : 0, customer._timeLeft);

        // FinishTutorial is sent with the tutorial's save key. Once the key is saved, a newly
        // created tutorial stays off.
        first.SendMessage("FinishTutorial", key);
        Assert.False(GameSetting.isTutorial());
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        tutorial();
        Engine.Step();
        Assert.False(GameSetting.isTutorial());
    }

    /// <summary>
    /// Cooks for 3.2 s, less than the 4 s burn time, then presses the pan to move the meat onto the
    /// burger and presses the plate to serve.
    /// </summary>
    static void CookAndServeABurger(GameManage manage)
    {
        EventSystem.Press(GameObject.Find("Bun1Button"));
        EventSystem.Press(GameObject.Find("MeatButton"));
        Engine.Run(3.2f);
        EventSystem.Press(manage.Clock_Round[0].transform.parent.gameObject);
        EventSystem.Press(manage.ListDish_Bugger[0]);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(3)]
    public void DishAndHeartGoalsAreCountedByServingAndWon(int isFinish)
    {
        // Level 6 with STAR1 2 is won after two burgers when isFinish is 4 or 3. The top bar
        // counts the served dishes "1/2" and "2/2", and the win shows without the buy-time panel.
        var manage = Kitchen(6, isFinish, 2);
        GameSetting.STAR1 = 2;
        GameSetting.ListTimeCusRandom = new[] { 2f, 2f };
        IndexFood.isCall = true;
        IndexFood.listOrderFood.AddRange(new[] { 1, 1 });
        Engine.Run(6);
        CookAndServeABurger(manage);
        Assert.Equal("1/2", TopBar.instance.txtProgress.text);
        CookAndServeABurger(manage);
        Engine.Run(1);
        Assert.Equal("2/2", TopBar.instance.txtProgress.text);
        Assert.True(manage._gameWin.activeSelf);
        Assert.False(manage._CusBuyTime.activeSelf);
    }
}
