/// <summary>The rewards that TimerHeart reads from the database at start, kept for the popups that grant them.</summary>
public class DataManager : SingletonPersistent<DataManager>
{
    public ModelReward rewardHardTypeDailyGoal = new ModelReward();
    public ModelReward rewardDailyRewardIAP = new ModelReward();
    public ModelReward reward7DaysDailyGoal = new ModelReward();
    public ModelReward reward6LevelsQuestWeekend = new ModelReward();
    public ModelReward reward12LevelsQuestWeekend = new ModelReward();
    public ModelReward rewardBuyStarterPack = new ModelReward();
    public static bool isLockBackKey;

    /// <summary>Lets the device's back key act again.</summary>
    public static void OnUnlockBackKey()
    {
        isLockBackKey = false;
    }
    // area 11: boosts, lives, shop, endless
    /// <summary>Set while the pause popup is shown.</summary>
    public static bool showPauseUI;

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>The level's state when the back-key popup opened (the popup resumes play only if it was playing).</summary>
    public static GameSetting.GameState GamePlayState;
}
