using UnityEngine;

/// <summary>The achievements' counters ("Achievement" + type) and their panel.</summary>
public class AchievementControl : MonoBehaviour
{
    public static AchievementControl intance;

    private void Awake()
    {
        intance = this;
    }

    /// <summary>Adds to the achievement's counter, or with reset starts it again from the score.</summary>
    public static void AddScoreAchiment(AchievementType type, int score, bool reset)
    {
        int value = reset ? score : PlayerPrefs.GetInt("Achievement" + type) + score;
        DataSyncUtils.SetInt("Achievement" + type, value);
    }

    public void OnUpdateAchievement(AchievementType type)
    {
    }

    // area 4b: Mexican, donut, cake, ice cream, deli, pizza
    /// <summary>Set when food burnt during the level.</summary>
    public static bool isBurn;

    public static void AchievementServeQuesadillas()
    {
        AddScoreServe("ServeQuesadillas");
    }

    public static void AchievementServeTaco()
    {
        AddScoreServe("ServeTaco");
    }

    public static void AchievementServeDonut()
    {
        AddScoreServe("ServeDonut");
    }

    public static void AchievementServePizza()
    {
        AddScoreServe("ServePizza");
    }

    public static void AchievementServeSandwich()
    {
        AddScoreServe("ServeSandwich");
    }

    public static void AchievementServeCakes()
    {
        AddScoreServe("ServeCakes");
    }

    public static void AchievementServeSudaes()
    {
        AddScoreServe("ServeSudaes");
    }

    public static void AchievementServeFloats()
    {
        AddScoreServe("ServeFloats");
    }

    /// <summary>A dish served with a topping, counted for the achievement and the daily goal.</summary>
    public static void AchievementAndDailyGoalTopping()
    {
        AddScoreServe("Topping");
    }

    /// <summary>One more served under the counter "Achievement" + name.</summary>
    private static void AddScoreServe(string name)
    {
        DataSyncUtils.SetInt("Achievement" + name, PlayerPrefs.GetInt("Achievement" + name) + 1);
    }
}
