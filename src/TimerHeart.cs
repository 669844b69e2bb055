/*
 * Runs the heart regeneration timer and, at startup, loads the game's configuration tables from a
 * bundled SQLite database into static settings. Start first reads the per-heart wait from
 * SingleParams, then derives timeWait_1heart and the heart cap, and then calls updateState to
 * credit hearts earned while the app was closed. Update counts timeLeft down each frame and grants
 * one heart per finished wait until the cap is reached. Progress is saved to PlayerPrefs as a
 * wall-clock stamp plus the seconds already counted, every five seconds and on pause, and restored
 * on resume. Every loader opens the shared _conn through ConnectDB and reuses the _cmd and _reader
 * fields, and static helpers manage the infinite-heart end time and the weekday starter-pack
 * offer.
 */
using GameSupport;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept in the static intance field once Start runs. The timer state lives in static fields, so
/// other scripts read and change it without needing a reference to the component.
/// </summary>
public class TimerHeart : MonoBehaviour
{
    /// <summary>
    /// _conn, _cmd and _reader are shared by every loader. Each loader replaces all three, so
    /// loaders must run one after another, each closing its reader before the next begins.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// Seconds one heart takes to regenerate. It is 1800 until LoadTimeHearatFromDB replaces it
    /// with the table's minute value times 60, so 20 minutes becomes 1200.
    /// </summary>
    public static float timeCoutHeart = 1800.0f;
    /// <summary>
    /// Effective wait per heart, timeCoutHeart times indexTime. Start, SaveTime and the pause
    /// handler recompute it, and updateState uses it to turn elapsed seconds into hearts.
    /// </summary>
    public static float timeWait_1heart = 1800.0f;
    /// <summary>
    /// Seconds left in the current heart wait. Update counts it down and it is shown through
    /// GameConstan.convertTime; zero means the wait is over.
    /// </summary>
    public static float timeLeft;
    /// <summary>
    /// True while a wait toward the next heart is running. Update grants a heart only when this is
    /// set and timeLeft has reached zero.
    /// </summary>
    public static bool isCoutingTimer = false;
    /// <summary>
    /// Multiplier applied to timeCoutHeart wherever a wait is computed. Start sets it to 1 on both
    /// of its test-mode branches.
    /// </summary>
    public static float indexTime = 1;
    public GameObject Snow;
    /// <summary>
    /// Heart cap: 5 when the BoostShopHeart preference exists, otherwise 3. It is set together with
    /// timeWait_1heart wherever that value is derived.
    /// </summary>
    private int maxHeart;
    private bool isTestMode;
    private string path = string.Empty;
    public static bool saveAdsToday;

    /// <summary>
    /// Set to the running component in Start; anything that reads it before a Start has run gets
    /// null.
    /// </summary>
    public static TimerHeart intance;
    public static bool isInfiniteHeart = false;
    /// <summary>
    /// Any value other than NONE stops Sub_1Heart from spending a heart and makes CanInfiniteHeart
    /// return true. DAILY_PACK also changes how OnSetInfiniteHeart extends the end time.
    /// </summary>
    public static GameSupport.HEART_INFINITE heartInfinite = HEART_INFINITE.NONE;
    public static float timeReload;

