using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The running game's settings: the level being played (read from the database before play), the
/// kitchen's equipment and upgrades, and small helpers shared by the scenes.
/// </summary>
public static class GameSetting
{
    public static int Num_Levels, Num_Class, idRestaurant;
    public static int isFinish, TIME_LEVEL, CUS_NUM, STAR1, TIME_CUS, NUM_FOOD, FoodID1, FoodID2, FoodID3;
    public static float[] ListTimeCusRandom;
    public static int Round_Pan_Num, Square_Pan_Num, Dish_Bugger_Num, Dish_Hotdog_Num;
    public static int MeatUp, BaconUp, BurgerUp, TomatoUp, CokeUp, LettuceUp, CheeseUp, SodaUp, TimeMeat, TimeSoda;
    public static int NumCard;
    // The sushi kitchen's levels, and the deli kitchen's (levels start at 0 there: not bought yet).
    public static int PanSushiUp, PanSoupUp, SoupUp, RiceUp, SeaweedUp, TunaUp, SalmonUp, AvocadoUp, WasabiUp, GingerUp, OnionUp, TeaUp, TeaMachineUp;
    public static int Bun7Up, Donut7Up, Salad7Up, Meat7Up, Soda7Up, MachineSoda7Up, Cheese7Up, Tomato7Up, MachineSoup7Up, Soup7Up;
    // Cook times of the sushi and deli kitchens.
    public static int TimeRice, TimeSoup, TimeTea, TimeBun7, TimeDonut7, TimeSoda7, TimeSoup7;
    /// <summary>The kitchens' sprites by name, for the upgrade tiles; empty, as no art is shipped.</summary>
    public static Dictionary<string, Sprite> listMexican = new Dictionary<string, Sprite>(), listDonut = new Dictionary<string, Sprite>(),
        listSubway = new Dictionary<string, Sprite>(), listCake = new Dictionary<string, Sprite>(), listCream = new Dictionary<string, Sprite>();
    public static bool isCompleteDownloadPlist;
    public static int hardLevel, PercentTimeBar, PlayerCoins, PlayerGems, Price_Coin, Price_Gem;
    public static int timeDelayWatchAds, NumberWatchAds, rewardCombo3, rewardCombo4, rewardCombo5;
    public static float timeCoutCombo;
    public static bool isEndlessLv, isDecorate, CheckShowLv, inGamePlay, deleteTutorialMap, endScaleGift, hasPromo, rateBoxShow, isShowVipPrivate, isShowSubcription;
    public static bool ActiveMorazella, ActiveMushrooms, ActivePepperoni, ActivePeppers, ActiveSauce;
    public static bool useBoost2, useBoost3, _callBoostShop, HasOffer, isBoostHeart, isTester;
    public static int chooseBoost, gemSkipGame;
    public static GameSupport.BOOST_RECOMENT _boost_recoment;
    public static ModelReward modelRewardProme = new ModelReward();

