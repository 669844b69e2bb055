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

    public static void AddScoreAchiment(AchievementType type, int score)
    {
        AddScoreAchiment(type, score, false);
    }

    /// <summary>The same counter as AddScoreAchiment, under its other spelling.</summary>
    public static void AddScoreAchievement(AchievementType type, int score, bool reset)
    {
        AddScoreAchiment(type, score, reset);
    }

    /// <summary>Set when food burns in the level, which spoils the no-burn achievement.</summary>
    public static bool isBurn;

    /// <summary>Each served dish of a kind counts towards its achievement ("Achievement" + the kind).</summary>
    public static void AchievementServeBurgers() { AddCount("AchievementServeBurgers"); }
    public static void AchievementServeCakes() { AddCount("AchievementServeCakes"); }
    public static void AchievementServeDonut() { AddCount("AchievementServeDonut"); }
    public static void AchievementServeFish() { AddCount("AchievementServeFish"); }
    public static void AchievementServeFloats() { AddCount("AchievementServeFloats"); }
    public static void AchievementServeLobster() { AddCount("AchievementServeLobster"); }
    public static void AchievementServePizza() { AddCount("AchievementServePizza"); }
    public static void AchievementServeQuesadillas() { AddCount("AchievementServeQuesadillas"); }
    public static void AchievementServeRolls() { AddCount("AchievementServeRolls"); }
    public static void AchievementServeSandwich() { AddCount("AchievementServeSandwich"); }
    public static void AchievementServeSudaes() { AddCount("AchievementServeSudaes"); }
    public static void AchievementServeTaco() { AddCount("AchievementServeTaco"); }

    /// <summary>A topping added counts towards its achievement and the day's topping task.</summary>
    public static void AchievementAndDailyGoalTopping()
    {
        AddCount("AchievementTopping");
        AddCount("DailyTopping");
    }

    /// <summary>A decoration bought counts towards its achievement.</summary>
    public static void AchievementDecorate()
    {
        AddCount("AchievementDecorate");
    }

    static void AddCount(string key)
    {
        DataSyncUtils.SetInt(key, PlayerPrefs.GetInt(key) + 1);
    }
}
