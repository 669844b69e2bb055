using System;
using UnityEngine;

/// <summary>
/// Helpers for the decoration build timers ("Dem{n}" + item key + variant, holding the deadline).
/// </summary>
public static class SupportDecorate
{
    /// <summary>
    /// True when no build is waiting under the key, or when its saved deadline has passed.
    /// </summary>
    public static bool CheckFinishTimeDecorate(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return true;
        }
        return DateTime.Parse(PlayerPrefs.GetString(key)) <= DateTime.Now;
    }
}
