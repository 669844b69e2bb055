/*
 * Tests the level map: which popup opens on entry, the map tutorial, moving old saves down one
 * restaurant, the daily bonus and alerts, loading each restaurant's level rows, playing levels in
 * sequence, the level screen, the top bar, unlocking restaurants, the spin wheel, values read from
 * the database, languages and rating. The constructor installs the databases and seeds a save at
 * level 3 in restaurant 1, resetting the statics that would otherwise carry over from earlier
 * tests. Most tests build the map with MapScene.Build and run 1.5 units so its start-up sequence
 * completes, then drive components directly. OpenLevel and Get reach the level screen and its
 * non-public fields.
 */
using System;
using System.IO;
using System.Linq;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    public MapTests()
    {
        InstallDatabases();
        // Setting rewardChangeRestaurant keeps the migration of old saves from running, except in
        // the test that removes it.
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
        PlayerPrefs.SetInt("Levels", 3);
        GameSetting.idRestaurant = 1;
        GameSetting.Num_Levels = 1;
        LoadData.fromUgrade = false;
        LoadData.levelScroll = 0;
        GameData.gameState = GameState.START;
    }

    /// <summary>
    /// Adds a fresh level icon to the Canvas and auto-clicks it, then returns the level screen that
    /// CanvasPopupMap opened.
    /// </summary>
    static LevelScreen OpenLevel(int level)
    {
        var icon = MapScene.Add<DragSelectLevel>(GameObject.Find("Canvas").transform);
        icon.level = level;
        icon.AutoClickLevel();
        return CanvasPopupMap.intance.levelScreen.GetComponent<LevelScreen>();
    }

    [Fact]
    public void EnteringTheMapShowsTheFirstPopupThatAppliesElseTheLevelToPlay()
    {
        PlayerPrefs.SetInt("ShowDaily", 1);
        // With ShowDaily set and the promote database deleted, the daily bonus is the first popup
        // that applies, and it keeps the level screen closed.
        File.Delete(PlayerPrefs.GetString("PATH_DATABASE_PROMOTE"));
        var data = MapScene.Build();
        Engine.Run(1.5f);
        Assert.True(data._dailyBonus.gameObject.activeSelf);
        Assert.False(CanvasPopupMap.intance.levelScreen.activeSelf);

        data._dailyBonus.ClickClaim();
        Assert.False(data._dailyBonus.gameObject.activeSelf);
        // Claiming the first day of the bonus gives 100 coins.
        Assert.Equal(100, GameConstan.GetCoin());

        // Coming back from the upgrade scene with levelScroll 2 makes CheckTutorial open the
        // screen for level 2 and load its row: isFinish 13 and 90 time units.
        LoadData.fromUgrade = true;
        LoadData.levelScroll = 2;
        GameSetting.Num_Levels = 2;
        data.CheckTutorial();
        Assert.True(CanvasPopupMap.intance.levelScreen.activeSelf);
        Assert.Equal(13, GameSetting.isFinish);
        Assert.Equal(90, GameSetting.TIME_LEVEL);
    }

    [Fact]
    public void MapTutorialStepsComeBeforeTheSpinWheel()
    {
        // At 14 levels, the map tutorial resumes at step 4 before the spin wheel appears.
        PlayerPrefs.SetInt("Levels", 14);
        MapScene.Build();
        Engine.Run(1.5f);
        Assert.Equal(4, TutorialMap.currentStep);
        Assert.True(TutorialMap.isTutorialMap);
        Assert.True(TutorialMap.instance.Tutorial[4].activeSelf);
    }

    [Fact]
    public void TutorialStepsPointAtTheirTargets()
    {
        // With 17 stars, the tutorial reaches step 22 and scrolls the grid onto level icon 11.
        PlayerPrefs.SetInt("PlayerStars", 17);
        var data = MapScene.Build();
        var icon = GridMapControl.instance.dragLevel[10].transform;
        icon.localPosition = new Vector3(100, 0, 0);
        icon.parent.localPosition = new Vector3(1000, 0, 0);
        icon.parent.parent.localPosition = new Vector3(5000, 0, 0);
        Engine.Run(1.5f);
        Assert.Equal(22, TutorialMap.currentStep);
        // The grid moves by minus the icon's summed local x: 100 + 1000 + 5000 = 6100, giving
        // -6100.
        Assert.Equal(-6100f, data.grid.transform.localPosition.x);

        // The bonus tutorial needs four step children and, under its target icon, a Bonuslv object
        // with a BonusGem canvas, which it looks up by name.
        var bonus = MapScene.Add<TutorialBonus>(data.transform, false);
        bonus.Tutorial = MapScene.Children(bonus.transform, 4);
        bonus.dragSelect = GridMapControl.instance.dragLevel[3];
        new GameObject("Bonuslv").transform.SetParent(bonus.dragSelect.transform, false);
        new GameObject("BonusGem", typeof(Canvas)).transform.SetParent(bonus.dragSelect.transform.Find("Bonuslv"), false);
        bonus.gameObject.SetActive(true);
        Engine.Step();
        bonus.SetStep(1);
        // Step 1 raises the icon's canvas sortingOrder to 6; step 2 drops it back to 1 and hides
        // handBonus.
        Assert.Equal(6, bonus.dragSelect.GetComponent<Canvas>().sortingOrder);
        bonus.SetStep(2);
        Assert.Equal(1, bonus.dragSelect.GetComponent<Canvas>().sortingOrder);
        Assert.False(bonus.dragSelect.transform.Find("handBonus").gameObject.activeSelf);
    }

    [Fact]
    public void OldSavesAreMovedDownOneRestaurantAndToldSo()
    {
        // Removing the flag marks this as an old save, so every level value drops by 30. Levels
        // goes from 85 to 55, LevelUp75 moves to LevelUp45 keeping its value 3, and LevelUnlock
        // goes from 100 to 70. The flag is then set, the change-restaurant popup opens and the new
        // level is saved to the cloud.
        PlayerPrefs.DeleteKey("rewardChangeRestaurant");
        PlayerPrefs.SetInt("LevelUnlock", 100);
        PlayerPrefs.SetInt("Levels", 85);
        PlayerPrefs.SetInt("LevelUp75", 3);
        MapScene.Build();
        Engine.Step();

        Assert.Equal(1, PlayerPrefs.GetInt("rewardChangeRestaurant"));
        Assert.Equal(55, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelUp45"));
        Assert.False(PlayerPrefs.HasKey("LevelUp75"));
        Assert.Equal(70, GameConstan.GetLevelUnlock());
        Assert.True(CanvasPopupMap.intance.popupChangeRestaurant.activeSelf);
        Assert.Equal("55", CloudSave.Saved["Levels"]);
    }

    [Fact]
    public void PromoOfThisDeviceOpensItsPopupOnceAndClaimGrantsIt()
    {
        // The popup prefab is looked up in Resources under Prefab/Map/PopPromote, and this device
        // id matches the promo saved as PROMO1.
        SystemInfo.deviceUniqueIdentifier = "promo-device";
        var prefab = new GameObject("PopPromote");
        prefab.SetActive(false);
        prefab.AddComponent<RewardPromote>();
        Resources.registered["Prefab/Map/PopPromote"] = prefab;
        var data = MapScene.Build();
        Engine.Run(1.5f);

        Assert.True(data.havePromote);
        var popup = UnityEngine.Object.FindObjectOfType<RewardPromote>();
        Assert.Equal("PROMO1", popup.keySave);
        Assert.Equal(3, popup.modelReward.boostPan);
        // An open promo keeps the level screen closed.
        Assert.False(CanvasPopupMap.intance.levelScreen.activeSelf);

        popup.ClickClaim();
        UnityEngine.Object.FindObjectOfType<UIEffectHandle>().OnClickOpen();
        Engine.Step();
        // Claiming the promo and opening the effect box gives 500 coins and 20 gems, and storing
        // PRC_UQID records that PROMO1 was claimed.
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Equal(20, GameConstan.GetGem());
        Assert.Equal("PROMO1", PlayerPrefs.GetString("PRC_UQID"));
        // The device id is static, so it is restored for later tests.
        SystemInfo.deviceUniqueIdentifier = "device";
    }

    [Fact]
    public void DailyBonusCountsConsecutiveDaysAndRestartsAfterAGap()
    {
        var data = MapScene.Build();
        var bonus = data._dailyBonus;
        // Days pass: the saved times move back by that many days.
        Action<int> daysPass = days => PlayerPrefs.SetString("TimeLogin", DateTime.Parse(PlayerPrefs.GetString("TimeLogin")).AddDays(-days).ToString());
        // Opens the bonus check and claims the day shown, returning that day, or 0 if the bonus
        // stayed closed.
        Func<int> claimNext = () => { data.ShowDailyBonus(); int day = bonus.gameObject.activeSelf ? bonus.CurDay : 0; if (day > 0) bonus.ClickClaim(); return day; };

        // Same day gives 0; one day later gives day 2; a two-day gap restarts at 1; a seven-day
        // gap restarts again. Day 1 pays 100 and day 2 pays 200, giving 700 in all.
        Assert.Equal(1, claimNext());
        Assert.Equal(0, claimNext());
        daysPass(1);
        Assert.Equal(2, claimNext());
        daysPass(2);
        Assert.Equal(1, claimNext());
        daysPass(1);
        Assert.Equal(2, claimNext());
        daysPass(7);
        Assert.Equal(1, claimNext());
        Assert.Equal(0, claimNext());
        Assert.Equal(100 + 200 + 100 + 200 + 100, GameConstan.GetCoin());
    }

    [Fact]
    public void DailyGoalAndAchievementAlertsShowOnceAndClearing()
    {
        var data = MapScene.Build();
        Engine.Run(1.5f);
        var goal = MapScene.Add<DailyItem>(data.transform);
        goal.dailyType = 4;
        data.listDailyGoalAlert.Add(goal);
        // The alert for goal type 4 opens once, which is saved as DailyGoalAlert4, and the queue
        // is emptied.
        data.OnCheckShowDailyGoal();
        Assert.True(data.uiDailyTaskAlert.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DailyGoalAlert4"));
        Assert.Empty(data.listDailyGoalAlert);

        var achievement = MapScene.Add<AchievementItem>(data.transform);
        achievement.archivnetType = 2;
        achievement.levelComplete = 10;
        data.listAchievementAlert.Add(achievement);
        data.OnCheckShowAchievement();
        Assert.True(data.uiAchievementAlert.gameObject.activeSelf);
        // The key joins type and level: type 2 at level 10 gives AchievementAlert210.
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementAlert210"));

        var other = MapScene.Add<DailyItem>(data.transform);
        other.dailyType = 5;
        data.listDailyGoalAlert.Add(other);
        // Clearing marks the queued goal of type 5 as alerted and writes no achievement key for 5.
        data.onClearDailyGoalAlert();
        Assert.Equal(1, PlayerPrefs.GetInt("DailyGoalAlert5"));
        Assert.False(PlayerPrefs.HasKey("AchievementAlert5"));
    }

    [Fact]
    public void LevelDataOfEachRestaurantIsReadIntoTheGameAndItsMenu()
    {
        MapScene.Build();
        // The first level of each restaurant, paired with the order list that restaurant fills;
        // the list length must equal CUS_NUM, which is 5 at level 1 and 6 elsewhere.
        var expected = new (int level, Func<int> orders)[]
        {
            (1, () => IndexFood.listOrderFood.Count), (16, () => IndexFood8.listOrderFood.Count), (41, () => IndexFood2.listOrderFood.Count),
            (71, () => IndexFood3.listOrderFood.Count), (101, () => IndexFood7.listOrderFood.Count), (131, () => IndexFood4.listOrderFood.Count),
            (161, () => IndexFood6.listOrderFood.Count), (191, () => IndexFood1.listOrderFood.Count), (221, () => IndexFood9.listOrderFood.Count),
        };
        foreach (var (level, orders) in expected)
        {
            OpenLevel(level);
            Assert.Equal(level, GameSetting.Num_Levels);
            Assert.Equal(level == 1 ? 5 : 6, GameSetting.CUS_NUM);
            Assert.Equal(GameSetting.CUS_NUM, orders());
        }
        Assert.Equal(4, IndexFood4.maxSushi);
        Assert.Equal(new[] { 3, 2, 2, 0 }, IndexFood9.ArrayMaxWaffle);
    }

    /// <summary>A level's goal and customers as its own row of the database holds them (class 1).</summary>
    static (int isFinish, int customers, int goal) Row(string table, int level)
    {
        // Opens the installed database at PATH_DATABASE1_1_7 with pooling off, so disposing the
        // connection releases the file. The level is bound as a parameter, while the table name
        // comes from the test data.
        using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + PlayerPrefs.GetString("PATH_DATABASE1_1_7") + ";Pooling=False"))
        {
            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT isFinish, CUS_NUM, STAR1 FROM " + table + " WHERE Level = @level AND Class = 1";
            cmd.Parameters.AddWithValue("@level", level);
            using (var reader = cmd.ExecuteReader())
            {
                // Fails with the table and level when no class 1 row exists.
                Assert.True(reader.Read(), table + " has no row for level " + level);
                return (reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
            }
        }
    }

    [Theory]
    [InlineData(9, "GamePlayBurger", 3)]
    [InlineData(44, "GamePlayMexican", 7)]
    public void ThreeLevelsInARowEachPlayTheirOwnRowAndAWinOpensTheNext(int first, string table, int playScene)
    {
        PlayerPrefs.SetInt("Levels", first);
        // When scene 2 loads again, the map is rebuilt. The play scene builds a burger level from
        // the current Num_Levels and isFinish and wins it.
        Engine.SceneBuilders[2] = () => MapScene.Build();
        Engine.SceneBuilders[playScene] = () => BurgerLevelTests.Win(BurgerLevelTests.Level(GameSetting.Num_Levels, GameSetting.isFinish));
        MapScene.Build();
        for (int level = first; level < first + 3; level++)
        {
            Engine.Run(1.5f);
            var icon = MapScene.Add<DragSelectLevel>(GameObject.Find("Canvas").transform);
            // Clicking the next, still locked, level leaves the screen closed; clicking the
            // current level opens it and loads that level's row.
            icon.level = level + 1;
            icon.OnPointerClick(null);
            Assert.False(CanvasPopupMap.intance.levelScreen.activeSelf);
            icon.level = level;
            icon.OnPointerClick(null);
            Assert.True(CanvasPopupMap.intance.levelScreen.activeSelf);
            Assert.Equal(Row(table, level), (GameSetting.isFinish, GameSetting.CUS_NUM, GameSetting.STAR1));

            CanvasPopupMap.intance.levelScreen.GetComponent<LevelScreen>().Play();
            Engine.Step();
            Assert.Equal(playScene, Scene);
            // Setting coins to STAR1, the row's goal, wins the level; after 4.1 units the next
            // level is open.
            GameSetting.Current_Coins = GameSetting.STAR1;
            Engine.Run(4.1f);
            Assert.Equal(level + 1, GameConstan.GetLevelOpen());
            UnityEngine.Object.FindObjectOfType<GameManage>().backToMap();
            Engine.Step();
            Assert.Equal(2, Scene);
        }
    }

    /// <summary>
    /// Levels 1, 45 and 230 play in scenes 3, 7 and 19 and upgrade in scenes 4, 8 and 20.
    /// </summary>
    [Theory]
    [InlineData(1, 3, 4)]
    [InlineData(45, 7, 8)]
    [InlineData(230, 19, 20)]
    public void LevelScreenPlaysUpgradesOrDecoratesTheLevelsRestaurant(int level, int playScene, int upgradeScene)
    {
        MapScene.Build();
        Engine.Run(1.5f);
        GameSetting.Num_Levels = level;
        var screen = CanvasPopupMap.intance.levelScreen.GetComponent<LevelScreen>();
        CanvasPopupMap.intance.levelScreen.SetActive(true);
        screen.Play();
        Engine.Step();
        Assert.Equal(playScene, Scene);

        // Engine.Reset leaves no databases or flag behind, so both are installed again before the
        // second build.
        Engine.Reset();
        InstallDatabases();
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
        MapScene.Build();
        GameSetting.Num_Levels = level;
        screen = CanvasPopupMap.intance.levelScreen.GetComponent<LevelScreen>();
        screen.UpgradeScene();
        Engine.Step();
        Assert.Equal(upgradeScene, Scene);
        // The upgrade scene records fromUgrade and levelScroll, the values CheckTutorial uses to
        // reopen this level on return.
        Assert.True(LoadData.fromUgrade);
        Assert.Equal(level, LoadData.levelScroll);
    }

    [Fact]
    public void LevelScreenShowsTheGoalLocksAndHintAndDecorateOrCloseLeaveIt()
    {
        PlayerPrefs.SetInt("Levels", 7);
        PlayerPrefs.SetInt("TutorialLevel19", 1);
        MapScene.Build();
        Engine.Run(1.5f);
        var screen = OpenLevel(2);
        Engine.Run(0.5f);
        // Level 2 shows a 90s target, lock 1, a TIME boost recommendation and the decorate button.
        Assert.Equal("90s", Get<Text>(screen, "txtTarget").text);
        Assert.True(Get<Image>(screen, "imgLock1").gameObject.activeSelf);
        Assert.Equal(BOOST_RECOMENT.TIME, GameSetting._boost_recoment);
        Assert.True(Get<GameObject>(screen, "btnDecorate").activeSelf);

        screen.Closed();
        // Closed hides the screen after half a unit.
        Engine.Run(0.5f);
        Assert.False(screen.gameObject.activeSelf);

        screen.LoadDecorateScene();
        Engine.Step();
        // Decorating sets isDecorate and loads scene 3; the static is reset afterwards.
        Assert.True(GameSetting.isDecorate);
        Assert.Equal(3, Scene);
        GameSetting.isDecorate = false;
    }

    [Fact]
    public void TopBarShowsTheSavedBalancesAndHeartsAndTheUnlimitedLivesCountdown()
    {
        PlayerPrefs.SetInt("PlayerCoins", 1200);
        PlayerPrefs.SetInt("PlayerGems1", 30);
        PlayerPrefs.SetInt("PlayerHeart", 3);
        // An unlimited-lives end 30 hours away is shortened to at most 24 hours from now.
        PlayerPrefs.SetString("TIME_INFINITE_HEART", DateTime.Now.AddHours(30).ToString());
        MapScene.Build();
        var bar = MapScene.TopBar();
        Engine.Run(1f);

        Assert.Equal("1200", bar.txtCoins.text);
        Assert.Equal("30", bar.txtGems.text);
        Assert.Equal(3, GameConstan.maxHeart);
        Assert.True(TimerHeart.isInfiniteHeart);
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART")) <= DateTime.Now.AddHours(24));

        GameConstan.AddCoin(300, true);
        // 1200 plus 300 shows as 1500 once the bar is refreshed and 1.2 units have passed.
        bar.updateCoinGem();
        Engine.Run(1.2f);
        Assert.Equal("1500", bar.txtCoins.text);

        bar.saveTimeAdsOnMap(10);
        // The reactivation time is stored as an OLE date double, 10 minutes ahead, along with the
        // show-ads flag.
        Assert.InRange(DateTime.FromOADate(TopBarMap.GetDouble("reactivatestartVideoEarn1Gem")), DateTime.Now.AddMinutes(9), DateTime.Now.AddMinutes(11));
        Assert.Equal(1, PlayerPrefs.GetInt("show ads VideoEarn1Gem"));
    }

    [Fact]
    public void UnlockingARestaurantSpendsStarsRaisesTheCapAndReloadsTheMap()
    {
        PlayerPrefs.SetInt("Levels", 16);
        PlayerPrefs.SetInt("PlayerStars", 20);
        MapScene.Build();
        Engine.Step();
        GameSetting.idRestaurant = 2;
        var unlock = MapScene.Add<UnlockRestaurant>(GameObject.Find("Canvas").transform);
        // Spending 17 of 20 stars leaves 3, raises LevelUnlock to 40 and reloads scene 2.
        unlock.ClickButton();
        Engine.Run(0.5f);
        Assert.Equal(3, GameConstan.GetStar());
        Assert.Equal(40, GameConstan.GetLevelUnlock());
        Assert.Equal(2, Scene);

        Engine.Reset();
        InstallDatabases();
        GameSetting.idRestaurant = 1;
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
        PlayerPrefs.SetInt("Levels", 16);
        PlayerPrefs.SetInt("PlayerStars", 10);
        MapScene.Build();
        Engine.Step();
        GameSetting.idRestaurant = 2;
        unlock = MapScene.Add<UnlockRestaurant>(GameObject.Find("Canvas").transform);
        // With only 10 stars, nothing is spent, the unlock cap stays at 15 and the scene stays at
        // 0.
        unlock.ClickButton();
        Engine.Run(0.5f);
        Assert.Equal(10, GameConstan.GetStar());
        Assert.Equal(15, GameConstan.GetLevelUnlock());
        Assert.Equal(0, Scene);
        GameSetting.idRestaurant = 1;
    }

    [Fact]
    public void UnlockCardCountsStarsAndItsTutorialIsSavedAsSeen()
    {
        PlayerPrefs.SetInt("Levels", 16);
        PlayerPrefs.SetInt("PlayerStars", 18);
        var data = MapScene.Build();
        data.unlock1.numStardUnlock = 17;
        data.unlock1.restaurantId.idRestaurant = 2;
        data.unlock1.UpdateText();
        // The card shows the owned stars over the needed stars, 18/17; with enough stars the
        // flight animation is active.
        Assert.Equal("18/17", data.unlock1.txtCard.text);
        Assert.True(data.unlock1.animationFlight.activeSelf);

        PlayerPrefs.SetInt("LevelUnlock", 5);
        var tutorial = MapScene.Add<TutorialUnlockLevel>(data.transform);
        // The click saves TutorialCard as seen and hides the tutorial.
        tutorial.ClickButton();
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCard"));
        Assert.False(tutorial.gameObject.activeSelf);
    }

    [Fact]
    public void MapTutorialRewardsTheRateTheLostLevelAndOpensEndless()
    {
        MapScene.Build();
        MapScene.TopBar();
        Engine.Step();
        var tutorial = TutorialMap.instance;

        tutorial.ShowGiftBoxRate();
        Engine.Run(0.5f);
        UnityEngine.Object.FindObjectOfType<UIEffectHandle>().OnClickOpen();
        Engine.Step();
        // Opening the rate gift box gives 20 gems, sets NumberNotFire to 3, moves the tutorial to
        // step 5 and logs RATE_REWARD 20.
        Assert.Equal(20, GameConstan.GetGem());
        Assert.Equal(3, PlayerPrefs.GetInt("NumberNotFire"));
        Assert.Equal(5, TutorialMap.currentStep);
        Assert.Contains("RATE_REWARD 20", PlayerPrefs.GetString("CHANGE_LOG"));

        tutorial.FinishTutorialLost();
        // Finishing the lost-level tutorial gives 500 coins and saves it as seen.
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialLost"));

        EndlessMapControl.instance.popupGoalEndless.gameObject.SetActive(true);
        // With the goal popup open, playing endless grants 3 tickets and opens mode 0.
        tutorial.ClickPlayEndless();
        Assert.Equal(3, SupportEndless.GetTicketEndless());
        Assert.True(SupportEndless.CheckUnlockEndless(0));
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_OPEN_ENDLESS"));
    }

    [Fact]
    public void SpinWheelDrawsASliceGrantsItsRewardAndChargesPaidSpinsAfterTheFreeOne()
    {
        MapScene.Build();
        MapScene.TopBar();
        var canvas = GameObject.Find("Canvas").transform;
        MapScene.Add<AdsController>(canvas);
        var result = MapScene.Add<SpinResult>(canvas, false);
        result.gameObject.AddComponent<AudioSource>();
        var wheel = result.spinWheel = MapScene.Add<SpinWheel>(result.transform);
        var items = Enumerable.Range(1, 9).Select(LoadData.instance.onGetColumn).ToList();
        foreach (var item in items)
        {
            var slice = new GameObject(item) { tag = "slide" };
            slice.transform.SetParent(wheel.transform, false);
            // Nine slices 40 degrees apart cover the 360 degrees; each is named by onGetColumn and
            // tagged slide, and rewardsArray gets a matching object per name.
            slice.transform.localEulerAngles = new Vector3(0, 0, 40 * items.IndexOf(item));
        }
        result.rewardsArray = items.Select(n => { var g = new GameObject(n); g.SetActive(false); g.AddComponent<DG.Tweening.DOTweenAnimation>(); return g; }).ToList();
        result.gameObject.SetActive(true);
        Engine.Step();
        // The host's physics: once the wheel rests, the slice under the pointer (at the top) touches the result.
        Func<string> spin = () =>
        {
            WheelScene.spinResult = null;
            wheel.Spin();
            Engine.Run(3.1f);
            // Picks the slice whose angle plus the wheel's angle is within 1 degree of a multiple
            // of 360, meaning it sits under the pointer at the top.
            var under = wheel.transform.Cast<Transform>().First(t => Math.Abs(Math.IEEERemainder(wheel.transform.localEulerAngles.z + t.localEulerAngles.z, 360)) < 1);
            // When the wheel has stopped, the private collision handler is invoked with that
            // slice, standing in for the physics contact.
            if (wheel.hasStopped) typeof(SpinResult).GetMethod("OnCollisionStay2D", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(result, new object[] { new Collision2D { gameObject = under.gameObject } });
            return WheelScene.spinResult;
        };

        MapController.instance.OnShowSpinWheel();
        // The free spin lands on EcoBooster, shows its reward object at index 4 and adds one
        // double-coin booster; no free spin remains afterwards.
        Assert.Equal("EcoBooster", spin());
        Assert.True(result.rewardsArray[4].activeSelf);
        Assert.Equal(1, GameConstan.GetNumberDoubleCoin());
        Assert.False(SpinWheel.isFreeSpin || MapController.instance.OnCheckTimeOpen());

        // With no gems, the spin gives no result, sets gemChoose and opens the IAP screen under
        // the Canvas.
        Assert.Null(spin());
        Assert.True(GameConstan.gemChoose);
        Assert.NotNull(GameObject.Find("Canvas/IAPScreen(Clone)"));

        GameConstan.AddGem(6);
        Assert.Equal("InstantCook", spin());
        // With 6 gems, the paid spin lands on InstantCook and leaves 1 gem, which the top bar
        // shows.
        Assert.Equal((1, 1), (GameConstan.GetGem(), GameConstan.GetNumberFastCook()));
        Assert.Equal("1", TopBarMap.instance.txtGems.text);
    }

    [Fact]
    public void ParametersOfTheWheelAdsCombosAndPricesAreReadFromTheDatabase()
    {
        var data = MapScene.Build();
        Assert.Equal(200, data.OnGetRewardItem("Coins"));
        // Reading a reward item also sets its wheel weight, for example 30 for Coins.
        Assert.Equal(30, SpinWheel.percent_kCoins);
        data.OnGetRewardItem("FreeSpin");
        data.OnGetRewardItem("Get1Gem");
        Assert.Equal(3, SpinWheel.percent_kFreeSpin);
        Assert.Equal(2, SpinWheel.percent_kGet1Gem);
        Assert.Equal(10, data.OnGetPriceSpin(9));
        data.LoadTimesAds();
        Assert.Equal(30, GameSetting.timeDelayWatchAds);
        Assert.Equal(5, GameSetting.NumberWatchAds);
        data.loadValueClickSoon();
        Assert.Equal(3, GameConstan.num_click_comingSoon);
        data.LoadFriceFromDB("Pack1");
        Assert.Equal(1000, GameSetting.Price_Coin);
        Assert.Equal(10, GameSetting.Price_Gem);
    }

    [Fact]
    public void LanguagePickerMarksTheChosenFlagAndWhatsNewLinksAndCountsComingSoon()
    {
        PlayerPrefs.SetInt("IdCountry", 6);
        MapScene.Build();
        Engine.Step();
        var settings = MapScene.Add<SettingControler>(GameObject.Find("Canvas").transform);
        settings.flagsSelected = Enumerable.Range(0, 10).Select(i => new Sprite { name = "on" + i }).ToArray();
        settings.flagsDeSelected = Enumerable.Range(0, 10).Select(i => new Sprite { name = "off" + i }).ToArray();
        var picker = MapScene.Add<UIPopupMoreLanguage>(GameObject.Find("Canvas").transform, false);
        picker.modelLanguage = new[] { LanguageCode.EN, LanguageCode.JA }.Select(code =>
        {
            var flag = MapScene.Add<ModelLanguage>(picker.transform);
            flag.gameObject.AddComponent<Image>();
            flag.language = code;
            return flag;
        }).ToArray();
        picker.gameObject.SetActive(true);
        Assert.Equal("off0", picker.modelLanguage[0].GetComponent<Image>().sprite.name);
        // IdCountry 6 selects the JA flag with sprite 6 from the selected set, while EN gets
        // sprite 0 from the deselected set.
        Assert.Equal("on6", picker.modelLanguage[1].GetComponent<Image>().sprite.name);

        var news = MapScene.Add<WhatNew>(GameObject.Find("Canvas").transform, false);
        news.Lable = new[] { new GameObject().AddComponent<Text>(), new GameObject().AddComponent<Text>(), new GameObject().AddComponent<Text>() };
        news.ContentText = new Text[0];
        news.icon = MapScene.Children(news.transform, 3);
        news.textLable = MapScene.Children(news.transform, 2);
        news.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(news.great.activeSelf);
        // Close(1) counts a coming-soon click; ClickOK(0) opens the newsletter page and counts a
        // what's-new click, leaving the coming-soon count at 1.
        news.Close(1);
        Assert.Equal(1, PlayerPrefs.GetInt("click_ComingSoon"));
        news.gameObject.SetActive(true);
        news.ClickOK(0);
        Assert.Contains("http://newsletter.example/subscribe", Application.OpenedUrls);
        Assert.Equal(1, PlayerPrefs.GetInt("click_what_new"));
        Assert.Equal(1, PlayerPrefs.GetInt("click_ComingSoon"));
    }

    [Fact]
    public void RatePopupOpensTheStoreOnlineElseTheNoInternetPopupAndNoAvatarWithoutLogin()
    {
        EasyDownloaderExample.saveContentPlist();
        MapScene.Build();
        Engine.Step();
        var rate = MapScene.Add<RatingManager>(GameObject.Find("Canvas").transform);
        Application.internetReachability = NetworkReachability.NotReachable;
        rate.SendRate();
        // Offline, rating opens the NoInternet popup and saves no rated flag.
        Assert.NotNull(GameObject.Find("NoInternet(Clone)"));
        Assert.False(PlayerPrefs.HasKey("isAlreadyRateGame"));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        rate.SendRate();
        Assert.Equal(1, PlayerPrefs.GetInt("isAlreadyRateGame"));
        Assert.Single(Application.OpenedUrls);
        // Online, rating saves the flag, opens one store page and hides the rate button.
        Assert.False(MapController.instance.btnRate.activeSelf);

        var cloud = MapScene.Add<UIInternetCloud>(GameObject.Find("Canvas").transform);
        cloud.Closed();
        Engine.Step();
        // Closed destroys the cloud popup, so Unity's overloaded bool test reads false.
        Assert.False(cloud);

        var avatar = MapScene.Add<AvatarFB>(GameObject.Find("Canvas").transform);
        var none = avatar.avatar.sprite;
        avatar.LoadPlayerPic();
        Engine.Run(4);
        // Without a login, the avatar sprite stays the same after 4 units, the avatar is placed 70
        // units up, and its level key is saved.
        Assert.Same(none, avatar.avatar.sprite);
        Assert.Equal(Vector3.zero + new Vector3(0, 70, 0), avatar.transform.localPosition);
        Assert.True(PlayerPrefs.HasKey("Level Run Avatar1"));
    }

    /// <summary>
    /// Reads a public or non-public instance field by name and casts it; a missing field name
    /// throws.
    /// </summary>
    static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(target);
}
