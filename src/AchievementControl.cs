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
    // area 11: boosts, lives, shop, endless
    public static void AddScoreAchiment(AchievementType type, int score)
    {
        AddScoreAchiment(type, score, false);
    }

    /// <summary>The same counter as AddScoreAchiment, under its other spelling.</summary>
    public static void AddScoreAchievement(AchievementType type, int score, bool reset)
    {
        AddScoreAchiment(type, score, reset);
    }
}
