/// <summary>The daily tasks' counters.</summary>
public static class DailyTaskControl
{
    /// <summary>A lost level breaks the day's run of levels won without failing.</summary>
    public static void OnCheckAndResetCompleteLevelWithoutFailing()
    {
        DataSyncUtils.SetInt("DailyCompleteLevelWithoutFailing", 0);
    }

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>A customer served: the day's count of served customers grows.</summary>
    public static void OnAddScoreServeCustomer()
    {
        DataSyncUtils.SetInt("DailyServeCustomer", UnityEngine.PlayerPrefs.GetInt("DailyServeCustomer") + 1);
    }

    /// <summary>A lobster served: the day's count of served shrimps grows.</summary>
    public static void DailyGoalServeShrimps()
    {
        DataSyncUtils.SetInt("DailyServeShrimps", UnityEngine.PlayerPrefs.GetInt("DailyServeShrimps") + 1);
    }
}
