using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Boosts, lives, rewards, ads and the shop.</summary>
public class BoostShopTests : GameTest
{
    /// <summary>
    /// Activation comes only after SceneBuilder.Wire, so whatever the component does when activated
    /// sees the wired fields; with active false it waits, as the popups here do, until the test
    /// turns it on.
    /// </summary>
    static T Add<T>(string name = null, Transform parent = null, bool active = true) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var c = SceneBuilder.Wire(go.AddComponent<T>());
        go.SetActive(active);
        return c;
    }

    /// <summary>
    /// The holder is left inactive, so the component under it is never active in the hierarchy and
    /// stays a template; every call makes a new holder.
    /// </summary>
    static T Prefab<T>() where T : Component
    {
        var holder = new GameObject("prefabs");
        holder.SetActive(false);
        return Add<T>(null, holder.transform);
    }

    static Transform Canvas(bool database = false)
    {
        var sound = new GameObject("SoundManager");
        SceneBuilder.Wire(sound.AddComponent<SoundManager>()).audio = sound.AddComponent<AudioSource>();
        var canvas = new GameObject("Canvas").transform;
        if (database)
        {
            InstallDatabases();
            Add<TimerHeart>();
        }
        return canvas;
    }

    /// <summary>
    /// Matches by name prefix, so a clone named IAPScreen(Clone) counts for IAPScreen; objects
    /// inactive in the hierarchy do not.
    /// </summary>
    static bool Shown(string prefab) => Object.FindObjectsOfType<Transform>().Any(t => t.name.StartsWith(prefab) && t.gameObject.activeInHierarchy);
    static int Coins => GameConstan.GetCoin();
    static int Gems => GameConstan.GetGem();
    static int Hearts => GameConstan.GetHeart();

    [Fact]
    public void PreLevelBoostIsChosenWithACountAndLockedBeforeItsLevel()
    {
        Canvas();
        GameSetting.Num_Levels = 8;
        PlayerPrefs.SetInt("NumberDoubleCoin", 2);
        var x2 = Add<BoostDoubleCoin>();
        x2.ClickUsed();
        Assert.True(GameConstan.doubleCoin && GameSetting.useBoost2);
        // The label falls from 2 to 1 while the stored count stays 2, and both flags, doubleCoin
        // and useBoost2, are set.
        Assert.Equal(("1", 2), (x2.numberText.text, GameConstan.GetNumberDoubleCoin()));

        var cook = Add<BoostFastCook>();
        // No FastCook count was stored, so choosing it is expected to show the buy button and
        // leave both of its flags off.
        cook.ClickUsed();
        Assert.True(cook.btnBuyBoost.activeSelf);
        Assert.False(GameConstan.fastCooking || GameSetting.useBoost3);

        GameSetting.Num_Levels = 4;
        // Turning the object off and on runs its activation again, now with level 4, which is
        // expected to lock the boost and clear the double coin chosen before.
        x2.gameObject.SetActive(false);
        x2.gameObject.SetActive(true);
        Assert.True(x2.imageLock.gameObject.activeSelf);
        Assert.False(x2.itemBoost.gameObject.activeSelf || GameConstan.doubleCoin);
    }

    [Fact]
    public void ThreeBoostersCostTheDatabasePriceOrOpenTheShop()
    {
        var canvas = Canvas(true);
        Engine.Step();
        GameSetting.Num_Levels = 8;
        var x2 = Add<BoostDoubleCoin>();
        var popup = Add<BuyBoostIap>(null, canvas, false);
        x2.popupBuy = popup.gameObject;
        GameConstan.AddGem(20);
        // The popup is expected to show 12 for three boosters; 20 gems less 12 leave 8, and the
        // count reads 3 afterwards.
        x2.ClickBuy();
        Assert.Equal("12", popup.txtPrice.text);
        popup.ClickBuy();
        Engine.Run(1);
        Assert.Equal((8, 3, "3"), (Gems, GameConstan.GetNumberDoubleCoin(), x2.numberText.text));
        Assert.False(popup.gameObject.activeSelf);

        popup.gameObject.SetActive(true);
        // With 8 gems left the same price can't be paid, so the balance is unchanged and the
        // IAPScreen shop appears.
        popup.ClickBuy();
        Assert.Equal(8, Gems);
        Assert.True(Shown("IAPScreen"));

        MapScene.TopBar();
        Add<BoostFastCook>();
        var buy = Add<BuyBoost>();
        var gemShop = buy.transform.Find("GemShop").gameObject;
        gemShop.SetActive(false);
        buy.kindBoost = "FastCook";
        // FastCook costs 5 here: 8 gems become 3 and the count 3; the second try with 3 gems pays
        // nothing and opens the gem shop.
        buy.ClickBuyBoost();
        Assert.Equal((3, 3, false), (Gems, GameConstan.GetNumberFastCook(), gemShop.activeSelf));
        buy.gameObject.SetActive(true);
        buy.ClickBuyBoost();
        Assert.Equal((3, 3, true), (Gems, GameConstan.GetNumberFastCook(), gemShop.activeSelf));
    }

    [Fact]
    public void GroceriesServeEveryOrderAndHappyHourRefillsPatienceForItsTenSecondsEachForOneCharge()
    {
        var canvas = Canvas();
        GameSetting.Num_Levels = 20;
        GameSetting.isFinish = 1;
        GameSetting.TIME_CUS = 60;
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        var manage = Add<GameManage>("Panel", canvas);
        manage.popupBuyError.SetActive(false);
        manage._CusBuyTime.SetActive(false);
        Add<TopBar>();
        // The chained assignment gives UIGamePlay its food_cupcake and keeps that same GameObject
        // in food, which then gets an Image.
        var food = Add<UIGamePlay>().food_cupcake = Prefab<MoveFoodCupCake>().gameObject;
        food.AddComponent<Image>();
        for (int i = 0; i < 3; i++)
        {
            var player = Add<PlayerController>("Customer" + i, manage.transform, false);
            player.objInitFood.AddComponent<MenuOrder>().listFood = new Image[0];
            var bar = player._OrderBanner.AddComponent<CountTimeOrder>();
            bar.img = player._OrderBanner.AddComponent<Image>();
            SceneBuilder.Set(player, "_countTimeOrder", bar);
            player.idFood = new[] { i, 0, 0 };
            player.isOrder = i > 0;
            manage._List_Player.Add(player);
        }
        var players = manage._List_Player;
        var serve = Add<BoostServeFast>(null, canvas);
        var happy = Add<BoostStopTime>(null, canvas);
        Engine.Step();

        serve.ClickUsed();
        Assert.Equal(2, PlayerPrefs.GetInt("BoostFastFood"));
        // After one use the stored count reads 2, and every player's first order entry is expected
        // to read 0.
        Assert.All(players, p => Assert.Equal(0, p.idFood[0]));

        players[1]._timeLeft = 50;
        // Customer1 starts with 50 as _timeLeft, which the boost is expected to reset to 0 while
        // its happy-hour animation shows.
        happy.ClickUsed();
        Assert.Equal(2, PlayerPrefs.GetInt("BoostTimeCharacter"));
        Assert.True(players.All(p => p.usedBoostTime) && players[1].spineHappyhour.activeSelf);
        Assert.Equal(0, players[1]._timeLeft);
        // Still active after 9 seconds and over after 11, which brackets the ten seconds the test
        // names.
        Engine.Run(9);
        Assert.True(players[1].usedBoostTime);
        Engine.Run(2);
        Assert.False(players[1].usedBoostTime);

        PlayerPrefs.SetInt("BoostFastFood", 0);
        serve.Refresh();
        serve.ClickUsed();
        Assert.True(serve.popupBuyBoost.activeSelf);
    }

    [Fact]
    public void SecondChanceClimbsThePriceLadderAndMoreCustomersArePaidInGems()
    {
        var canvas = Canvas(true);
        Add<BackgroudMusic>();
        GameSetting.Num_Levels = 20;
        GameSetting.Num_Class = 2;
        var manage = Add<GameManage>("Panel", canvas);
        manage._gameLose.SetActive(false);
        Add<TopBar>().iconCoins.gameObject.AddComponent<Image>();
        GameConstan.AddGem(30);
        var fix = Add<BoostFixError>(null, canvas, false);
        // The price climbs from 10 to 15 on each opening; each pass pauses the game while open and
        // resumes it once closed, taking 30 gems down to 5.
        foreach (var price in new[] { "10", "15" })
        {
            fix.gameObject.SetActive(true);
            Engine.Step();
            Assert.Equal((price, GameSetting.GameState.isPause), (fix.txtNumberBuy.text, GameSetting._gameState));
            fix.ClickUsed();
            fix.ClickUsed(); // a second tap while the popup closes pays nothing more
            Engine.Run(1);
            Assert.Equal((false, GameSetting.GameState.isPlaying), (fix.gameObject.activeSelf, GameSetting._gameState));
        }
        Assert.True(GameSetting.isBuyNM);
        fix.gameObject.SetActive(true);
        // The third try with 5 gems is expected to pay nothing and open ConfirmIAP; closing that
        // shows the lose screen.
        fix.ClickUsed();
        Engine.Run(1);
        Assert.Equal(5, Gems);
        Assert.True(Shown("ConfirmIAP"));
        fix.Closed();
        Engine.Run(1);
        Assert.True(manage._gameLose.activeSelf);

        // 15 gems; buying more customers is expected to take 10, leaving 5, close the popup and
        // resume play.
        GameConstan.AddGem(10);
        var more = Add<NeedBuyCus>(null, canvas, false);
        manage._CusBuyTime = more.gameObject;
        SceneBuilder.Set(more, "star", new[] { new GameObject().AddComponent<Image>(), new GameObject().AddComponent<Image>() });
        more.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal(GameSetting.GameState.isPause, GameSetting._gameState);
        more.BuyNeedMoreCus();
        Assert.Equal((5, false, GameSetting.GameState.isPlaying), (Gems, more.gameObject.activeSelf, GameSetting._gameState));
    }

    [Fact]
    public void BoostShopShowsTheHeartsAndPutsAnotherBoostOnSale()
    {
        Canvas();
        PlayerPrefs.SetInt("is_buy_life", 1);
        PlayerPrefs.SetInt("PlayerHeart", 4);
        PlayerPrefs.SetString("ITEM_SALE_BOOST", "Boost2");
        var prefab = Prefab<BoostShopControler>();
        foreach (var kind in new[] { KindBoost.Boost1, KindBoost.Boost2, KindBoost.Boost3 })
        {
            var item = Add<ItemBoostShop>(null, prefab.transform);
            item.kind_Boost = kind;
            prefab.listItemBoostShop.Add(item);
        }
        // The template is registered under the resource path that GameSetting.BoostShopShow is
        // expected to load.
        Resources.registered["Prefab/gamePlay/BoostShop"] = prefab.gameObject;

        GameSetting.BoostShopShow();
        var shop = BoostShopControler.instance;
        // The stored 4 hearts are shown, and with is_buy_life set the buy button stays hidden.
        Assert.Equal(("4", false), (shop.numberHeart.text, shop.btnBuy.activeSelf));
        shop.OnInitDataItem();
        // Five seeds give varied rolls; each pick must avoid Boost2, the boost stored as already
        // on sale, and only the picked item shows its sale badge.
        for (int seed = 0; seed < 5; seed++)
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
    public void TheStoreRefusesEveryPurchaseAndOnlyAHandedPurchaseGrantsItsPack()
    {
        var canvas = Canvas(true);
        var ui = new GameObject("UIManager");
        ui.SetActive(false);
        ui.AddComponent<UIManager>().uiEffectHandle = SceneBuilder.Prefab<UIEffectHandle>(ui.transform);
        ui.SetActive(true);
        Add<UIIAPHandle>(null, canvas);
        Add<StarterPackControler>(null, canvas);
        var info = Add<IAPInfo>(null, canvas);
        info.popupErorrIAP.SetActive(false);
        var store = IAPControler.instance;
        Engine.Step();
        // Asking the store without a handed purchase grants nothing, sets no keys and shows no
        // error popup.
        store.BuyProductID(IAPControler.productGemPack2);
        store.BuyProductID(IAPControler.productGemPack6x5);
        Engine.Run(1);
        Assert.Equal((0, 0), (Coins, Gems));
        Assert.False(PlayerPrefs.HasKey("keyBuyedIAP") || PlayerPrefs.HasKey("TIME_INFINITE_HEART") || info.popupErorrIAP.activeSelf);

        // A full purchase: the request, then ProcessPurchase with the product, then a second for
        // the reward to land.
        System.Action<string> buy = id =>
        {
            store.BuyProductID(id);
            store.ProcessPurchase(new PurchaseEventArgs(new Product(id, ProductType.Consumable)));
            Engine.Run(1);
        };
        buy(IAPControler.productGemPack2);
        Assert.Equal((0, 550, 1), (Coins, Gems, PlayerPrefs.GetInt("keyBuyedIAP")));
        // The unlimited-hearts end is stored as a date string; 29 to 30.1 minutes left allows for
        // the time the test takes.
        var left = System.DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART")) - System.DateTime.Now;
        Assert.InRange(left.TotalMinutes, 29, 30.1);
        buy(IAPControler.productBundle1);
        Assert.Equal((650, 2, 2), (Gems, GameConstan.GetNumberDoubleCoin(), GameConstan.GetNumberFastCook()));
        buy(IAPControler.productStarterPack);
        buy(IAPControler.productStarterPack);
        // Two starter packs together add 4000 coins and 300 gems, 650 to 950.
        Assert.Equal((4000, 950), (Coins, Gems));

        // Handed without a request first, GemPack4x3 is expected to set a promotion worth 7500
        // whisk.
        store.ProcessPurchase(new PurchaseEventArgs(new Product(IAPControler.productGemPack4x3, ProductType.Consumable)));
        Assert.True(GameSetting.hasPromo);
        Assert.Equal(7500, GameSetting.modelRewardProme.whisk);
    }

    [Fact]
    public void TheShopsPacksShowTheStorePricesAlsoInAShopTheMapOpensLater()
    {
        var info = Add<IAPInfo>(null, Canvas(), false);
        info.txtPrices = new[] { new GameObject("pack1").AddComponent<Text>(), new GameObject("pack2").AddComponent<Text>() };
        info.gameObject.SetActive(true);
        _ = IAPControler.instance;
        Engine.Step();

        Assert.Equal(new[] { "$0.99", "$0.99" }, info.txtPrices.Select(t => t.text));

        var prefab = Prefab<IAPInfo>();
        prefab.name = "IAPScreen";
        prefab.txtPrices = new[] { new GameObject("pack1").AddComponent<Text>() };
        prefab.txtPrices[0].transform.SetParent(prefab.transform, false);
        Resources.registered["Prefab/gamePlay/IAPScreen"] = prefab.gameObject;
        var bar = MapScene.TopBar();
        bar.ShowCoinPopup();
        bar.ShowGemPopup();
        var shops = Object.FindObjectsOfType<IAPInfo>().Where(i => i.name == "IAPScreen(Clone)").ToArray();
        Assert.Equal(new[] { "$0.99", "$0.99" }, shops.Select(i => i.txtPrices[0].text));
    }

    [Fact]
    public void HeartsRegenerateToTheCapALossCostsOneUnlessUnlimitedAndFiveCostFiveGems()
    {
        PlayerPrefs.SetInt("BoostShopHeart", 1);
        PlayerPrefs.SetInt("PlayerHeart", 3);
        // Away 2000 seconds with 600 seconds left on the heart timer; the start is expected to add
        // one heart, 3 to 4.
        PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.AddSeconds(-2000).ToString());
        PlayerPrefs.SetFloat("timeCountHeart", 600);
        var canvas = Canvas(true);
        MapScene.TopBar();
        Engine.Step();
        Assert.Equal(4, Hearts);
        // About 1010 more seconds give the fifth heart, and 2000 more leave it at 5, the cap.
        Engine.Run(1010, 1);
        Assert.Equal(5, Hearts);
        Engine.Run(2000, 1);
        Assert.Equal(5, Hearts);

        TimerHeart.Sub_1Heart();
        // One heart is spent, 5 to 4; with unlimited hearts from a purchase the next loss costs
        // none.
        TimerHeart.OnSetInfiniteHeart();
        Engine.Step();
        Assert.Equal(GameSupport.HEART_INFINITE.FREE_BY_IAP, TimerHeart.heartInfinite);
        TimerHeart.Sub_1Heart();
        Assert.Equal(4, Hearts);
        var timer = Object.FindObjectOfType<TimerHeart>();
        // A pause and a resume with the away time set 1800 seconds back is expected to refill the
        // lost heart.
        timer.SendMessage("OnApplicationPause", true);
        PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.AddSeconds(-1800).ToString());
        timer.SendMessage("OnApplicationPause", false);
        Assert.Equal(5, Hearts);

        TimerHeart.heartInfinite = GameSupport.HEART_INFINITE.NONE;
        GameSetting.Num_Levels = 12;
        PlayerPrefs.SetInt("Levels", 12);
        // From level 12 with unlimited hearts off, leaving costs one heart, 5 to 4, and loads
        // scene 2.
        Add<LostHeart>(null, canvas).BackMap();
        Engine.Step();
        Assert.Equal((4, 2), (Hearts, Scene));

        PlayerPrefs.SetInt("PlayerHeart", 0);
        GameConstan.AddGem(7);
        // With 0 hearts and 7 gems, five hearts cost five gems; the second buy with 2 gems leaves
        // hearts at 5 and opens the shop.
        Add<LostHeart>(null, canvas).BuyHeart();
        Assert.Equal((5, 2), (Hearts, Gems));
        Add<LostHeart>(null, canvas).BuyHeart();
        Engine.Step();
        Assert.Equal(5, Hearts);
        Assert.True(Shown("IAPScreen"));

        var reward = Add<UIRewardHeart>(null, canvas, false);
        reward.prefabRewardHeart = Prefab<UIRewardIAP>().gameObject;
        reward.gameObject.SetActive(true);
        Engine.Run(0.5f);
        // The reward heart goes past the cap, 5 to 6, and one effect is placed under its parent.
        Assert.Equal((6, 1), (Hearts, reward.parentEffect.childCount));
    }

    [Fact]
    public void LuckyBoxGrantsTheSlotItsRollFallsInByTheDatabasePercents()
    {
        Canvas(true);
        Engine.Step();
        PlayerPrefs.SetInt("Levels", 20);
        // Picks the first seed whose first roll from 0 to 99 is 81 to 90, then reseeds so the
        // box's first roll repeats it.
        int seed = Enumerable.Range(0, 500).First(s => { Random.InitState(s); int r = Random.Range(0, 100); return r > 80 && r <= 90; });
        Random.InitState(seed);
        var box = Add<UIDailyReward>(null, null, false);
        box.gameObject.AddComponent<EventTrigger>();
        box.transform.Find("iconLuckyBox").gameObject.AddComponent<EventTrigger>();
        box.gameObject.SetActive(true);
        Assert.Equal((1, 0), (GameConstan.GetNumberDoubleCoin(), Coins));
        // The same roll at level 5 pays 200 coins instead, and the double coin count stays 1.
        PlayerPrefs.SetInt("Levels", 5);
        Random.InitState(seed);
        box.gameObject.SetActive(false);
        box.gameObject.SetActive(true);
        Assert.Equal((1, 200), (GameConstan.GetNumberDoubleCoin(), Coins));
    }

    [Fact]
    public void NoAdIsReadySoWatchingGrantsNothing()
    {
        Canvas();
        GameSetting.NumberWatchAds = 5;
        Add<ShowRewardedVideoScript>();
        var ad = Add<WatchAd>();
        ad.ReWardPopUp.SetActive(false);
        // With no ad ready, six seconds pass without gems, without a stored count of watched ads,
        // and with the loading indicator hidden.
        ad.WatchVideo();
        Engine.Run(6);
        Assert.Equal(0, Gems);
        Assert.False(PlayerPrefs.HasKey("numberWatchAdsOnMapInDay") || ad.ReWardPopUp.activeSelf);
        Assert.False(ad.loadAdBlue.activeSelf);

        var free = Add<reward1Gem>();
        free.Click100CoinsFree(); // the popup pays its own gem when shown, and closing it pays none
        Engine.Run(7);
        Assert.Equal((0, 1), (Coins, Gems));
        free.ClosedPopup();
        Assert.Equal(1, Gems);
    }

    [Fact]
    public void HappinessTasksPayTheirRewardOnceAfterTheirCountdownAndResetNextDay()
    {
        var canvas = Canvas(true);
        PlayerPrefs.SetInt("TUTORIAL_DAILY_HAPPINESS", 1);
        var panel = Add<UIDailyHappiness>(null, canvas, false);
        panel.imgBlack.gameObject.AddComponent<EventTrigger>();
        var countDown = SceneBuilder.Wire(panel.uiCountDown);
        panel.prefabReward = Prefab<UIRewardDailyHappiness>().gameObject;
        var items = panel.listItemHappiness;
        for (int i = 0; i < 5; i++)
        {
            items.Add(Add<ItemHappiness>(null, panel.panelObject.transform));
            items[i].btnClaim.gameObject.AddComponent<Image>();
        }
        panel.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal("x150", items[1].txtReward.text);
        Assert.False(items[4].btnClaim.enabled);

        items[0].btnClaim.onClick.Invoke();
        // The first item's done flag sits under suffix 1, one more than its index.
        Assert.Equal((100, false, 1), (Coins, items[0].btnClaim.enabled, PlayerPrefs.GetInt("ItemDailyHappinessDone1")));
        items[1].btnClaim.onClick.Invoke();
        Engine.Step();
        // The second item starts a 30-second countdown instead of paying at once.
        Assert.Equal((true, "00:30", 100), (countDown.gameObject.activeSelf, countDown.txtTime.text, Coins));
        // Moving dateCount to now lets the countdown run out within a second, paying the 150: 100
        // to 250.
        SceneBuilder.Set(countDown, "dateCount", System.DateTime.Now);
        Engine.Run(1);
        Assert.Equal((250, false), (Coins, countDown.gameObject.activeSelf));

        // A reset time already past clears the done flags, closes the panel and makes claims
        // possible again.
        PlayerPrefs.SetString("TIME_DAILY_HAPPINESS", System.DateTime.Now.AddSeconds(-1).ToString());
        Engine.Run(1);
        Assert.False(PlayerPrefs.HasKey("ItemDailyHappinessDone1") || panel.gameObject.activeSelf);
        Assert.True(items[0].btnClaim.enabled);
    }

    [Fact]
    public void RewardEffectFliesToTheTopBarAndTheBalancesShownUpdate()
    {
        var canvas = Canvas();
        var bar = MapScene.TopBar();
        var music = Add<BackgroudMusic>().audioSource;
        music.clip = new AudioClip();
        music.Play();
        Engine.Step();
        var effect = Prefab<UIEffectCoinGem>();
        effect.prefabReward = Prefab<UIRewardIAP>().gameObject;
        var handle = Add<UIIAPHandle>(null, canvas);
        SceneBuilder.Set(handle, "prefabEffectCoinGem", effect.gameObject);
        var gem = Prefab<UIEffectGem>();
        var coin = Prefab<UIEffectCoinIAP>();
        gem.prefabReward = coin.prefabReward = effect.prefabReward;
        SceneBuilder.Set(handle, "prefabEffectGem", gem.gameObject);
        SceneBuilder.Set(handle, "prefabEffectCoin", coin.gameObject);
        GameConstan.AddCoin(4000);
        GameConstan.AddGem(300);
        // The balances are already raised; after 5 seconds the effect still runs and the bar still
        // shows 0 gems.
        handle.OnPlayEffect(4000, 300);
        Engine.Run(5);
        Assert.True(GameSupport.GameSupportUI.playingEffectIAP);
        Assert.Equal("0", bar.txtGems.text);
        Engine.Run(10);
        Assert.Equal(("4000", "300", false), (bar.txtCoins.text, bar.txtGems.text, GameSupport.GameSupportUI.playingEffectIAP));
        Assert.Null(Object.FindObjectOfType<UIEffectCoinGem>());
        Assert.True(music.isPlaying);
        // In a kitchen only the background music plays: each effect pauses it and resumes it.
        foreach (var (coins, gems) in new[] { (100, 0), (0, 10) })
        {
            handle.OnPlayEffect(coins, gems);
            Engine.Run(2);
            Assert.False(music.isPlaying);
            Engine.Run(15);
            Assert.True(music.isPlaying);
        }
    }
}
