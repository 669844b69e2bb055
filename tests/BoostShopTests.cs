using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Boosts, lives, rewards, ads and the shop (issue 11).</summary>
public class BoostShopTests : GameTest
{
    static T Add<T>(string name = null, Transform parent = null, bool active = true) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = SceneBuilder.Wire(go.AddComponent<T>());
        go.SetActive(active);
        return c;
    }

    static Transform Canvas()
    {
        var sound = new GameObject("SoundManager");
        SceneBuilder.Wire(sound.AddComponent<SoundManager>()).audio = sound.AddComponent<AudioSource>();
        return new GameObject("Canvas").transform;
    }

    static bool Shown(string prefab) => Object.FindObjectsOfType<Transform>().Any(t => t.name.StartsWith(prefab) && t.gameObject.activeInHierarchy);

    [Fact]
    public void PreLevelBoostIsChosenWithACountAndLockedBeforeItsLevel()
    {
        Canvas();
        GameSetting.Num_Levels = 8;
        PlayerPrefs.SetInt("NumberDoubleCoin", 2);
        var x2 = Add<BoostDoubleCoin>();
        x2.ClickUsed();
        Assert.True(GameConstan.doubleCoin);
        Assert.True(GameSetting.useBoost2);
        Assert.Equal("1", x2.numberText.text);
        Assert.Equal(2, GameConstan.GetNumberDoubleCoin());

        var cook = Add<BoostFastCook>();
        Assert.True(cook.btnBuyBoost.activeSelf);
        cook.ClickUsed();
        Assert.False(GameConstan.fastCooking);
        Assert.False(GameSetting.useBoost3);

        GameSetting.Num_Levels = 4;
        x2.gameObject.SetActive(false);
        x2.gameObject.SetActive(true);
        Assert.True(x2.imageLock.gameObject.activeSelf);
        Assert.False(x2.itemBoost.gameObject.activeSelf);
        Assert.False(GameConstan.doubleCoin);
    }

    [Fact]
    public void ThreeBoostersCostTheDatabasePriceOrOpenTheShop()
    {
        InstallDatabases();
        var canvas = Canvas();
        Add<TimerHeart>();
        Engine.Step();
        GameSetting.Num_Levels = 8;
        var x2 = Add<BoostDoubleCoin>();
        x2.popupBuy = Add<BuyBoostIap>("BuyBoostIap", canvas, false).gameObject;
        GameConstan.AddGem(20);
        x2.ClickBuy();
        var popup = x2.popupBuy.GetComponent<BuyBoostIap>();
        Assert.Equal("12", popup.txtPrice.text);
        popup.ClickBuy();
        Engine.Run(1);
        Assert.Equal(8, GameConstan.GetGem());
        Assert.Equal(3, GameConstan.GetNumberDoubleCoin());
        Assert.Equal("3", x2.numberText.text);
        Assert.False(popup.gameObject.activeSelf);

        popup.gameObject.SetActive(true);
        popup.ClickBuy();
        Assert.Equal(8, GameConstan.GetGem());
        Assert.True(Shown("IAPScreen"));

        MapScene.TopBar();
        Add<BoostFastCook>();
        var buy = Add<BuyBoost>();
        buy.kindBoost = "FastCook";
        buy.ClickBuyBoost();
        Assert.Equal(3, GameConstan.GetGem());
        Assert.Equal(3, GameConstan.GetNumberFastCook());
    }

    [Fact]
    public void HeartsRegenerateUpToTheCapAndALossOrAQuitCostsOneUnlessUnlimited()
    {
        InstallDatabases();
        var canvas = Canvas();
        PlayerPrefs.SetInt("BoostShopHeart", 1);
        PlayerPrefs.SetInt("PlayerHeart", 3);
        PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.AddSeconds(-2000).ToString());
        PlayerPrefs.SetFloat("timeCountHeart", 600);
        Add<TimerHeart>();
        MapScene.TopBar();
        Engine.Step();
        Assert.Equal(4, GameConstan.GetHeart());
        Engine.Run(1010, 1);
        Assert.Equal(5, GameConstan.GetHeart());
        Engine.Run(2000, 1);
        Assert.Equal(5, GameConstan.GetHeart());

        TimerHeart.Sub_1Heart();
        Assert.Equal(4, GameConstan.GetHeart());
        TimerHeart.OnSetInfiniteHeart();
        Engine.Step();
        Assert.Equal(GameSupport.HEART_INFINITE.FREE_BY_IAP, TimerHeart.heartInfinite);
        TimerHeart.Sub_1Heart();
        Assert.Equal(4, GameConstan.GetHeart());
        var left = System.DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART")) - System.DateTime.Now;
        Assert.InRange(left.TotalMinutes, 29, 30.1);

        TimerHeart.heartInfinite = GameSupport.HEART_INFINITE.NONE;
        GameSetting.Num_Levels = 12;
        PlayerPrefs.SetInt("Levels", 12);
        var lost = Add<LostHeart>("LostHeart", canvas);
        lost.BackMap();
        Engine.Step();
        Assert.Equal(3, GameConstan.GetHeart());
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void FiveHeartsCostFiveGemsAndARewardAddsOne()
    {
        var canvas = Canvas();
        PlayerPrefs.SetInt("PlayerHeart", 0);
        GameConstan.AddGem(7);
        var lost = Add<LostHeart>("LostHeart", canvas);
        lost.BuyHeart();
        Assert.Equal(5, GameConstan.GetHeart());
        Assert.Equal(2, GameConstan.GetGem());
        lost = Add<LostHeart>("LostHeart", canvas);
        lost.BuyHeart();
        Engine.Step();
        Assert.Equal(5, GameConstan.GetHeart());
        Assert.True(Shown("IAPScreen"));

        var reward = Add<UIRewardHeart>("UIRewardHeart", canvas, false);
        reward.prefabRewardHeart = Add<UIRewardIAP>("label", new GameObject("prefabs").transform).gameObject;
        reward.prefabRewardHeart.transform.parent.gameObject.SetActive(false);
        reward.gameObject.SetActive(true);
        Engine.Run(0.5f);
        Assert.Equal(6, GameConstan.GetHeart());
        Assert.Equal(1, reward.parentEffect.childCount);
    }

    [Fact]
    public void LuckyBoxGrantsTheSlotItsRollFallsInByTheDatabasePercents()
    {
        InstallDatabases();
        Canvas();
        Add<TimerHeart>();
        Engine.Step();
        PlayerPrefs.SetInt("Levels", 20);
        int seed = Enumerable.Range(0, 500).First(s => { Random.InitState(s); int r = Random.Range(0, 100); return r > 80 && r <= 90; });
        Random.InitState(seed);
        var box = Add<UIDailyReward>("UIDailyReward", null, false);
        box.gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        var icon = (Image)typeof(UIDailyReward).GetField("iconLuckyBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
        icon.gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        box.gameObject.SetActive(true);
        Assert.Equal(1, GameConstan.GetNumberDoubleCoin());
        Assert.Equal(0, GameConstan.GetCoin());
    }

    [Fact]
    public void NoAdIsReadySoWatchingGrantsNothing()
    {
        Canvas();
        GameSetting.NumberWatchAds = 5;
        Add<ShowRewardedVideoScript>();
        var ad = Add<WatchAd>();
        ad.ReWardPopUp.SetActive(false);
        ad.WatchVideo();
        Engine.Run(6);
        Assert.Equal(0, GameConstan.GetGem());
        Assert.False(PlayerPrefs.HasKey("numberWatchAdsOnMapInDay"));
        Assert.False(ad.ReWardPopUp.activeSelf);
        Assert.True(ad.loadAdBlue.activeSelf);
    }

    [Fact]
    public void TheStoreRefusesEveryPurchaseAndOnlyAHandedPurchaseGrantsItsPack()
    {
        InstallDatabases();
        var canvas = Canvas();
        var ui = new GameObject("UIManager");
        ui.SetActive(false);
        ui.AddComponent<UIManager>().uiEffectHandle = SceneBuilder.Prefab<UIEffectHandle>(ui.transform);
        ui.SetActive(true);
        Add<TimerHeart>();
        Add<UIIAPHandle>("UIIAPHandle", canvas);
        Add<StarterPackControler>("StarterPack", canvas);
        var info = Add<IAPInfo>("IAPInfo", canvas);
        info.popupErorrIAP.SetActive(false);
        var store = IAPControler.instance;
        Engine.Step();
        Assert.True(IAPControler.isInitDone);

        store.BuyProductID(IAPControler.productGemPack2);
        store.BuyProductID(IAPControler.productGemPack6x5);
        Engine.Run(1);
        Assert.Equal(0, GameConstan.GetGem());
        Assert.False(PlayerPrefs.HasKey("keyBuyedIAP"));
        Assert.False(PlayerPrefs.HasKey("TIME_INFINITE_HEART"));
        Assert.False(info.popupErorrIAP.activeSelf);

        System.Action<string> buy = id => { store.BuyProductID(id); store.ProcessPurchase(new UnityEngine.Purchasing.PurchaseEventArgs(new UnityEngine.Purchasing.Product(id, UnityEngine.Purchasing.ProductType.Consumable))); };
        buy(IAPControler.productGemPack2);
        Engine.Run(1);
        Assert.Equal(550, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("keyBuyedIAP"));
        var left = System.DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART")) - System.DateTime.Now;
        Assert.InRange(left.TotalMinutes, 29, 30.1);

        buy(IAPControler.productBundle1);
        Engine.Run(1);
        Assert.Equal(650, GameConstan.GetGem());
        Assert.Equal(2, GameConstan.GetNumberDoubleCoin());
        Assert.Equal(2, GameConstan.GetNumberFastCook());

        buy(IAPControler.productStarterPack);
        Engine.Run(1);
        buy(IAPControler.productStarterPack);
        Engine.Run(1);
        Assert.Equal(950, GameConstan.GetGem());
        Assert.Equal(4000, GameConstan.GetCoin());
        Assert.Equal(1, PlayerPrefs.GetInt("is_buy_starter_pack"));

        store.ProcessPurchase(new UnityEngine.Purchasing.PurchaseEventArgs(new UnityEngine.Purchasing.Product(IAPControler.productGemPack4x3, UnityEngine.Purchasing.ProductType.Consumable)));
        Assert.True(GameSetting.hasPromo);
        Assert.Equal(7500, GameSetting.modelRewardProme.whisk);
    }

    [Fact]
    public void BoostShopShowsTheHeartsAndPutsAnotherBoostOnSale()
    {
        var canvas = Canvas();
        PlayerPrefs.SetInt("is_buy_life", 1);
        PlayerPrefs.SetInt("PlayerHeart", 4);
        PlayerPrefs.SetString("ITEM_SALE_BOOST", "Boost2");
        var prefab = Add<BoostShopControler>("BoostShop", new GameObject("prefabs").transform);
        foreach (var kind in new[] { KindBoost.Boost1, KindBoost.Boost2, KindBoost.Boost3 })
        {
            var item = Add<ItemBoostShop>(kind.ToString(), prefab.transform);
            item.kind_Boost = kind;
            prefab.listItemBoostShop.Add(item);
        }
        prefab.transform.parent.gameObject.SetActive(false);
        UnityEngine.Resources.registered["Prefab/gamePlay/BoostShop"] = prefab.gameObject;

        GameSetting.BoostShopShow();
        var shop = BoostShopControler.instance;
        Assert.Equal("4", shop.numberHeart.text);
        Assert.False(shop.btnBuy.activeSelf);
        shop.OnInitDataItem();
        for (int seed = 0; seed < 10; seed++)
        {
            Random.InitState(seed);
            var sale = shop.OnGetRandomItem();
            Assert.Contains(sale, new[] { KindBoost.Boost1, KindBoost.Boost3 });
            shop.OnShowSales(sale);
            Assert.Equal(new[] { sale == KindBoost.Boost1, false, sale == KindBoost.Boost3 }, shop.listItemBoostShop.Select(i => i.sale.activeSelf));
        }

        shop.closeBoostShop();
        Engine.Run(0.5f);
        Assert.False(shop.gameObject.activeSelf);
    }

    [Fact]
    public void HappinessTasksPayTheirRewardOnceAfterTheirCountdownAndResetNextDay()
    {
        InstallDatabases();
        var canvas = Canvas();
        PlayerPrefs.SetInt("TUTORIAL_DAILY_HAPPINESS", 1);
        var go = new GameObject("UIDailyHappiness");
        go.SetActive(false);
        go.transform.SetParent(canvas, false);
        var panel = SceneBuilder.Wire(go.AddComponent<UIDailyHappiness>());
        panel.imgBlack.gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        SceneBuilder.Wire(panel.uiCountDown);
        panel.prefabReward = Add<UIRewardDailyHappiness>("reward", new GameObject("prefabs").transform).gameObject;
        panel.prefabReward.transform.parent.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            panel.listItemHappiness.Add(Add<ItemHappiness>("item" + i, panel.panelObject.transform));
            panel.listItemHappiness[i].btnClaim.gameObject.AddComponent<Image>();
        }
        go.SetActive(true);
        Engine.Step();
        var items = panel.listItemHappiness;
        Assert.Equal("x150", items[1].txtReward.text);
        Assert.False(items[4].btnClaim.enabled);

        items[0].btnClaim.onClick.Invoke();
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.False(items[0].btnClaim.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("ItemDailyHappinessDone1"));

        items[1].btnClaim.onClick.Invoke();
        Engine.Step();
        Assert.True(panel.uiCountDown.gameObject.activeSelf);
        Assert.Equal("00:30", panel.uiCountDown.txtTime.text);
        Assert.Equal(100, GameConstan.GetCoin());
        SceneBuilder.Set(panel.uiCountDown, "dateCount", System.DateTime.Now);
        Engine.Run(1);
        Assert.Equal(250, GameConstan.GetCoin());
        Assert.False(panel.uiCountDown.gameObject.activeSelf);

        PlayerPrefs.SetString("TIME_DAILY_HAPPINESS", System.DateTime.Now.AddSeconds(-1).ToString());
        Engine.Run(1);
        Assert.False(PlayerPrefs.HasKey("ItemDailyHappinessDone1"));
        Assert.True(items[0].btnClaim.enabled);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void GroceriesServeEveryOrderAndHappyHourRefillsPatienceEachForOneCharge()
    {
        var canvas = Canvas();
        GameSetting.Num_Levels = 20;
        GameSetting.isFinish = 1;
        GameSetting.TIME_CUS = 60;
        GameSetting.PercentTimeBar = 25;
        GameSetting.timeStopBoost = 10;
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        var manage = Add<GameManage>("Panel", canvas);
        manage.popupBuyError.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        Add<TopBar>("TopBar");
        var food = Add<UIGamePlay>().food_cupcake = Add<MoveFoodCupCake>(null, new GameObject().transform).gameObject;
        food.AddComponent<Image>();
        food.transform.parent.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            var player = Add<PlayerController>("Customer" + i, manage.transform, false);
            player.idFood = new int[3];
            player.objInitFood.AddComponent<MenuOrder>().listFood = new Image[0];
            player._OrderBanner.AddComponent<Image>();
            var bar = player._OrderBanner.AddComponent<CountTimeOrder>();
            bar.img = player._OrderBanner.GetComponent<Image>();
            SceneBuilder.Set(player, "_countTimeOrder", bar);
            player.isOrder = i > 0;
            player._timeLeft = 50;
            player.idFood[0] = i;
            manage._List_Player.Add(player);
        }
        var serve = Add<BoostServeFast>("BoostServeFast", canvas);
        var happy = Add<BoostStopTime>("BoostStopTime", canvas);
        Engine.Step();

        serve.ClickUsed();
        Assert.Equal(2, PlayerPrefs.GetInt("BoostFastFood"));
        Assert.All(manage._List_Player, p => Assert.Equal(0, p.idFood[0]));

        manage._List_Player[1]._timeLeft = 50;
        happy.ClickUsed();
        Assert.Equal(2, PlayerPrefs.GetInt("BoostTimeCharacter"));
        Assert.True(manage._List_Player.All(p => p.usedBoostTime));
        Assert.Equal(0, manage._List_Player[1]._timeLeft);
        Assert.True(manage._List_Player[1].spineHappyhour.activeSelf);
        Engine.Run(9);
        Assert.True(manage._List_Player[1].usedBoostTime);
        Engine.Run(2);
        Assert.False(manage._List_Player[1].usedBoostTime);

        PlayerPrefs.SetInt("BoostFastFood", 0);
        serve.Refresh();
        serve.ClickUsed();
        Assert.True(serve.popupBuyBoost.activeSelf);
    }

    [Fact]
    public void SecondChanceClimbsThePriceLadderAndMoreCustomersArePaidInGems()
    {
        InstallDatabases();
        var canvas = Canvas();
        Add<TimerHeart>();
        Add<BackgroudMusic>();
        GameSetting.Num_Levels = 20;
        GameSetting.Num_Class = 2;
        var manage = Add<GameManage>("Panel", canvas);
        manage._gameLose.SetActive(false);
        Add<TopBar>("TopBar").iconCoins.gameObject.AddComponent<Image>();
        GameConstan.AddGem(30);
        var fix = Add<BoostFixError>("BoostFixError", canvas, false);
        foreach (var price in new[] { "10", "15" })
        {
            fix.gameObject.SetActive(true);
            Engine.Step();
            Assert.Equal(price, fix.txtNumberBuy.text);
            Assert.Equal(GameSetting.GameState.isPause, GameSetting._gameState);
            fix.ClickUsed();
            Engine.Run(1);
            Assert.False(fix.gameObject.activeSelf);
            Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        }
        Assert.Equal(5, GameConstan.GetGem());
        Assert.True(GameSetting.isBuyNM);

        fix.gameObject.SetActive(true);
        fix.ClickUsed();
        Engine.Run(1);
        Assert.Equal(5, GameConstan.GetGem());
        Assert.True(Shown("ConfirmIAP"));
        fix.Closed();
        Engine.Run(1);
        Assert.True(manage._gameLose.activeSelf);

        GameConstan.AddGem(10);
        var more = Add<NeedBuyCus>("NeedBuyCus", canvas, false);
        manage._CusBuyTime = more.gameObject;
        SceneBuilder.Set(more, "star", new[] { new GameObject().AddComponent<Image>(), new GameObject().AddComponent<Image>() });
        more.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal(GameSetting.GameState.isPause, GameSetting._gameState);
        more.BuyNeedMoreCus();
        Assert.Equal(5, GameConstan.GetGem());
        Assert.False(more.gameObject.activeSelf);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
    }

    [Fact]
    public void RewardEffectFliesToTheTopBarAndTheBalancesShownUpdate()
    {
        var canvas = Canvas();
        var bar = MapScene.TopBar();
        Engine.Step();
        var prefabs = new GameObject("prefabs").transform;
        var effect = Add<UIEffectCoinGem>("UIEffectCoinGem", prefabs);
        effect.prefabReward = Add<UIRewardIAP>("UIRewardIAP", prefabs).gameObject;
        prefabs.gameObject.SetActive(false);
        var handle = Add<UIIAPHandle>("UIIAPHandle", canvas);
        SceneBuilder.Set(handle, "prefabEffectCoinGem", effect.gameObject);
        GameConstan.AddCoin(4000);
        GameConstan.AddGem(300);
        Assert.Equal("0", bar.txtGems.text);

        handle.OnPlayEffect(4000, 300);
        Engine.Run(5);
        Assert.True(GameSupport.GameSupportUI.playingEffectIAP);
        Engine.Run(10);
        Assert.Equal("300", bar.txtGems.text);
        Assert.Equal("4000", bar.txtCoins.text);
        Assert.False(GameSupport.GameSupportUI.playingEffectIAP);
        Assert.Null(Object.FindObjectOfType<UIEffectCoinGem>());
    }
}
