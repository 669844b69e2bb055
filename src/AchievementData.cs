using UnityEngine;

/// <summary>The daily goals and achievements panel of the map.</summary>
public class AchievementData : MonoBehaviour
{
    /// <summary>Opens the panel on the daily goal whose alert was tapped.</summary>
    public void onShowDailyGoal(DailyItem dailyItem)
    {
        gameObject.SetActive(true);
    }
}