    // Prices, rewards and switches that TimerHeart reads from the database at start.
    public static int CheckOffer, TurnOnSnow, downloadRemoteServer, isRateBox, showCountDown, unlockCupidLv, percentSaleBoost;
    public static float FirstTimeOffer;
    public static int PriceBoostCake, PriceBoostCakeX3, PriceBoostIce, PriceBoostIceX3, PriceBoostServer, PriceBoostServerX3;
    public static int priceBoostDoubleCoin, priceBoostDoubleCoinX3, priceBoostFastCook, priceBoostFastCookX3, priceBoostNoBurn, priceBoostNoBurnX3;
    public static int priceBuyNMC1, priceBuyNMC2, priceBuyNMC3, priceBuyNMC4, priceBuyNMC5;
    public static int priceBuyNMT1, priceBuyNMT2, priceBuyNMT3, priceBuyNMT4, priceBuyNMT5;
    public static int priceBuyNSC1, priceBuyNSC2, priceBuyNSC3, priceBuyNSC4, priceBuyNSC5;
    public static int iapBoost1StartPack, iapBoost2StartPack, iapBoost3StartPack, iapCoinStarterPack, iapGemStarterPack;
    public static int iapCoin1, iapCoin2, iapCoin3, iapCoinPack1, iapCoinPack2, iapCoinPack3, iapCoinPackGem1, iapCoinPackGem2, iapCoinPackGem3;
    public static int iapGem1, iapGem2, iapGem3, iapGemPack1, iapGemPack2, iapGemPack3, iapGemPackGem1, iapGemPackGem2, iapGemPackGem3;
    public static int moneyPack1, moneyPack2, moneyPack3, moneyPack4, moneyPack5, moneyPack6, moneyPantry, moneyStarterPack, moneyStarterPackSale;
    public static int rewardBoost1Pantry, rewardBoost2Pantry, totalCoinPantryLevel1, totalCoinPantryLevel2;
    public static int rewardCoinFollowIntar, rewardCoinFollowPinter, rewardCoinInvite, rewardCoinLike;
    public static int rewardGemConnect, rewardGemFollowIntar, rewardGemFollowPinter, rewardGemLike;
    public static int[] rewardIAPNormal = new int[8], rewardIAPBundles1 = new int[8], rewardIAPBundles2 = new int[8], rewardIAPBundles3 = new int[8], rewardIAPBundles4 = new int[8];
    public static int[] rewardIAPVip1 = new int[8], rewardIAPVip2 = new int[8], rewardIAPVip3 = new int[8];
    public static int[] rewardLuckyBox = new int[10], percentRewardLuckyBox = new int[9];
    /// <summary>The level's state; playing is spelled isPlaying, Playing and Play by the kitchens.</summary>
    public enum GameState
    {
        isPlaying = 0,
        Playing = 0,
        Play = 0,
        isPause,
        isGameover
    }
    public static GameState _gameState;
    public static int Current_Coins, PercentTotalCoin, Current_Cus;
    public static bool _isShowAdsOrSpOnMap, _isIap;
    /// <summary>The store's prices, as the billing service reports them.</summary>
    public static string IAP_Currency, priceStaterPack, priceOfferStaterPack;
    public static System.Collections.Generic.List<string> localPriceArray = new System.Collections.Generic.List<string>();

    /// <summary>Goals that forbid throwing food away (the level screen's trash icon): 5, 7, 12, 14, 16, 17, 19 and 20.</summary>
    public static bool LevelNoTrash()
    {
        return isFinish == 5 || isFinish == 7 || isFinish == 12 || isFinish == 14 || isFinish == 16 || isFinish == 17 || isFinish == 19 || isFinish == 20;
    }

