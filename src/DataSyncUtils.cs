using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Writes a value to PlayerPrefs at once and marks its key for the next cloud sync.
/// </summary>
public static class DataSyncUtils
{
    public static readonly HashSet<string> changedKeys = new HashSet<string>();

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        changedKeys.Add(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        changedKeys.Add(key);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        changedKeys.Add(key);
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
        changedKeys.Add(key);
    }
}
