/*
 * Wraps PlayerPrefs reads. The one-argument GetInt falls back to 0, and the other overloads return
 * the caller's default when the key is missing.
 */
using UnityEngine;

/// <summary>PlayerPrefs reads with the caller's default.</summary>
public static class PlayerPrefsX
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }
}