    /// <summary>
    /// Runs before Start, so the offer check opens the database before the other loaders do.
    /// Because it is OnEnable, it runs again each time the component is re-enabled.
    /// </summary>
    void OnEnable()
    {
        CheckOfferStarterPack();
    }
    // Use this for initialization
    void Start()
    {
        intance = this;

        LocalizationText.GetLanguage();

        // Because this key is written here, the HasKey check further down in Start finds it and
        // picks the five-heart cap.
        PlayerPrefs.SetInt("BoostShopHeart", 1);

        // The defaults go in first so that the IAP Level=1 row read in LoadTimeHearatFromDB can
        // overwrite the amounts that row covers.
        InitRewardIAP();
        // Must come before the timeWait_1heart calculation below, because it sets timeCoutHeart
        // from the database.
        LoadTimeHearatFromDB();
        LoadMoneyIAP();
        LoadRewardLuckyBox();
        LoadPriceBoostGamePlay();

        int i = System.DateTime.Now.Day;

        LoadDailyRewardIAP();
        LoadRewardQuestWeekend();
        LoadReward7DaysDailyGoal();
        LoadRewardHardTypeDailyGoal();
        LoadTimeBurn();
        LoadPriceUnlockEndless();
        // SaveTime starts with no initial delay and then repeats every five seconds. If the
        // process ends without a pause event, the saved progress is at most about five seconds
        // old.
        InvokeRepeating("SaveTime", 0, 5);
        if (GameSetting.isCompleteDownloadPlist)
        {
            string key = PlayerPrefs.GetString("TestMode_PN");
            string version_build = PlayerPrefs.GetString("TestModeBuild");
            string TestModeVersion = PlayerPrefs.GetString("TestModeVersion");
            // Test mode needs the stored test version to equal Application.version and the stored
            // build value to be "5", or it needs a development build. GameConstan._isTestMode is
            // only set to true here and never cleared.
            if ((TestModeVersion == Application.version && version_build == "5") || Debug.isDebugBuild)
            {
                indexTime = 1;
                isTestMode = true;
                GameConstan._isTestMode = true;
            }
            else
            {
                indexTime = 1;
                isTestMode = false;
            }
        }


        // Derives the wait and the cap before updateState, which depends on both. With indexTime
        // at 1, a 1800 s timeCoutHeart gives a 1800 s wait under either branch.
        if (PlayerPrefs.HasKey("BoostShopHeart"))
        {
            timeWait_1heart = timeCoutHeart * 1.0f * indexTime;
            maxHeart = 5;
        }
        else
        {
            timeWait_1heart = timeCoutHeart * indexTime;
            maxHeart = 3;
        }
        // Credits hearts earned while the app was closed and resumes the countdown for the
        // remainder of the current wait.
        updateState();
        // Pending local notifications are cleared at launch, the same as when the app resumes in
        // OnApplicationPause.
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
        LoadIAPBundles();
    }
    // Update is called once per frame
    void Update()
    {
        // While time remains, this frame's elapsed time is subtracted and the result is clamped at
        // zero. The grant branch then sees exactly zero on a later frame.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0)
            {
                timeLeft = 0;
            }
            // The label is refreshed only while counting down, and only when both the top bar
            // instance and its text component exist.
            if (TopBarMap.instance && TopBarMap.instance.txtTimeHeart != null)
                TopBarMap.instance.txtTimeHeart.text = GameConstan.convertTime(timeLeft);

        }
        else
        {
            // The wait has ended. One heart is granted and the bar refreshed, then another full
            // wait starts if still below the cap, or counting stops. With a cap of 5, reaching 4
            // hearts restarts a 1800 s wait and reaching 5 stops the timer.
            if (TimerHeart.isCoutingTimer)
            {
                GameConstan.AddHeart(1);

                if (TopBarMap.instance)
                {
                    TopBarMap.instance.updateHeart();
                }

                if (PlayerPrefs.HasKey("BoostShopHeart"))
                {
                    if (GameConstan.GetHeart() < 5)
                    {
                        timeLeft = (timeCoutHeart * 1.0f) * indexTime;
                    }
                    else
                    {
                        isCoutingTimer = false;
                    }
                }
                else
                {
                    if (GameConstan.GetHeart() < 3)
                    {
                        timeLeft = timeCoutHeart * indexTime;
                    }
                    else
                    {
                        isCoutingTimer = false;
                    }
                }


            }
        }
    }

    /// <summary>
    /// Catches lives up after time spent outside the app, working from the saved wall-clock stamp
    /// and the seconds already counted into the current wait. It must run after timeWait_1heart is
    /// set, because every branch divides by or compares against it, and after the cap is set.
    /// </summary>
    public void updateState()
    {
        // When hearts are already at or above maxHeart nothing is credited, but the bar is still
        // refreshed at the end.
        int heart = GameConstan.GetHeart();

        if (heart < maxHeart)
        {
            // delta is the number of missing hearts; a cap of 5 with 2 hearts gives 3.
            int delta = maxHeart - GameConstan.GetHeart();

            // The first time below the cap there is no saved stamp, so the current time is stored
            // and the time away starts at zero.
            if (!PlayerPrefs.HasKey("disAbleTimeHeart"))
            {
                PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.ToString());
            }
            System.DateTime disAbleTimeHeart = System.DateTime.Parse(PlayerPrefs.GetString("disAbleTimeHeart"));
            System.DateTime nowTimeHeart = System.DateTime.Now;
            System.TimeSpan deltaTimeHeart = nowTimeHeart - disAbleTimeHeart;
            // The time away plus the seconds already counted into the wait that was running when
            // the stamp was saved. This keeps a partly finished wait from starting over.
            float secondsHeart = (float)deltaTimeHeart.TotalSeconds + PlayerPrefs.GetFloat("timeCountHeart");
            // There was enough time to refill every missing heart, so all delta hearts are added
            // and counting stops. For example, delta 3 with 1800 s waits needs at least 5400 s.
            if (secondsHeart >= delta * timeWait_1heart)
            {
                GameConstan.AddHeart(delta);
                isCoutingTimer = false;
            }
            else if (secondsHeart < timeWait_1heart)
            {
                // Less than one full wait has passed: no heart is added and the countdown resumes
                // with the remainder. For example, 600 s counted of 1800 s leaves 1200 s.
                timeLeft = (float)(timeWait_1heart - (float)(secondsHeart));
                isCoutingTimer = true;
            }
            else
            {
                // Some but not all missing hearts were earned. thongsoheart counts the whole waits
                // and timeLeft is the rest of the next one. For example, 4000 s with 1800 s waits
                // adds 2 hearts and leaves 3×1800−4000 = 1400 s.
                int thongsoheart = (int)(secondsHeart / (float)timeWait_1heart);
                timeLeft = (float)(timeWait_1heart * (thongsoheart + 1)) - (float)(secondsHeart);

                GameConstan.AddHeart(thongsoheart);
                isCoutingTimer = true;
            }


        }
        // The bar is refreshed only when both the top bar and the map controller instances exist.
        if (TopBarMap.instance && MapController.instance)
            TopBarMap.instance.updateHeart();
    }
    /// <summary>
    /// Restarts the countdown with a full wait and discards any progress in timeLeft. Unlike
    /// updateState, it does not compare hearts with the cap.
    /// </summary>
    public void FixTimeLeft()
    {
        isCoutingTimer = true;
        timeLeft = (float)(timeCoutHeart) * indexTime;
    }
    /// <summary>
    /// Spends one heart unless an infinite-heart mode is active, and makes sure a regeneration wait
    /// is running afterwards.
    /// </summary>
    public static void Sub_1Heart()
    {
        if (heartInfinite != GameSupport.HEART_INFINITE.NONE)
        {
            return;
        }
        GameConstan.AddHeart(-1);

        // Sets the animation flag for the heart display; counting is switched on whatever the new
        // count is.
        HeartAnimationControl.isHeartAnimation = true;
        isCoutingTimer = true;
        // A new full wait starts only when this loss brings the count to one below the cap, which
        // is 4 with the boost key and 2 without it. At lower counts a wait is already running and
        // keeps its remaining time. For example, 5 to 4 sets 1800 s, while 4 to 3 keeps the
        // current timeLeft.
        if (PlayerPrefs.HasKey("BoostShopHeart"))
        {
            if (GameConstan.GetHeart() == 4)
            {
                timeLeft = (float)((timeCoutHeart * 1.0f) * indexTime);
            }
        }
        else
        {
            if (GameConstan.GetHeart() == 2)
            {
                timeLeft = (float)((timeCoutHeart) * indexTime);
            }
        }
    }


    /// <summary>
    /// On pause, saves the same stamp and counted seconds as SaveTime so that updateState can catch
    /// up later. On resume, runs that catch-up and clears pending notifications.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            if (PlayerPrefs.HasKey("BoostShopHeart"))
            {
                timeWait_1heart = timeCoutHeart * 1.0f * indexTime;
                maxHeart = 5;
            }
            else
            {
                timeWait_1heart = timeCoutHeart * indexTime;
                maxHeart = 3;
            }


            int heart = GameConstan.GetHeart();

            // Progress is saved only below the cap; at the cap no wait is running, so the previous
            // values stay as they were.
            if (heart < maxHeart)
            {
                PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.ToString());
                // Seconds already counted into the current wait; 1800 − 1400 = 400. updateState
                // adds this to the time spent away.
                PlayerPrefs.SetFloat("timeCountHeart", timeWait_1heart - timeLeft);
                int delta = (maxHeart - GameConstan.GetHeart());
            }
            System.DateTime serverTimeQuest = GameSupport.TimeUtils.OnGetTimePNQuestWeekend();
            System.DateTime preTimeQuest = serverTimeQuest.AddDays(1);

            System.TimeSpan deltaQuest = serverTimeQuest - System.DateTime.Now;
            System.TimeSpan deltaPreQuest = preTimeQuest - System.DateTime.Now;


            float totalMinutesToSendAlarm = (float)GameSupport.TimeUtils.OnGetMinutes(System.DateTime.Now.AddDays(1), 8, 59, 59);
            float totalMinutesToSendAlarm2 = (float)GameSupport.TimeUtils.OnGetMinutes(System.DateTime.Now.AddDays(1), 7, 59, 59);
        }
        else
        {
            // Recomputes hearts from the stamp saved at pause, so time spent in the background is
            // credited.
            updateState();
            Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
        }
    }
    /// <summary>
    /// Periodic save, repeated every five seconds from Start. It refreshes the wait and cap first,
    /// so a change to the BoostShopHeart key takes effect here too.
    /// </summary>
    private void SaveTime()
    {
        if (PlayerPrefs.HasKey("BoostShopHeart"))
        {
            timeWait_1heart = timeCoutHeart * 1.0f * indexTime;
            maxHeart = 5;
        }
        else
        {
            timeWait_1heart = timeCoutHeart * indexTime;
            maxHeart = 3;
        }

        int heart = GameConstan.GetHeart();

        if (heart < maxHeart)
        {
            // Stamp and counted seconds are overwritten on each save below the cap, so updateState
            // always measures from the latest save.
            PlayerPrefs.SetString("disAbleTimeHeart", System.DateTime.Now.ToString());
            PlayerPrefs.SetFloat("timeCountHeart", timeWait_1heart - timeLeft);
        }

        // Stores today's day of the month, 1 to 31, under AchievementStar on every save.
        PlayerPrefs.SetInt("AchievementStar", System.DateTime.Now.Day);
    }

    /// <summary>
    /// Copies the IAP Level=2 row into pack amounts; ordinals 5, 6, 8, 10 and 12 are not read. As
    /// in every loader here, the last matching row wins, and with no row the settings keep their
    /// earlier values.
    /// </summary>
    private void LoadMoneyIAP()
    {
        ConnectDB();
        string strQuery = "select * from IAP where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.moneyPack1 = _reader.GetInt32(1);
            GameSetting.moneyPack2 = _reader.GetInt32(2);
            GameSetting.moneyPack3 = _reader.GetInt32(3);
            GameSetting.moneyPantry = _reader.GetInt32(4);
            GameSetting.moneyPack4 = _reader.GetInt32(7);
            GameSetting.moneyPack5 = _reader.GetInt32(9);
            GameSetting.moneyPack6 = _reader.GetInt32(11);
            GameSetting.moneyStarterPack = _reader.GetInt32(13);
            GameSetting.moneyStarterPackSale = _reader.GetInt32(14);
        }

        _conn.Close();
        _reader.Close();
    }
    /// <summary>
    /// Fills the first nine entries of rewardLuckyBox from the Level=1 row and of
    /// percentRewardLuckyBox from the Level=2 row, reading ordinals 1 to 9. Both arrays therefore
    /// need at least nine slots.
    /// </summary>
    private void LoadRewardLuckyBox()
    {
        ConnectDB();
        string strQuery = "select * from LuckyBoxNew where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            for (int i = 0; i < 9; i++)
            {
                GameSetting.rewardLuckyBox[i] = _reader.GetInt32(i + 1);
            }
        }
        // The reader is closed and the command disposed before the same open connection runs the
        // next query.
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from LuckyBoxNew where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            for (int i = 0; i < 9; i++)
            {
                GameSetting.percentRewardLuckyBox[i] = _reader.GetInt32(i + 1);
            }
        }
        _reader.Close();
        _cmd.Dispose();
        // LoadFreeCoinGem does not open the connection itself, so it has to run here while _conn
        // is still open. It closes the connection when it finishes.
        LoadFreeCoinGem();
        _conn.Close();
        _reader.Close();
    }

    /// <summary>
    /// Reads two float burn times from ordinals 1 and 2 of TimeBurnItem Level=1. It is public and
    /// opens its own connection, so it can be called again later to reload them.
    /// </summary>
    public void LoadTimeBurn()
    {
        ConnectDB();
        string strQuery = "select * from TimeBurnItem where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameConstan.TimeBurnItemBurger = _reader.GetFloat(1);
            GameConstan.TimeBurnItem = _reader.GetFloat(2);

        }
        _conn.Close();
        _reader.Close();
    }
    /// <summary>
    /// The Level=1 row gives the amount for each reward kind, and the Level=2 row gives the
    /// matching percentages at the same ordinals, plus percentSaleBoost at ordinal 9.
    /// DataManager.Instance must already exist, since every value is written through it.
    /// </summary>
    private void LoadDailyRewardIAP()
    {
        ConnectDB();
        string strQuery = "select * from DailyRewardIAP where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.rewardDailyRewardIAP.coin = _reader.GetInt32(1);
            DataManager.Instance.rewardDailyRewardIAP.whisk = _reader.GetInt32(2);
            DataManager.Instance.rewardDailyRewardIAP.boostIce = _reader.GetInt32(3);
            DataManager.Instance.rewardDailyRewardIAP.boostCake = _reader.GetInt32(4);
            DataManager.Instance.rewardDailyRewardIAP.boostServe = _reader.GetInt32(5);
            DataManager.Instance.rewardDailyRewardIAP.boostPan = _reader.GetInt32(6);
            DataManager.Instance.rewardDailyRewardIAP.boostX2 = _reader.GetInt32(7);
            DataManager.Instance.rewardDailyRewardIAP.boostTime = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from DailyRewardIAP where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.rewardDailyRewardIAP.coinPercent = _reader.GetInt32(1);
            DataManager.Instance.rewardDailyRewardIAP.whiskPercent = _reader.GetInt32(2);
            DataManager.Instance.rewardDailyRewardIAP.boostIcePercent = _reader.GetInt32(3);
            DataManager.Instance.rewardDailyRewardIAP.boostCakePercent = _reader.GetInt32(4);
            DataManager.Instance.rewardDailyRewardIAP.boostServePercent = _reader.GetInt32(5);
            DataManager.Instance.rewardDailyRewardIAP.boostPanPercent = _reader.GetInt32(6);
            DataManager.Instance.rewardDailyRewardIAP.boostX2Percent = _reader.GetInt32(7);
            DataManager.Instance.rewardDailyRewardIAP.boostTimePercent = _reader.GetInt32(8);
            GameSetting.percentSaleBoost = _reader.GetInt32(9);
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Loads two reward sets with the same seven-column layout: Level=1 into
    /// reward6LevelsQuestWeekend and Level=2 into reward12LevelsQuestWeekend. Both are written
    /// through DataManager.Instance.
    /// </summary>
    private void LoadRewardQuestWeekend()
    {
        ConnectDB();
        string strQuery = "select * from QuestWeekend where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.reward6LevelsQuestWeekend.coin = _reader.GetInt32(1);
            DataManager.Instance.reward6LevelsQuestWeekend.whisk = _reader.GetInt32(2);
            DataManager.Instance.reward6LevelsQuestWeekend.boostCake = _reader.GetInt32(3);
            DataManager.Instance.reward6LevelsQuestWeekend.boostPan = _reader.GetInt32(4);
            DataManager.Instance.reward6LevelsQuestWeekend.boostX2 = _reader.GetInt32(5);
            DataManager.Instance.reward6LevelsQuestWeekend.boostTime = _reader.GetInt32(6);
            DataManager.Instance.reward6LevelsQuestWeekend.infiniteHeart = _reader.GetInt32(7);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from QuestWeekend where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.reward12LevelsQuestWeekend.coin = _reader.GetInt32(1);
            DataManager.Instance.reward12LevelsQuestWeekend.whisk = _reader.GetInt32(2);
            DataManager.Instance.reward12LevelsQuestWeekend.boostCake = _reader.GetInt32(3);
            DataManager.Instance.reward12LevelsQuestWeekend.boostPan = _reader.GetInt32(4);
            DataManager.Instance.reward12LevelsQuestWeekend.boostX2 = _reader.GetInt32(5);
            DataManager.Instance.reward12LevelsQuestWeekend.boostTime = _reader.GetInt32(6);
            DataManager.Instance.reward12LevelsQuestWeekend.infiniteHeart = _reader.GetInt32(7);
        }
        _conn.Close();
        _reader.Close();
    }
    /// <summary>
    /// Runs three queries on one connection. PriceBoost Level=1 gives the single prices, Level=2
    /// the X3 prices at the same ordinals, and PriceNMT Level=1 fifteen prices in three groups of
    /// five: ordinals 1–5, 6–10 and 11–15.
    /// </summary>
    private void LoadPriceBoostGamePlay()
    {
        ConnectDB();
        string strQuery = "select * from PriceBoost where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceBoostIce = _reader.GetInt32(1);
            GameSetting.PriceBoostCake = _reader.GetInt32(2);
            GameSetting.PriceBoostServer = _reader.GetInt32(3);
            GameSetting.priceBoostNoBurn = _reader.GetInt32(4);
            GameSetting.priceBoostFastCook = _reader.GetInt32(5);
            GameSetting.priceBoostDoubleCoin = _reader.GetInt32(6);
            SupportEndless.priceBuyX1 = _reader.GetInt32(7);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from PriceBoost where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceBoostIceX3 = _reader.GetInt32(1);
            GameSetting.PriceBoostCakeX3 = _reader.GetInt32(2);
            GameSetting.PriceBoostServerX3 = _reader.GetInt32(3);
            GameSetting.priceBoostNoBurnX3 = _reader.GetInt32(4);
            GameSetting.priceBoostFastCookX3 = _reader.GetInt32(5);
            GameSetting.priceBoostDoubleCoinX3 = _reader.GetInt32(6);
            SupportEndless.priceBuyX3 = _reader.GetInt32(7);
        }

        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from PriceNMT where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.priceBuyNMT1 = _reader.GetInt32(1);
            GameSetting.priceBuyNMT2 = _reader.GetInt32(2);
            GameSetting.priceBuyNMT3 = _reader.GetInt32(3);
            GameSetting.priceBuyNMT4 = _reader.GetInt32(4);
            GameSetting.priceBuyNMT5 = _reader.GetInt32(5);
            GameSetting.priceBuyNMC1 = _reader.GetInt32(6);
            GameSetting.priceBuyNMC2 = _reader.GetInt32(7);
            GameSetting.priceBuyNMC3 = _reader.GetInt32(8);
            GameSetting.priceBuyNMC4 = _reader.GetInt32(9);
            GameSetting.priceBuyNMC5 = _reader.GetInt32(10);
            GameSetting.priceBuyNSC1 = _reader.GetInt32(11);
            GameSetting.priceBuyNSC2 = _reader.GetInt32(12);
            GameSetting.priceBuyNSC3 = _reader.GetInt32(13);
            GameSetting.priceBuyNSC4 = _reader.GetInt32(14);
            GameSetting.priceBuyNSC5 = _reader.GetInt32(15);

        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Reads SingleParams Level=1, which holds the heart wait, combo, ad and exchange settings, and
    /// then the IAP Level=1 row with gem amounts and starter-pack contents. Start calls it before
    /// deriving timeWait_1heart.
    /// </summary>
    private void LoadTimeHearatFromDB()
    {
        ConnectDB();
        string strQuery = "select * from SingleParams where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Ordinal 3 holds minutes; multiplying by 60 gives seconds, so 30 becomes 1800.
            timeCoutHeart = (_reader.GetInt32(3) * 60);
            GameSetting.timeCoutCombo = _reader.GetFloat(2);
            GameSetting.timeDelayWatchAds = _reader.GetInt32(4);
            GameSetting.NumberWatchAds = _reader.GetInt32(5);
            GameSetting.rewardCombo3 = _reader.GetInt32(6);
            GameSetting.rewardCombo4 = _reader.GetInt32(7);
            GameSetting.rewardCombo5 = _reader.GetInt32(8);
            GameSetting.TurnOnSnow = _reader.GetInt32(13);
            GameSetting.unlockCupidLv = _reader.GetInt32(14);
            // isBoostHeart is reset to false for each row instead of being read from the table.
            GameSetting.isBoostHeart = false;
            GameSetting.gemSkipGame = _reader.GetInt32(10);
            GameSetting.downloadRemoteServer = _reader.GetInt32(15);

            GameSetting.isRateBox = _reader.GetInt32(16);
            GameConstan.exchangeRate = _reader.GetInt32(17);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAP where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        // The starter-pack contents are gathered into one ModelReward, while the chained
        // assignments also copy most of them into GameSetting.
        ModelReward modelIAPReward = new ModelReward();
        while (_reader.Read())
        {
            GameSetting.iapGem1 = _reader.GetInt32(1);
            GameSetting.iapGem2 = _reader.GetInt32(2);
            GameSetting.iapGem3 = _reader.GetInt32(3);
            GameSetting.iapGemPackGem1 = _reader.GetInt32(4);
            GameSetting.iapGemPackGem2 = _reader.GetInt32(5);
            GameSetting.iapGemPackGem3 = _reader.GetInt32(6);
            modelIAPReward.coin = GameSetting.iapCoinStarterPack = _reader.GetInt32(7);
            modelIAPReward.whisk =GameSetting. iapGemStarterPack = _reader.GetInt32(8);
            modelIAPReward.boostIce =GameSetting. iapBoost1StartPack = _reader.GetInt32(9);
            modelIAPReward.boostCake = GameSetting.iapBoost2StartPack = _reader.GetInt32(10);
            modelIAPReward.boostServe =GameSetting. iapBoost3StartPack = _reader.GetInt32(11);
            modelIAPReward.infiniteHeart = _reader.GetInt32(12);
            GameSetting.totalCoinPantryLevel1 = _reader.GetInt32(13);
            GameSetting.rewardBoost1Pantry = _reader.GetInt32(14);
            GameSetting.rewardBoost2Pantry = _reader.GetInt32(15);
            // Ordinal 16 is read only when the row has at least 17 columns; otherwise
            // totalCoinPantryLevel2 is left unchanged.
            if (_reader.FieldCount > 16)
                GameSetting.totalCoinPantryLevel2 = _reader.GetInt32(16);
        }
        // The reward model is handed over only if DataManager.Instance is already set.
        if (DataManager.Instance)
        {
            DataManager.Instance.rewardBuyStarterPack = modelIAPReward;
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Sets hard-coded IAP amounts and runs first in Start. LoadTimeHearatFromDB later overwrites
    /// iapGem1–3, iapGemPackGem1–3 and the two starter-pack amounts when its row exists; the other
    /// values stay as set here.
    /// </summary>
    private void InitRewardIAP()
    {
        //Coin
        GameSetting.iapCoin1 = 1500;
        GameSetting.iapCoin2 = 4000;
        GameSetting.iapCoin3 = 8000;
        //Gem
        GameSetting.iapGem1 = 30;
        GameSetting.iapGem2 = 180;
        GameSetting.iapGem3 = 400;
        //Pack Coin
        GameSetting.iapCoinPack1 = 20000;
        GameSetting.iapGemPack1 = 100;
        GameSetting.iapCoinPack2 = 30000;
        GameSetting.iapGemPack2 = 150;
        GameSetting.iapCoinPack3 = 50000;
        GameSetting.iapGemPack3 = 250;
        //Pack Gem
        GameSetting.iapCoinPackGem1 = 10000;
        GameSetting.iapGemPackGem1 = 1050;
        GameSetting.iapCoinPackGem2 = 15000;
        GameSetting.iapGemPackGem2 = 2200;
        GameSetting.iapCoinPackGem3 = 25000;
        GameSetting.iapGemPackGem3 = 4500;
        //Starter Pack
        GameSetting.iapCoinStarterPack = 10000;
        GameSetting.iapGemStarterPack = 25;
    }

    /// <summary>
    /// Runs eight queries on one connection, IAPBundles type 1 to 8. Each copies ordinals 1–8 into
    /// indices 0–7 of one array: types 1–4 go to rewardIAPBundles1–4, types 5–7 to rewardIAPVip1–3,
    /// and type 8 to rewardIAPNormal. Each array needs at least eight slots.
    /// </summary>
    private void LoadIAPBundles()
    {
        ConnectDB();
        string strQuery = "select * from IAPBundles where type=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPBundles1[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPBundles1[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPBundles1[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPBundles1[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPBundles1[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPBundles1[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPBundles1[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPBundles1[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPBundles2[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPBundles2[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPBundles2[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPBundles2[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPBundles2[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPBundles2[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPBundles2[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPBundles2[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=3";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPBundles3[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPBundles3[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPBundles3[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPBundles3[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPBundles3[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPBundles3[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPBundles3[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPBundles3[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=4";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPBundles4[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPBundles4[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPBundles4[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPBundles4[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPBundles4[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPBundles4[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPBundles4[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPBundles4[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=5";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPVip1[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPVip1[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPVip1[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPVip1[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPVip1[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPVip1[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPVip1[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPVip1[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=6";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPVip2[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPVip2[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPVip2[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPVip2[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPVip2[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPVip2[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPVip2[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPVip2[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=7";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPVip3[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPVip3[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPVip3[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPVip3[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPVip3[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPVip3[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPVip3[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPVip3[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from IAPBundles where type=8";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.rewardIAPNormal[0] = _reader.GetInt32(1);
            GameSetting.rewardIAPNormal[1] = _reader.GetInt32(2);
            GameSetting.rewardIAPNormal[2] = _reader.GetInt32(3);
            GameSetting.rewardIAPNormal[3] = _reader.GetInt32(4);
            GameSetting.rewardIAPNormal[4] = _reader.GetInt32(5);
            GameSetting.rewardIAPNormal[5] = _reader.GetInt32(6);
            GameSetting.rewardIAPNormal[6] = _reader.GetInt32(7);
            GameSetting.rewardIAPNormal[7] = _reader.GetInt32(8);
        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Reads eight gem and coin reward amounts from RewardFreeCoinGem Level=1. It uses the
    /// connection its caller has already opened and closes it afterwards.
    /// </summary>
    private void LoadFreeCoinGem()
    {
        string strQuery = "select * from RewardFreeCoinGem where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.rewardGemConnect = _reader.GetInt32(1);
            GameSetting.rewardGemLike = _reader.GetInt32(2);
            GameSetting.rewardGemFollowPinter = _reader.GetInt32(3);
            GameSetting.rewardGemFollowIntar = _reader.GetInt32(4);
            GameSetting.rewardCoinInvite = _reader.GetInt32(5);
            GameSetting.rewardCoinLike = _reader.GetInt32(6);
            GameSetting.rewardCoinFollowPinter = _reader.GetInt32(7);
            GameSetting.rewardCoinFollowIntar = _reader.GetInt32(8);
        }
        _conn.Close();
        _reader.Close();
    }

    /// <summary>
    /// Level=1 holds the amounts and Level=2 the percentages for reward7DaysDailyGoal. In this
    /// table the values start at ordinal 2 rather than 1.
    /// </summary>
    private void LoadReward7DaysDailyGoal()
    {
        ConnectDB();
        string strQuery = "select * from DailyTaskReward where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.reward7DaysDailyGoal.coin = _reader.GetInt32(2);
            DataManager.Instance.reward7DaysDailyGoal.whisk = _reader.GetInt32(3);
            DataManager.Instance.reward7DaysDailyGoal.boostIce = _reader.GetInt32(4);
            DataManager.Instance.reward7DaysDailyGoal.boostCake = _reader.GetInt32(5);
            DataManager.Instance.reward7DaysDailyGoal.boostServe = _reader.GetInt32(6);
            DataManager.Instance.reward7DaysDailyGoal.boostPan = _reader.GetInt32(7);
            DataManager.Instance.reward7DaysDailyGoal.boostX2 = _reader.GetInt32(8);
            DataManager.Instance.reward7DaysDailyGoal.boostTime = _reader.GetInt32(9);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from DailyTaskReward where Level=2";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.reward7DaysDailyGoal.coinPercent = _reader.GetInt32(2);
            DataManager.Instance.reward7DaysDailyGoal.whiskPercent = _reader.GetInt32(3);
            DataManager.Instance.reward7DaysDailyGoal.boostIcePercent = _reader.GetInt32(4);
            DataManager.Instance.reward7DaysDailyGoal.boostCakePercent = _reader.GetInt32(5);
            DataManager.Instance.reward7DaysDailyGoal.boostServePercent = _reader.GetInt32(6);
            DataManager.Instance.reward7DaysDailyGoal.boostPanPercent = _reader.GetInt32(7);
            DataManager.Instance.reward7DaysDailyGoal.boostX2Percent = _reader.GetInt32(8);
            DataManager.Instance.reward7DaysDailyGoal.boostTimePercent = _reader.GetInt32(9);
        }
        _conn.Close();
        _reader.Close();
    }
    /// <summary>
    /// Uses the same DailyTaskReward layout as the seven-day loader, with Level=3 holding the
    /// amounts and Level=4 the percentages for rewardHardTypeDailyGoal.
    /// </summary>
    private void LoadRewardHardTypeDailyGoal()
    {
        ConnectDB();
        string strQuery = "select * from DailyTaskReward where Level=3";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.rewardHardTypeDailyGoal.coin = _reader.GetInt32(2);
            DataManager.Instance.rewardHardTypeDailyGoal.whisk = _reader.GetInt32(3);
            DataManager.Instance.rewardHardTypeDailyGoal.boostIce = _reader.GetInt32(4);
            DataManager.Instance.rewardHardTypeDailyGoal.boostCake = _reader.GetInt32(5);
            DataManager.Instance.rewardHardTypeDailyGoal.boostServe = _reader.GetInt32(6);
            DataManager.Instance.rewardHardTypeDailyGoal.boostPan = _reader.GetInt32(7);
            DataManager.Instance.rewardHardTypeDailyGoal.boostX2 = _reader.GetInt32(8);
            DataManager.Instance.rewardHardTypeDailyGoal.boostTime = _reader.GetInt32(9);
        }
        _reader.Close();
        _cmd.Dispose();
        strQuery = "select * from DailyTaskReward where Level=4";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            DataManager.Instance.rewardHardTypeDailyGoal.coinPercent = _reader.GetInt32(2);
            DataManager.Instance.rewardHardTypeDailyGoal.whiskPercent = _reader.GetInt32(3);
            DataManager.Instance.rewardHardTypeDailyGoal.boostIcePercent = _reader.GetInt32(4);
            DataManager.Instance.rewardHardTypeDailyGoal.boostCakePercent = _reader.GetInt32(5);
            DataManager.Instance.rewardHardTypeDailyGoal.boostServePercent = _reader.GetInt32(6);
            DataManager.Instance.rewardHardTypeDailyGoal.boostPanPercent = _reader.GetInt32(7);
            DataManager.Instance.rewardHardTypeDailyGoal.boostX2Percent = _reader.GetInt32(8);
            DataManager.Instance.rewardHardTypeDailyGoal.boostTimePercent = _reader.GetInt32(9);
        }
        _conn.Close();
        _reader.Close();
    }
    /// <summary>
    /// Compares SystemInfo.deviceUniqueIdentifier with every id in TestButton and sets isTester
    /// when one matches. It only ever sets the flag to true.
    /// </summary>
    private void CheckTester()
    {
        string key = SystemInfo.deviceUniqueIdentifier;
        ConnectDB();
        string strQuery = "select id from TestButton";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            if (key == _reader.GetString(0))
            {
                GameSetting.isTester = true;
            }
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Chooses the database file and opens _conn on it. The file is copied out of the app package
    /// the first time it is missing.
    /// </summary>
    private void ConnectDB()
    {
        try
        {
            // On platforms other than Android the file sits under Application.dataPath; on Android
            // it sits under persistentDataPath.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            if (!System.IO.File.Exists(path))
            {
                // The jar:file URL with !/assets/ reads the file packed inside the Android APK.
                // The empty loop spins until that read completes, blocking the current frame.
                WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!www.isDone) { }

                System.IO.File.WriteAllBytes(path, www.bytes);
            }
            // A path stored under PATH_DATABASE1_1_7 takes priority, but only when that file
            // exists; otherwise the local copy at path is used.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (System.Exception e)
        {
            // Errors are only logged, so the caller goes on to run its query with whatever _conn
            // currently holds.
            UnityEngine.Debug.Log(e.ToString());
        }
        finally
        {

        }
    }

    /// <summary>
    /// Reads the two endless-mode unlock prices from ordinals 3 and 4 of GameConstant Level=1, and
    /// a text flag from ordinal 5 that controls whether the subscription is shown.
    /// </summary>
    private void LoadPriceUnlockEndless()
    {
        string isSubcription = string.Empty;
        ConnectDB();
        string strQuery = "select * from GameConstant where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            SupportEndless.PriceUnlock = _reader.GetInt32(3);
            SupportEndless.PriceCoinUnlock = _reader.GetInt32(4);
            isSubcription = _reader.GetString(5);
        }
        _conn.Close();
        _reader.Close();
        // string.Compare returns 0 only when the text equals YES exactly, including case. Any
        // other text, or no row at all, sets the flag to false.
        if (string.Compare(isSubcription, "YES") == 0)
        {
            GameSetting.isShowSubcription = true;
        }
        else
        {
            GameSetting.isShowSubcription = false;
        }
    }

    /// <summary>
    /// Reads the offer settings and a flag for each weekday, then decides whether a starter-pack
    /// offer runs today and, for a new offer, how many days it lasts.
    /// </summary>
    public void CheckOfferStarterPack()
    {
        //offer
        int[] dayOfferStarterpack = new int[7];
        ConnectDB();
        string strQuery = "select * from TimeOfferStarterPack where Level=1";
        _cmd = new SqliteCommand(strQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CheckOffer = _reader.GetInt32(1);
            // Development builds replace the table's first-offer value with 0.1.
            if (Debug.isDebugBuild)
            {
                GameSetting.FirstTimeOffer = 0.1f;
            }
            else
            {
                GameSetting.FirstTimeOffer = _reader.GetInt32(10);
            }
            // Ordinals 3 to 9 hold one on/off flag per weekday, from index 0 for Monday to index 6
            // for Sunday.
            for (int i = 0; i < 7; i++)
            {
                dayOfferStarterpack[i] = _reader.GetInt32(i + 3);
            }
            // showCountDown is read only when the row has at least 12 columns.
            if (_reader.FieldCount >= 12)
            {
                GameSetting.showCountDown = _reader.GetInt32(11);
            }
        }
        // When the offer is on and today's flag is 1, HasOffer is set and totalDay counts the
        // flagged days right after today, up to Sunday. Counting stops at the first unflagged day
        // and does not wrap around to Monday. For example, flags Mon–Sun 0,0,1,1,1,0,1 on a
        // Wednesday give 2.
        if (GameSetting.CheckOffer != 0)
        {
            // DayOfWeek numbers Sunday as 0 and Saturday as 6, so each branch pairs an array index
            // with its named day instead of using dayofweek as the index.
            int dayofweek = (int)System.DateTime.Now.DayOfWeek;
            int totalDay = 0;
            if (dayOfferStarterpack[0] == 1 && dayofweek == (int)System.DayOfWeek.Monday)
            {
                GameSetting.HasOffer = true;
                for (int i = 1; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[1] == 1 && dayofweek == (int)System.DayOfWeek.Tuesday)
            {
                GameSetting.HasOffer = true;
                for (int i = 2; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {

                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[2] == 1 && dayofweek == (int)System.DayOfWeek.Wednesday)
            {
                GameSetting.HasOffer = true;
                for (int i = 3; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {

                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[3] == 1 && dayofweek == (int)System.DayOfWeek.Thursday)
            {
                GameSetting.HasOffer = true;
                for (int i = 4; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {

                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[4] == 1 && dayofweek == (int)System.DayOfWeek.Friday)
            {
                GameSetting.HasOffer = true;
                for (int i = 5; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {

                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[5] == 1 && dayofweek == (int)System.DayOfWeek.Saturday)
            {
                GameSetting.HasOffer = true;
                for (int i = 6; i < 7; i++)
                {
                    if (dayOfferStarterpack[i] == 1)
                    {
                        totalDay += 1;
                    }
                    else
                    {

                        break;
                    }
                }
            }
            else if (dayOfferStarterpack[6] == 1 && dayofweek == (int)System.DayOfWeek.Sunday)
            {
                // Sunday is the last flag, so no later days are counted and totalDay stays 0.
                GameSetting.HasOffer = true;
            }
            // This method only ever sets HasOffer to true, so a true value from earlier also leads
            // into this branch.
            if (GameSetting.HasOffer)
            {
                DataSyncUtils.SetString("HasOffer", "true");
                // The end time is written only when PlayerPrefs has no TimePack yet, so an offer
                // already running keeps its end. With totalDay at 0, the end is now.
                if (!PlayerPrefs.HasKey("TimePack"))
                {
                    DataSyncUtils.SetString("TimePack", System.DateTime.Now.AddDays(totalDay).ToString());
                }
            }
            else
            {
                // No offer today: the flag is cleared and the saved end is removed, so the next
                // offer day writes a new end time.
                DataSyncUtils.SetString("HasOffer", "false");
                DataSyncUtils.DeleteKey("TimePack");
            }
        }
        else if (GameSetting.CheckOffer == 0)
        {
            DataSyncUtils.SetString("HasOffer", "false");
            DataSyncUtils.DeleteKey("TimePack");
        }
        _reader.Close();
        _conn.Close();
    }
    /// <summary>
    /// Grants or extends infinite hearts by storing an end time under TIME_INFINITE_HEART, then
    /// restarts the top-bar countdown if the bar exists.
    /// </summary>
    static public void OnSetInfiniteHeart(bool isStarterPack = false)
    {
        if (PlayerPrefs.HasKey("TIME_INFINITE_HEART"))
        {
            System.DateTime endDay2 = System.DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART"));
            System.TimeSpan deltaDay2 = endDay2 - System.DateTime.Now;
            // A starter-pack purchase replaces any remaining time with a full 24 hours from now.
            if (isStarterPack)
            {
                endDay2 = System.DateTime.Now.AddHours(24);
                ShopManager.iapBuyType = GameSupport.IAP_BUY_TYPE.STARTERPACK;
            }
            else
            {
                // For the daily pack, 30 minutes plus TopBarMap.TotalTimeHeartLeft seconds are
                // added, and the daily timer is stopped.
                if (heartInfinite == GameSupport.HEART_INFINITE.DAILY_PACK)
                {
                    int iTimeHeart = TopBarMap.TotalTimeHeartLeft();
                    // If the new total would reach 24 hours, the end is capped at now plus 24 h.
                    // For example, 2 h left plus 1800 s plus 600 s is 9600 s, below 86400, so the
                    // end moves out by 30 minutes and 600 s.
                    if (deltaDay2.TotalSeconds + 30 * 60 + iTimeHeart >= (24 * 60 * 60))
                    {
                        endDay2 = System.DateTime.Now.AddHours(24);
                    }
                    else
                    {
                        endDay2 = endDay2.AddMinutes(30).AddSeconds(iTimeHeart);
                    }

                    TopBarMap.stopTimeDaily = true;
                }
                else
                {
                    // Other purchases add 30 minutes, with the same 24-hour cap counted from now.
                    if (deltaDay2.TotalSeconds + 30 * 60 >= (24 * 60 * 60))
                    {
                        endDay2 = System.DateTime.Now.AddHours(24);
                    }
                    else
                    {
                        endDay2 = endDay2.AddMinutes(30);
                    }
                }


                ShopManager.iapBuyType = GameSupport.IAP_BUY_TYPE.NORMAL;
            }
            // The new end is saved through DataSyncUtils in its default DateTime text form, which
            // DateTime.Parse reads back.
            DataSyncUtils.SetString("TIME_INFINITE_HEART", endDay2.ToString());
        }
        else
        {
            // With no end stored yet, each kind of purchase starts from now: 24 h for the starter
            // pack, or 30 min for the other kinds, plus the daily pack's extra seconds.
            if (isStarterPack)
            {
                ShopManager.iapBuyType = GameSupport.IAP_BUY_TYPE.STARTERPACK;
                DataSyncUtils.SetString("TIME_INFINITE_HEART", System.DateTime.Now.AddHours(24).ToString());
            }
            else
            {
                if (heartInfinite == GameSupport.HEART_INFINITE.DAILY_PACK)
                {
                    int iTimeHeart = TopBarMap.TotalTimeHeartLeft();
                    DataSyncUtils.SetString("TIME_INFINITE_HEART", System.DateTime.Now.AddMinutes(30).AddSeconds(iTimeHeart).ToString());
                    TopBarMap.stopTimeDaily = true;
                }
                else
                {
                    DataSyncUtils.SetString("TIME_INFINITE_HEART", System.DateTime.Now.AddMinutes(30).ToString());
                    ShopManager.iapBuyType = GameSupport.IAP_BUY_TYPE.NORMAL;
                }
            }
        }
        if (TopBarMap.instance)
        {
            TopBarMap.instance.OnStartCountDown();
        }
    }
    /// <summary>
    /// Moves the stored end time by the given number of seconds, starting from now when no end is
    /// stored; a negative value shortens it. Unlike OnSetInfiniteHeart, it applies no 24-hour cap
    /// and does not restart the countdown.
    /// </summary>
    static public void OnAddSeconds(int seconds)
    {
        System.DateTime endDay2 = System.DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART", System.DateTime.Now.ToString()));
        DataSyncUtils.SetString("TIME_INFINITE_HEART", endDay2.AddSeconds(seconds).ToString());
    }
    /// <summary>
    /// Replaces any stored end time with now plus the given number of seconds.
    /// </summary>
    static public void OnSetSeconds(int seconds)
    {

        DataSyncUtils.SetString("TIME_INFINITE_HEART", System.DateTime.Now.AddSeconds(seconds).ToString());
    }
    /// <summary>
    /// Returns true for any heartInfinite value other than NONE, the same test that makes
    /// Sub_1Heart return early.
    /// </summary>
    public static bool CanInfiniteHeart()
    {
        if (heartInfinite == GameSupport.HEART_INFINITE.NONE)
        {
            return false;
        }
        return true;
    }
}
