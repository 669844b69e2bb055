using System;
using UnityEngine;

/// <summary>The log of gem changes that goes with the cloud save: one line per change.</summary>
public static class ChangeLogHelper
{
    public static void AddChangeLog(EVENT_NAME eventName, int value, string item = "", string detail = "")
    {
        string log = PlayerPrefs.GetString("CHANGE_LOG");
        DataSyncUtils.SetString("CHANGE_LOG", log + DateTime.Now.ToString("s") + " " + eventName + " " + value + (item == "" ? "" : " " + item) + "\n");
    }
    /// <summary>A booster bought for gems, with where it was bought.</summary>
    public static void AddBoosterChangeLog(EVENT_NAME eventName, int value, string booster, BUY_LOCATION location)
    {
        AddChangeLog(eventName, value, booster, location.ToString());
    }
}
