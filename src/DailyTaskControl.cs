/// <summary>The daily tasks' counters.</summary>
public static class DailyTaskControl
{
    /// <summary>A lost level breaks the day's run of levels won without failing.</summary>
    public static void OnCheckAndResetCompleteLevelWithoutFailing()
    {
        DataSyncUtils.SetInt("DailyCompleteLevelWithoutFailing", 0);
    }
}
