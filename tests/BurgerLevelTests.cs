using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The burger level's end and its one-time overlays (scene 3).</summary>
public class BurgerLevelTests : GameTest
{
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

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

    static GameManage Level(int level, int isFinish)
    {
        GameSetting.Num_Levels = level;
        GameSetting.isFinish = isFinish;
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        var sound = Add<SoundManager>("SoundManager");
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        var manage = SceneBuilder.Wire(Add<GameManage>("Panel", new GameObject("Canvas").transform));
        manage._gameLose.SetActive(false);
        Add<TopBar>("TopBar");
        return manage;
    }

    static AnimationWin Win(GameManage manage)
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

    [Fact]
    public void WinBanksThePantryShareAndTheWinPanelRecordsTheLevel()
    {
        PlayerPrefs.SetInt("LevelUnlock", 40);
        PlayerPrefs.SetInt("first_time_unlock_pantry", 1);
        PlayerPrefs.SetInt("Levels", 16);
        PlayerPrefs.SetInt("totalCoinPantry", 100);
        GameSetting.PercentTotalCoin = 10;
        GameSupport.GameData.changeCoinPantry = false;
        var manage = Level(16, 1);
        GameSetting.Current_Coins = 200;
        TutorialBurn.isTutorial = true;
        Add<TutorialBurn>("TutorialBurn", manage.transform);
        var win = Win(manage);
        Engine.Run(1);

        Assert.Equal(GameSetting.GameState.isGameover, GameSetting._gameState);
        Assert.Equal(320, GameSupport.GameData.totalCoinPantry);
        Assert.False(TutorialBurn.isTutorial);
        Assert.Null(Object.FindObjectOfType<TutorialBurn>());
        Assert.False(win.gameWin.activeSelf);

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
        GameSetting.PercentTotalCoin = 0;
        GameSetting.totalCoinPantryLevel2 = 250;
        GameSupport.GameData.changeCoinPantry = true;
        var manage = Level(20, 1);
        GameSetting.Current_Coins = 200;
        var win = Win(manage);
        Engine.Run(2.5f);

        Assert.Equal(250, GameSupport.GameData.totalCoinPantry);
        Assert.Equal(8, win.transform.Find("parentEffect").childCount);
        Engine.Run(5);
        Assert.False(win.gameWin.activeSelf);

        Engine.Run(1);
        Assert.True(win.gameWin.activeSelf);
        Assert.Equal(200, GameConstan.GetCoin());
        GameSupport.GameData.changeCoinPantry = false;
    }

    [Fact]
    public void FirstDayEndsWhenTheHandCollectsTheFourthCoin()
    {
        var manage = Level(1, 1);
        manage.coins = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            manage.coins[i] = Add<CoinsEffect>("Coins" + i, manage.transform).gameObject;
        }
        var tutorial = Add<TutorialController>("Tutorial", manage.transform);
        TutorialController.isTutorial = true;
        TutorialController.CurrentStep = 5;
        var hand = Add<HandPointer>("hand", tutorial.transform);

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
        GameSetting._gameState = GameSetting.GameState.isPause;
        TutorialCustomer.isTutorial = true;
        var customer = Add<TutorialCustomer>("TutorialCustomer", manage.transform);
        customer.FinishTutorial();
        Assert.False(TutorialCustomer.isTutorial);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        Assert.False(customer.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCustomer"));

        var noelHand = Chain(manage.transform.parent, "Customer", "Character9(Clone)", "handNoel");
        var vipHand = Chain(manage.transform, "Customer", "CharacterVipEndless(Clone)", "handNoel");
        var vip = SceneBuilder.Wire(Add<TutorialVipEndless>("TutorialVipEndless", manage.transform));
        vip.Tutorial = new[] { new GameObject("step0"), new GameObject("step1") };
        var noel = Add<TutorialNoel>("TutorialNoel", manage.transform);
        Engine.Step();
        Assert.True(TutorialNoel.isTutorial);
        Assert.True(TutorialVipEndless.isTutorial);
        vip.SetStep(1);
        Assert.False(vip.Tutorial[0].activeSelf);
        Assert.True(vip.Tutorial[1].activeSelf);

        noel.Finish();
        vip.Finish();
        Engine.Step();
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
        var manage = Level(7, isFinish);
        GameSetting._gameState = GameSetting.GameState.isPause;
        var trash = SceneBuilder.Wire(Add<TutorialTrash>("TutorialTrash", manage.transform));
        trash.Tutorial = new[] { new GameObject("step0"), new GameObject("step1") };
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
        var handle = Add<UIGamePlayHandle>("UIGamePlayHandle");
        var shop = Add<ShopManager>("IAPScreen");
        shop.iapInfo = shop.gameObject.AddComponent<IAPInfo>();
        handle.prefabIAPScreen = shop.gameObject;
        handle.prefabLoading = SceneBuilder.Wire(Add<LoadingAnimation>("loading")).gameObject;
        SceneBuilder.Wire(handle);
        Engine.Step();

        Assert.False(handle.shopManager.gameObject.activeSelf);
        Assert.Equal(handle.canvasIAPScreen.transform, handle.shopManager.transform.parent);
        handle.OnShowShop(default(IAP_TAB));
        Assert.True(handle.shopManager.gameObject.activeSelf);
        Assert.Equal(Vector3.one, handle.shopManager.transform.localScale);

        handle.OnShowNoInternet();
        handle.OnLoadSceneAsync(2);
        Assert.Equal(2, handle.canvasParent.transform.childCount);
        Engine.Run(0.1f);
        Assert.Equal(2, Scene);
    }
}
