/// <summary>The daily tasks' counters.</summary>
public class DailyTaskControl : UnityEngine.MonoBehaviour
{
    /// <summary>A lost level breaks the day's run of levels won without failing.</summary>
    public static void OnCheckAndResetCompleteLevelWithoutFailing()
    {
        DataSyncUtils.SetInt("DailyCompleteLevelWithoutFailing", 0);
    }
    /// <summary>The daily tasks' panel, when a scene shows it.</summary>
    public static DailyTaskControl intance;

    private void Awake()
    {
        intance = this;
    }

    /// <summary>Adds to the day's counter of the task ("Daily" + type).</summary>
    public static void AddScoreDaily(DailyType type, int score)
    {
        DataSyncUtils.SetInt("Daily" + type, UnityEngine.PlayerPrefs.GetInt("Daily" + type) + score);
    }

    public static void DailyGoalUseGroceries()
    {
        DataSyncUtils.SetInt("DailyUseGroceries", UnityEngine.PlayerPrefs.GetInt("DailyUseGroceries") + 1);
    }

    public static void DailyGoalUseHappyHour()
    {
        DataSyncUtils.SetInt("DailyUseHappyHour", UnityEngine.PlayerPrefs.GetInt("DailyUseHappyHour") + 1);
    }

    /// <summary>Any in-level boost used counts towards the day's boost task.</summary>
    public static void OnAddScoreUseXBoost()
    {
        DataSyncUtils.SetInt("DailyUseXBoost", UnityEngine.PlayerPrefs.GetInt("DailyUseXBoost") + 1);
    }

    /// <summary>The panel's counters, by task number.</summary>
    public UnityEngine.UI.Text[] txtScore;

    /// <summary>The panel shows the task's counter again.</summary>
    public void OnRefreshItem(DailyType type)
    {
        txtScore[(int)type].text = "" + UnityEngine.PlayerPrefs.GetInt("Daily" + type);
    }

    public static void OnAddScoreServeCustomer()
    {
        DataSyncUtils.SetInt("DailyServeCustomer", UnityEngine.PlayerPrefs.GetInt("DailyServeCustomer") + 1);
    }

    public static void DailyGoalServeShrimps()
    {
        DataSyncUtils.SetInt("DailyServeShrimps", UnityEngine.PlayerPrefs.GetInt("DailyServeShrimps") + 1);
    }
}
