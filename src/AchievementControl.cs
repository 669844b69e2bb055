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

    // area 10: decoration
    /// <summary>Counts a decoration bought, in any room.</summary>
    public static void AchievementDecorate()
    {
        DataSyncUtils.SetInt("AchievementDecorate", PlayerPrefs.GetInt("AchievementDecorate") + 1);
    }
}
