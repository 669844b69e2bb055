using System;
using UnityEngine;

/// <summary>
/// The weekend quest: it runs on Saturdays and Sundays once the player has reached level 16, and its
/// popup shows once per weekend.
/// </summary>
public class QuestWeekendManager : Singleton<QuestWeekendManager>
{
    public GameObject questPopup;

    public bool CanShowQuestWeekend()
    {
        return GameConstan.GetLevelOpen() >= 16;
    }

    public bool OnCheckQuestWeekend()
    {
        DayOfWeek day = DateTime.Now.DayOfWeek;
        return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
    }

    /// <summary>Shows the quest popup once a weekend; false when it is not shown.</summary>
    public bool OnCheckAndShowQuestPopup()
    {
        string weekend = DateTime.Now.Date.AddDays(-((int)DateTime.Now.DayOfWeek + 1) % 7).ToString("yyyyMMdd");
        if (questPopup == null || !CanShowQuestWeekend() || !OnCheckQuestWeekend() || PlayerPrefs.GetString("QuestWeekendShown") == weekend)
        {
            return false;
        }
        DataSyncUtils.SetString("QuestWeekendShown", weekend);
        questPopup.SetActive(true);
        return true;
    }
}
