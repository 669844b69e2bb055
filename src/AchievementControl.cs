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

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>Food burnt during the level (the no-burn achievements check it).</summary>
    public static bool isBurn;

    public static void AchievementServeBurgers()
    {
        AddCount("ServeBurgers");
    }

    public static void AchievementServeRolls()
    {
        AddCount("ServeRolls");
    }

    public static void AchievementServeFish()
    {
        AddCount("ServeFish");
    }

    public static void AchievementServeLobster()
    {
        AddCount("ServeLobster");
    }

    /// <summary>A dish with toppings served: counts for the achievement and the daily goal.</summary>
    public static void AchievementAndDailyGoalTopping()
    {
        AddCount("Topping");
        DataSyncUtils.SetInt("DailyTopping", PlayerPrefs.GetInt("DailyTopping") + 1);
    }

    static void AddCount(string name)
    {
        DataSyncUtils.SetInt("Achievement" + name, PlayerPrefs.GetInt("Achievement" + name) + 1);
    }
}
