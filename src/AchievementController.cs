using UnityEngine;

/// <summary>Achievements kept in a row (a streak) start again when the row breaks.</summary>
public class AchievementController : SingletonPersistent<AchievementController>
{
    public void OnCheckAndResetAchievement(AchievementType type)
    {
        AchievementControl.AddScoreAchiment(type, 0, true);
    }
}
