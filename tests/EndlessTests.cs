/*
 * Drives endless mode end to end in the test engine: the map's endless popup with unlock, tickets,
 * gems, upgrade and decorate, and a run's play scene with its failure effect, finish popup, quit
 * popup and tutorials. Popup builds the map with fixed endless prices and opens the popup for one
 * restaurant. Run presses Play with one ticket, then builds the level, music and EndlessManager
 * with its finish popup, error effect and tutorial, each created inactive by Make. Get and Shown
 * read fields by reflection so tests can check private texts and objects, and Until and Serve step
 * frames to play whole customers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Endless mode: the map's endless popup, and a run's failure, finish, quit and tutorial in a play scene.</summary>
public class EndlessTests : GameTest
{
    /// <summary>An inactive object with the component, set up as the scene holds it, then wired.</summary>
    static T Make<T>(Transform parent, System.Action<T> setup = null) where T : Component
    {
        // Unlike DessertScene.Make, this leaves the object inactive after wiring, so it wakes only
        // when something activates it.
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var component = go.AddComponent<T>();
        setup?.Invoke(component);
        return SceneBuilder.Wire(component);
    }

    /// <summary>A text in its own row (the popups hide a row by the text's parent).</summary>
    static Text Row(Transform parent, string name)
    {
        var row = new GameObject(name + "Row");
        row.transform.SetParent(parent, false);
        var text = new GameObject(name).AddComponent<Text>();
        text.transform.SetParent(row.transform, false);
        return text;
    }

    /// <summary>
    /// A run of the burger restaurant started by the map's endless popup (Play, with a ticket), then its play scene as
    /// the scene holds it: the level (Canvas/Panel: a bare one, or the burger kitchen), the bar, the music, and the endless
    /// manager with its failure screen, finish popup and tutorial. With start false, the run goes on in a reloaded scene.
    /// </summary>
    static EndlessManager Run(bool kitchen = false, bool start = true)
    {
        // With start, the map part runs first: Play with one ticket, then a step that moves to the
        // play scene.
        if (start)
        {
            Popup(0, 1).ClickBtnPlay();
            Engine.Step();
        }
        GameManage manage;
        if (kitchen)
        {
            manage = BurgerLevelTests.BurgerKitchen(1);
        }
        else
        {
            // The bare level is a Panel under a Canvas, with its lose screen hidden before it
            // activates.
            manage = Make<GameManage>(new GameObject("Canvas").transform);
            manage.name = "Panel";
            manage._gameLose.SetActive(false);
            manage.gameObject.SetActive(true);
            MapScene.Add<TopBar>(manage.transform.parent);
        }
        // The music gets a clip; the quit test expects it to be playing after the pause ends.
        MapScene.Add<BackgroudMusic>(manage.transform.parent).audioSource.clip = new AudioClip();
        var endless = new GameObject("EndlessManager").AddComponent<EndlessManager>();
        // groupReward holds six texts, each in its own row.
        endless.popupFinish = Make<FinishEndless>(manage.transform, finish =>
        {
            var group = new GameObject("groupReward");
            group.transform.SetParent(finish.transform, false);
            SceneBuilder.Set(finish, "groupReward", group);
            foreach (var name in new[] { "txtCoin", "txtGem", "txtHappy", "txtLolli", "txtServer", "txtTicket" })
                SceneBuilder.Set(finish, name, Row(group.transform, name));
        }).gameObject;
        endless.fxError = Make<FxError>(manage.transform, fx => SceneBuilder.Set(fx, "txtError", Row(fx.transform, "txtError"))).gameObject;
        var tutorial = Make<TutorialEndless>(manage.transform);
        // The endless tutorial gets three step objects.
        tutorial.Tutorial = MapScene.Children(tutorial.transform, 3);
        endless.tutorialEndless = tutorial.gameObject;
        return endless;
    }

    /// <summary>
    /// Private fields declared on a base class are not found by this lookup. An unknown name makes
    /// GetField return null, so GetValue then fails; a wrong T fails at the cast.
    /// </summary>
    static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);

    static bool Shown(object target, string field) => Get<GameObject>(target, field).activeSelf;

    /// <summary>The map with the endless popup for a restaurant, opened as the map's restaurant tap does, and the saved tickets.</summary>
    static PopupGoalEndless Popup(int restaurant, int tickets = 0)
    {
        InstallDatabases();
        // The restaurant id and the saved tickets are set before the map is built.
        GameSetting.idRestaurant = 1;
        PlayerPrefs.SetInt("TicketEndless", tickets);
        MapScene.Build();
        // Prices are fixed after the map is built, so the popup's texts x30, x20000 and 10 come
        // from these values.
        SupportEndless.PriceUnlock = 30;
        SupportEndless.PriceCoinUnlock = 20000;
        SupportEndless.priceBuyX1 = 10;
        var popup = EndlessMapControl.instance.popupGoalEndless;
        // Five sprites are given; restaurant 4's background is expected to be the fifth.
        SceneBuilder.Set(popup, "List_Img_Restaurant", new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() });
        popup.indexRestaurant = restaurant;
        SupportEndless.indexRestaurant = restaurant;
        popup.gameObject.SetActive(true);
        // Half a second lets the opened popup fill in its texts.
        Engine.Run(0.5f);
        return popup;
    }

    [Fact]
    public void EndlessPopupShowsTheRestaurantSellsTicketsUnlocksAndGoesToItsUpgrade()
    {
        PlayerPrefs.SetInt("HIGHT_SCORE_ENDLESS4", 900);
        PlayerPrefs.SetInt("PlayerGems1", 15);
        GameConstan.doubleCoin = true;
        var popup = Popup(4);

        Assert.Equal(State_Endless.Normal, SupportEndless.StateEndless);
        Assert.True(Shown(popup, "iconUnlock"));
        Assert.False(Shown(popup, "iconTicket"));
        Assert.Equal("x30", popup.txtPriceUnlock.text);
        Assert.Equal("Deli", popup.txtNameRestaurant.text);
        Assert.Equal("900", popup.txtBestScore.text);
        Assert.Equal("10", popup.txtPriceTicket.text);
        Assert.Same(Get<Sprite[]>(popup, "List_Img_Restaurant")[4], Get<Image>(popup, "bgRestaurant").sprite);
        Assert.False(GameConstan.doubleCoin);

        popup.PlayEffectUnlock();
        popup.UpdateStatusUnlock();
        Assert.True(Shown(popup, "iconTicket"));
        Assert.False(Shown(popup, "iconUnlock"));
        Assert.Equal(1, SupportEndless.GetTicketEndless());

        popup.ShowPopupNeedTicket();
        popup.BuyTicket();
        Assert.Equal("x2", popup.txtNumTicket.text);
        // Buying one ticket at priceBuyX1 10 leaves 15 - 10 = 5 gems and two tickets.
        Assert.Equal(5, GameConstan.GetGem());
        Assert.False(Shown(popup, "popupNeedTicket"));

        popup.BuyTicket();
        // With 5 gems, short of the 10 needed, the second buy opens a purchase confirmation and
        // leaves the tickets and gems unchanged.
        Assert.NotNull(GameObject.Find("Canvas/ConfirmIAP(Clone)"));
        Assert.Equal(2, SupportEndless.GetTicketEndless());
        Assert.Equal(5, GameConstan.GetGem());

        popup.ClickBtnUpgrade();
        Engine.Step();
        Assert.Equal(12, Scene);
        Assert.Equal(State_Endless.Upgrade, SupportEndless.StateEndless);
        Assert.Equal(130, GameSetting.Num_Levels);
        Assert.Equal(101, LoadData.levelScroll);
    }

    [Fact]
    public void ACoinLockedRestaurantStillDecoratesAndItsCoinPopupClosesTheEndlessPopup()
    {
        var popup = Popup(0);
        // A PriceUnlock of 0 switches the popup to the coin unlock.
        SupportEndless.PriceUnlock = 0;
        popup.UpdateStatusUnlock();
        Assert.True(Shown(popup, "iconUnlockCoin"));
        Assert.False(Shown(popup, "iconUnlock"));
        Assert.Equal("x20000", popup.txtPriceCoinUnlock.text);

        popup.PlayEffectUnlock();
        // Unlocking this restaurant leaves 3 tickets.
        Assert.Equal(3, SupportEndless.GetTicketEndless());
        Assert.True(SupportEndless.CheckUnlockEndless(0));

        popup.ShowPopupCoin();
        popup.ClosePopupCoin();
        Engine.Run(0.5f);
        Assert.False(popup.gameObject.activeSelf);

        popup.ClickBtnDecorate();
        Engine.Step();
        Assert.Equal(3, Scene);
        Assert.True(GameSetting.isDecorate);
        Assert.Equal(State_Endless.Upgrade, SupportEndless.StateEndless);
        Assert.Equal(8, LoadData.levelScroll);
    }

    [Fact]
    public void PlayWithoutATicketAsksForOneAndWithOneSpendsItAndStartsTheRestaurantsRun()
    {
        var popup = Popup(1);
        popup.ClickBtnPlay();
        Engine.Step();
        // Without a ticket, Play opens the need-ticket popup, keeps the endless popup alive and
        // starts no run.
        Assert.True(Shown(popup, "popupNeedTicket"));
        Assert.True(popup);
        Assert.False(GameSetting.isEndlessLv);

        popup.ClosePopupNeedTicket();
        SupportEndless.AddTicketEndless(2);
        popup.ClickBtnPlay();
        Engine.Step();
        Assert.Equal(5, Scene);
        // Two tickets were added and Play spent one, leaving 1.
        Assert.Equal(1, SupportEndless.GetTicketEndless());
        Assert.True(GameSetting.isEndlessLv);
        Assert.Equal(1, SupportEndless.indexRestaurant);
        Assert.Equal(0, SupportEndless.LevelEndless);
        Assert.Equal(40, GameSetting.Num_Levels);
    }

    /// <summary>Steps frames until the condition holds (at most a minute of play).</summary>
    static void Until(System.Func<bool> done)
    {
        // done is checked before each step, so a condition that already holds costs no frame.
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < 3000, "still waiting after a minute");
            Engine.Step();
        }
    }

    /// <summary>Serves the customer at the counter: waits for its order, cooks its burger (with cheese when ordered), hands it over and collects the coins it leaves.</summary>
    static void Serve(GameManage manage)
    {
        PlayerController player = null;
        // The lambda stores the first ordering customer tagged Player into player as it searches.
        Until(() => (player = System.Array.Find(manage.GetPlayer(), p => p.isOrder && p.tag == "Player")) != null);
        // The pan is found through its clock's parent.
        var pan = manage.Clock_Round[0].transform.parent.GetComponent<DragButton>();
        EventSystem.Press(GameObject.Find("Bun1Button"));
        EventSystem.Press(GameObject.Find("MeatButton"));
        Until(() => pan.MeatCompletel);
        EventSystem.Press(pan.gameObject);
        // Order id 2 is the one that takes cheese.
        if (player.idFood[0] == 2) EventSystem.Press(GameObject.Find("ChesseButton"));
        EventSystem.Press(manage.ListDish_Bugger[0]);
        Assert.Equal("PlayerDone", player.tag);
        var coins = manage.Seats[0].GetComponent<ListOrder>().Coins;
        Until(() => coins.activeSelf);
        EventSystem.Press(coins);
    }

    [Fact]
    public void ARunPassesAStageEachTimeItsCoinsReachTheGoalAgainItsFailurePaysTheStageAndTheMapIsNormalAfter()
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        var endless = Run(kitchen: true);
        var manage = GameManage.instance;
        // The kitchen level runs as level 14, whose first star goal is 125 coins.
        Assert.Equal(3, Scene);
        Assert.Equal(14, GameSetting.Num_Levels);
        Assert.Equal(125, GameSetting.STAR1);
        // Each pass checks that the stage equals coins / 125, rounded down (for example 260 coins
        // gives stage 2), then serves one more customer. The loop stops at stage 2 and fails after
        // 40 serves.
        for (int served = 0; SupportEndless.LevelEndless < 2; served++)
        {
            Assert.True(served < 40);
            Assert.Equal(GameSetting.Current_Coins / 125, SupportEndless.LevelEndless);
            Serve(manage);
            Engine.Step();
        }
        // Stage 2 means coins from 2 × 125 = 250 up to 3 × 125 - 1 = 374.
        Assert.InRange(GameSetting.Current_Coins, 250, 374);

        // 30 s with nobody served is expected to end the run with NoCusLeave.
        Engine.Run(30);
        Assert.Equal(GameSetting.TypeError.NoCusLeave, GameSetting.typeError);
        endless.fxError.GetComponent<FxError>().ShowPopupFinishEndless();
        Engine.Run(1);
        var finish = endless.popupFinish.GetComponent<FinishEndless>();
        Assert.Equal("ui_104 - ui_210 2", Get<Text>(finish, "txtReward").text);
        Object.FindObjectOfType<UIEffectHandle>().OnClickOpen();
        Engine.Run(2);
        // Opening the reward is expected to pay 200 coins and 1 gem.
        Assert.Equal(200, GameConstan.GetCoin());
        Assert.Equal(1, GameConstan.GetGem());

        finish.ClickGreat();
        Engine.Step();
        // The rebuilt map is in normal mode, so playing level 1 loads level 2 in scene 3.
        MapScene.Build(false);
        Engine.Run(0.5f);
        GridMapControl.instance.dragLevel[1].AutoClickLevel();
        CanvasPopupMap.intance.levelScreen.GetComponent<LevelScreen>().Play();
        Engine.Step();
        Assert.Equal(3, Scene);
        Assert.Equal(2, GameSetting.Num_Levels);
        Assert.Equal(13, GameSetting.isFinish);
    }

    [Fact]
    public void AFailureShowsItsReasonThenTheFinishPopupFollows()
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        var endless = Run();
        Engine.Step();
        // The coins are set a frame after the run starts, then given one more frame before the
        // failure.
        GameSetting.Current_Coins = 400;
        Engine.Step();
        GameSetting.typeError = GameSetting.TypeError.NoCusLeave;
        TopBar.instance.CallGameLostEndless();

        var fx = endless.fxError.GetComponent<FxError>();
        Assert.Equal(GameSetting.GameState.isGameover, GameSetting._gameState);
        Assert.True(fx.gameObject.activeSelf);
        Assert.False(endless.popupFinish.activeSelf);
        Assert.Equal("ui_215", Get<Text>(fx, "txtError").text);
        // The reason row is hidden at first and shows after 2 s, along with the customer icon.
        Assert.False(Get<Text>(fx, "txtError").transform.parent.gameObject.activeSelf);
        Engine.Run(2);
        Assert.True(Get<Text>(fx, "txtError").transform.parent.gameObject.activeSelf);
        Assert.True(Get<Image>(fx, "iconError").gameObject.activeSelf);
        Assert.Same(Get<Sprite>(fx, "sprCustomer"), Get<Image>(fx, "iconError").sprite);

        fx.ShowPopupFinishEndless();
        Assert.False(fx.gameObject.activeSelf);
        Assert.True(endless.popupFinish.activeSelf);
        // The saved stage 3 is 400 / 125 rounded down.
        Assert.Equal(3, PlayerPrefs.GetInt("KEY_LEVEL_ENDLESS"));
        Assert.Equal(400, PlayerPrefs.GetInt("COIN_EARN_ENDLESS"));
    }

    [Fact]
    public void FinishScoresTheDecorationBonusKeepsTheBestGrantsTheStageRewardAndGreatGoesToTheMap()
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        PlayerPrefs.SetInt("HIGHT_SCORE_ENDLESS0", 1100);
        // PercentTotalCoin adds a decoration bonus to the score: 1000 + 15% = 1150.
        GameSetting.PercentTotalCoin = 15;
        var endless = Run();
        Engine.Step();
        GameSetting.Current_Coins = 1000;
        Engine.Step();
        endless.ShowPopupFinish();
        Engine.Step();

        var finish = endless.popupFinish.GetComponent<FinishEndless>();
        Assert.Equal("1150", Get<Text>(finish, "txtScore").text);
        Assert.Equal("1150", Get<Text>(finish, "txtHightScore").text);
        // 1150 beats the saved best of 1100, so it becomes the new best.
        Assert.Equal(1150, PlayerPrefs.GetInt("HIGHT_SCORE_ENDLESS0"));
        Assert.Equal(GameSupport.GameState.FINISH_ENDLESS, GameSupport.GameData.gameState);
        Assert.Equal("ui_104 - ui_210 8", Get<Text>(finish, "txtReward").text);
        Assert.False(Shown(finish, "btnGreat"));

        Engine.Run(1);
        Assert.True(Shown(finish, "btnGreat"));
        // After a second, the run's saved keys are expected to be deleted.
        Assert.False(PlayerPrefs.HasKey("KEY_LEVEL_ENDLESS") || PlayerPrefs.HasKey("COIN_EARN_ENDLESS") || PlayerPrefs.HasKey("KEY_INDEX_RESTAURANT"));
        Object.FindObjectOfType<UIEffectHandle>().OnClickOpen();
        Engine.Run(2);
        // 10% of the 1150 score adds 115 to 800 coins, giving the 915 shown in txtCoin.
        Assert.Equal(800 + 1150 * 10 / 100, GameConstan.GetCoin());
        Assert.Equal(4, GameConstan.GetGem());
        Assert.Equal(5, PlayerPrefs.GetInt("BoostTimeCharacter"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumberCupcake"));
        Assert.Equal(4, PlayerPrefs.GetInt("BoostFastFood"));
        Assert.Equal(1, SupportEndless.GetTicketEndless());
        Assert.True(Shown(finish, "groupReward"));
        Assert.Equal("915", Get<Text>(finish, "txtCoin").text);

        finish.ClickGreat();
        Engine.Step();
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void QuitEndsTheRunAtOnceAndCloseResumesThePausedPlay()
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        var endless = Run();
        Engine.Step();
        var customer = new GameObject("Customer");
        customer.SetActive(false);
        // An inactive customer is added to the level's player list; quitting is expected to
        // destroy it.
        GameManage.instance._List_Player.Add(customer.AddComponent<PlayerController>());
        var canvas = GameObject.Find("Canvas").transform;

        // The game is paused by hand, as the pause menu would leave it before the quit popup
        // opens.
        Time.timeScale = 0;
        PauseGameControll.inPauseGame = true;
        GameSetting._gameState = GameSetting.GameState.isPause;
        var resume = Make<QuitEndless>(canvas);
        resume.gameObject.SetActive(true);
        Engine.Run(0.5f);
        resume.ClickClose();
        Engine.Run(0.5f);
        // A destroyed Unity object tests false, so this checks that closing destroyed the popup.
        Assert.False(resume);
        Assert.Equal(1, Time.timeScale);
        Assert.False(PauseGameControll.inPauseGame);
        Assert.Equal(GameSetting.GameState.isPlaying, GameSetting._gameState);
        Assert.True(BackgroudMusic.Intance.audioSource.isPlaying);
        Assert.False(endless.popupFinish.activeSelf);

        Time.timeScale = 0;
        // A handNoel object inside CharacterVipEndless(Clone) inside a Customer under the panel;
        // quitting is expected to destroy the whole chain.
        var hand = new GameObject("handNoel");
        hand.transform.SetParent(new GameObject("CharacterVipEndless(Clone)").transform, false);
        hand.transform.parent.SetParent(new GameObject("Customer").transform, false);
        hand.transform.parent.parent.SetParent(GameManage.instance.transform, false);
        var vip = Make<TutorialVipEndless>(GameManage.instance.transform, t => t.Tutorial = MapScene.Children(t.transform, 2));
        vip.gameObject.SetActive(true);
        var quit = Make<QuitEndless>(canvas);
        quit.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(TutorialVipEndless.isTutorial);
        quit.ClickBtnOke();
        Engine.Step();
        // All four objects test false, so each was destroyed by quitting.
        Assert.False(quit || customer || vip || hand);
        Assert.False(TutorialVipEndless.isTutorial);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameSetting.GameState.isGameover, GameSetting._gameState);
        Assert.True(endless.popupFinish.activeSelf);
        Assert.False(endless.fxError.activeSelf);
    }

    [Fact]
    public void TheEndlessTutorialShowsOnTheFirstRunOnly()
    {
        // No TutorialEndless key is saved here, so the tutorial is expected to show.
        var endless = Run();
        Engine.Step();
        var tutorial = endless.tutorialEndless.GetComponent<TutorialEndless>();
        Assert.True(tutorial.gameObject.activeSelf);
        Assert.True(TutorialEndless.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        tutorial.SetStep(2);
        Assert.False(tutorial.Tutorial[0].activeSelf);
        Assert.True(tutorial.Tutorial[2].activeSelf);
        tutorial.FinishTutorial("TutorialEndless");
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.False(TutorialEndless.isTutorial);

        // Reloading scene 3 without the map start continues the run in a fresh play scene, where
        // the saved key hides the tutorial.
        GameSupport.GameSupportUI.OnLoadNextScene(3);
        Engine.Step();
        endless = Run(start: false);
        Engine.Step();
        Assert.False(endless.tutorialEndless.activeSelf);
    }

    [Theory]
    [InlineData(100, 0, 0)]
    [InlineData(400, 3, 300)]
    public void ARunBelowTheBestKeepsItAndBeforeStageSevenTheRewardIsTheTablesAlone(int earned, int stage, int coins)
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        PlayerPrefs.SetInt("HIGHT_SCORE_ENDLESS0", 2000);
        // With 10%, the score is earned × 110 / 100; for example, 400 gives 440, below the best of
        // 2000, which is kept.
        GameSetting.PercentTotalCoin = 10;
        var endless = Run();
        Engine.Step();
        GameSetting.Current_Coins = earned;
        Engine.Step();
        endless.ShowPopupFinish();
        Engine.Run(1);
        // ?. lets the stage-0 case go on when there is no reward effect to open.
        Object.FindObjectOfType<UIEffectHandle>()?.OnClickOpen();
        Engine.Run(2);

        var finish = endless.popupFinish.GetComponent<FinishEndless>();
        Assert.Equal((earned * 110 / 100).ToString(), Get<Text>(finish, "txtScore").text);
        Assert.Equal(stage, SupportEndless.LevelEndless);
        Assert.Equal("2000", Get<Text>(finish, "txtHightScore").text);
        Assert.Equal(2000, PlayerPrefs.GetInt("HIGHT_SCORE_ENDLESS0"));
        // The reward text and group show only when a stage was passed.
        Assert.Equal(stage > 0, Get<Text>(finish, "txtReward").gameObject.activeSelf);
        Assert.Equal(stage > 0, Shown(finish, "groupReward"));
        Assert.True(Shown(finish, "btnGreat"));
        Assert.Equal(coins, GameConstan.GetCoin());
        if (stage > 0)
        {
            Assert.True(Get<Text>(finish, "txtHappy").transform.parent.gameObject.activeSelf);
            Assert.False(Get<Text>(finish, "txtLolli").transform.parent.gameObject.activeSelf);
            Assert.Equal(1.2f, Get<GameObject>(finish, "groupReward").transform.localScale.x);
        }
    }

    [Fact]
    public void ATrashFailureInJapaneseShowsTheTrashReasonWithoutBestFit()
    {
        PlayerPrefs.SetInt("TutorialEndless", 1);
        // Japanese is set before the run is built.
        LocalizationText.SetLanguage("JA");
        var endless = Run();
        Engine.Step();
        GameSetting.typeError = GameSetting.TypeError.NoTrash;
        TopBar.instance.CallGameLostEndless();
        Engine.Run(2);

        var fx = endless.fxError.GetComponent<FxError>();
        Assert.Equal("ui_217", Get<Text>(fx, "txtError").text);
        // The Japanese reason text is expected to keep resizeTextForBestFit off.
        Assert.False(Get<Text>(fx, "txtError").resizeTextForBestFit);
        Assert.Same(Get<Sprite>(fx, "sprTrash"), Get<Image>(fx, "iconError").sprite);
        Assert.Same(BackgroudMusic.Intance.musicGameLose, BackgroudMusic.Intance.audioJingle.clip);
    }
}
