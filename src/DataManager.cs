using UnityEngine;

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
    /// <summary>Set while the pause popup is shown.</summary>
    public static bool showPauseUI;

    /// <summary>The level's state when the back-key popup opened (the popup resumes play only if it was playing).</summary>
    public static GameSetting.GameState GamePlayState;

    /// <summary>
    /// The device's back key in a level or the upgrade screen: the quit-game popup (UIPauseHandle,
    /// Prefab/UIPause) over the scene's canvas; the level's state is kept and play pauses until the
    /// popup closes.
    /// </summary>
    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || isLockBackKey || showPauseUI || (!GameManage.instance && !UpgradeManage.intance))
        {
            return;
        }
        showPauseUI = true;
        GamePlayState = GameSetting._gameState;
        if (GameManage.instance)
        {
            if (GamePlayState == GameSetting.GameState.isPlaying)
            {
                GameManage.instance.OnPauseGame(true);
            }
        }
        else
        {
            Time.timeScale = 0f;
        }
        GameObject popup = Instantiate(Resources.Load("Prefab/UIPause") as GameObject);
        popup.transform.SetParent(GameObject.Find("Canvas").transform, false);
        popup.SetActive(true);
    }
}