    public static void LogEvent(string eventName, float value)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName, "value", value);
    }

    /// <summary>Calendar days from one time to the other.</summary>
    public static int GetNumberDay(DateTime from, DateTime to)
    {
        return (to.Date - from.Date).Days;
    }

    /// <summary>Coin goals (isFinish 1 to 8 and 15 to 18); the others are rush-hour goals.</summary>
    public static bool LevelCoin()
    {
        return isFinish < 9 || (isFinish >= 15 && isFinish <= 18);
    }

    /// <summary>A level played against the clock (TIME_LEVEL seconds) rather than a customer count.</summary>
    public static bool LevelTimer()
    {
        return TIME_LEVEL > 0;
    }

    public static void ShopShow()
    {
        ShowPopup("Prefab/gamePlay/IAPScreen");
    }

    /// <summary>Not enough gems: opens the shop on its gems.</summary>
    public static void gemPopupShow()
    {
        GameConstan.gemChoose = true;
        ShopShow();
    }

    public static void OnShowBundleTab()
    {
        ShowPopup("Prefab/gamePlay/IAPScreen");
    }

    public static void NoAdsShow()
    {
        ShowPopup("Prefab/gamePlay/NoAds");
    }

    public static void BoostShopShow()
    {
        _callBoostShop = true;
        ShowPopup("Prefab/gamePlay/BoostShop");
    }

    /// <summary>Not enough gems: opens the store, or first asks whether to.</summary>
    public static void ShowConfirmIAP(bool isShowStore = false)
    {
        ShowPopup(isShowStore ? "Prefab/gamePlay/IAPScreen" : "Prefab/gamePlay/ConfirmIAP");
    }

    /// <summary>The starter-pack offer.</summary>
    public static void ShowSPScale()
    {
        ShowPopup("Prefab/Tutorial/PackIAP");
    }

    public static void showNoInternetPopup()
    {
        ShowPopup("Prefab/NoInternet");
    }

    public static void ShowRewardRate()
    {
        ShowPopup("Prefab/RewardRate");
    }

    /// <summary>Opens a popup prefab on the scene's canvas.</summary>
    static GameObject ShowPopup(string path)
    {
        GameObject popup = UnityEngine.Object.Instantiate(Resources.Load(path) as GameObject);
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            popup.transform.SetParent(canvas.transform, false);
        }
        popup.SetActive(true);
        return popup;
    }

    /// <summary>
    /// The newest restaurant the player has opened: the one whose level band holds the unlocked
    /// level cap (burger up to 15, cake up to 40, then 30 levels a restaurant).
    /// </summary>
    public static int GetIdResOpened()
    {
        int level = GameConstan.GetLevelUnlock();
        if (level < 16)
        {
            return 1;
        }
        if (level < 41)
        {
            return 2;
        }
        return Mathf.Min(9, 3 + (level - 41) / 30);
    }

    public static bool isLockAddPercent, isDecorateFull, isDecorateItem;
    public static int countAddPercent, PercentTotalWisk;
    public static int PercentWisk1, PercentWisk2, PercentCoinAll1, PercentCoinAll2, PercentCoinItem1, PercentCoinItem2;
    /// <summary>The rooms' decoration sprites by name (prefix + variant digit).</summary>
    public static Dictionary<string, Sprite> listBurger = new Dictionary<string, Sprite>(), listPizza = new Dictionary<string, Sprite>(),
        listSeafood = new Dictionary<string, Sprite>(), listSushi = new Dictionary<string, Sprite>();
    /// <summary>Why a level failed: the second-chance popup, the end-of-level offer and FxError show it.</summary>
    public enum TypeError
    {
        NoBurn,
        NoCusLeave,
        DontFinish,
        NoEnoughGoal,
        NoTrash
    }
    public static TypeError typeError;
    /// <summary>The two-star goal, and the level's served dishes and happy customers (dish and heart goals).</summary>
    public static int STAR2, Current_Gems, Current_Heart;
    /// <summary>Set once the level's second chance is bought.</summary>
    public static bool isBuyNM;
    /// <summary>Set when the rewarded video was watched to the end, so its reward is due.</summary>
    public static bool isNotCloseAds;
    /// <summary>How long Happy hour lasts, in seconds.</summary>
    public static float timeStopBoost = 10;

    /// <summary>Goals counted in served dishes (the dish-spoon goal icon): 4, 12, 14, 16, 17 and 18.</summary>
    public static bool LevelDish()
    {
        return isFinish == 4 || isFinish == 12 || isFinish == 14 || isFinish == 16 || isFinish == 17 || isFinish == 18;
    }

    /// <summary>Goals counted in happy customers (the heart goal icon): 3, 10, 13, 15, 19 and 20.</summary>
    public static bool LevelHeart()
    {
        return isFinish == 3 || isFinish == 10 || isFinish == 13 || isFinish == 15 || isFinish == 19 || isFinish == 20;
    }

    /// <summary>A tablet-shaped screen (4:3 and the like), where some popups sit elsewhere.</summary>
    public static bool ScreenIpad()
    {
        return (float)Screen.width / Screen.height < 1.5f;
    }

    /// <summary>True while a kitchen tutorial or a gameplay hint is running.</summary>
    public static bool isTutorial()
    {
        return TutorialController.isTutorial || TutorialRestaurant1.isTutorial || TutorialRes2.isTutorial || TutorialRes3.isTutorial || TutorialRes4.isTutorial || TutorialRes6.isTutorial || TutorialRes7.isTutorial || TutorialRes8.isTutorial || TutorialRes9.isTutorial
            || TutorialBurn.isTutorial || TutorialCustomer.isTutorial || TutorialNoel.isTutorial || TutorialTrash.isTutorial || TutorialVipEndless.isTutorial || TutorialBoostGamePlay.isTutorial;
    }

    /// <summary>The day's videos are used up: the map's watch-ad cooldown starts.</summary>
    public static void SavetimeShowAds()
    {
        TopBarMap.instance.saveTimeAdsOnMap(timeDelayWatchAds);
    }

    /// <summary>No rewarded video is ready.</summary>
    public static void ShowPopupNoRewardAds()
    {
        ShowPopup("Prefab/NoRewardAds");
    }

    /// <summary>No more rewarded videos today.</summary>
    public static void ShowPopupNoRewardAds1()
    {
        ShowPopup("Prefab/NoRewardAds1");
    }

    /// <summary>The daily lucky box's amounts by slot (coins, gems, happy hour, cupcake, groceries, no-fire, x2, time), as TimerHeart reads them into DataManager.</summary>
    public static System.Collections.Generic.List<int> rewardDailyRewardIAP
    {
        get
        {
            ModelReward reward = DataManager.Instance.rewardDailyRewardIAP;
            return new System.Collections.Generic.List<int> { reward.coin, reward.whisk, reward.boostIce, reward.boostCake, reward.boostServe, reward.boostPan, reward.boostX2, reward.boostTime };
        }
    }

    /// <summary>The slots' percents as running totals: the bounds that the box's roll of 0..99 is checked against.</summary>
    public static System.Collections.Generic.List<int> percentRewardIAP
    {
        get
        {
            ModelReward reward = DataManager.Instance.rewardDailyRewardIAP;
            int[] percents = { reward.coinPercent, reward.whiskPercent, reward.boostIcePercent, reward.boostCakePercent, reward.boostServePercent, reward.boostPanPercent, reward.boostX2Percent, reward.boostTimePercent };
            System.Collections.Generic.List<int> bounds = new System.Collections.Generic.List<int>();
            int total = 0;
            for (int i = 0; i < percents.Length; i++)
            {
                total += percents[i];
                bounds.Add(total);
            }
            return bounds;
        }
    }

    /// <summary>Why a level was lost: 1 food burnt, 2 food thrown away, 3 a customer left.</summary>
    public static int numTypeError;
    public static int numCoinBin, numCoinFood, numDoubleCoin;
    public static bool hasBurn, hasBin, liveGame, isBonusLevel;
    public static int WiskEarnDecorate;
    public static int HotdogUp, FriedUp, TimeFried;
    public static int PriceBurger, PriceMeat, PriceBacon, PriceChesse, PriceLettuce, PriceTomato, PriceSoda;
    public static int PriceRice, PriceSeaWeed, PriceTuna, PriceSalmon, PriceAvocado, PriceWasabi, PriceGinger, PriceOnion, PriceSoup, PriceTea;
    public static int FishUp, ShrimpUp, MazineUp, LemondUp, Lettuce2Up, SaladsUp, SoupUp2, Soda3Up, CokeMachineUp, SoupMachineUp;
    public static int PriceFish, PriceShrimp, PriceLettuce2, PriceSalads, PriceLemond, PriceMazine, PriceSoup2, PriceCoke;
    public static int TimeFish, TimeShrimp, TimeMachinCoke, TimeSoup2;

    /// <summary>Goals that forbid burning food (the level screen's fire icon): 4, 8, 11, 13, 15, 18, 19 and 20.</summary>
    public static bool LevelNoBurn()
    {
        return isFinish == 4 || isFinish == 8 || isFinish == 11 || isFinish == 13 || isFinish == 15 || isFinish == 18 || isFinish == 19 || isFinish == 20;
    }

    /// <summary>Goals that forbid a customer leaving unserved (the level screen's angry icon): 3, 6, 15, 16, 17 and 18.</summary>
    public static bool LevelNoCusMove()
    {
        return isFinish == 3 || isFinish == 6 || isFinish == 15 || isFinish == 16 || isFinish == 17 || isFinish == 18;
    }

    /// <summary>A tutorial hides the goal card: the same as isTutorial.</summary>
    public static bool HasTutorial()
    {
        return isTutorial();
    }

    /// <summary>Spine data of the donut, cake and ice-cream kitchens, by name.</summary>
    public static System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset> listSpineDonut = new System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset>();
    public static System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset> listSpineCake = new System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset>();
    public static System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset> listSpineCream = new System.Collections.Generic.Dictionary<string, Spine.Unity.SkeletonDataAsset>();
    /// <summary>Pizza kitchen: upgrade levels, prices and times (UpgradePizza).</summary>
    public static int SauceUp, MozarellaUp, PeppersUp, MushroomsUp, PepperoniUp, BunPizzaUp, ChickenUp, ChickenMachineUp, SodaPizzaUp, MSodaPizzaUp;
    public static int PriceSauce, PriceBunPizza, PriceMozarella, PricePeppers, PriceMushrooms, PricePepperoni, PriceSodaPizza, PriceChicken;
    public static int TimePizzaMachine, TimeChicken, TimeSodaPizza;
    public static int PriceBun7, PriceMeat7, PriceSalad7, PriceCheese7, PriceTomato7, PriceDonut7, PriceSoda7, PriceSoup7;
}
