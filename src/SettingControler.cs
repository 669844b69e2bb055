using System;
using UnityEngine;

/// <summary>The settings popup's language list.</summary>
public class SettingControler : MonoBehaviour
{
    static readonly string[] languages = { "EN", "DE", "CN", "ES", "FR", "IT", "JA", "KO", "PT", "RU" };

    /// <summary>The language's place in the list, as IdCountry keeps it (EN 0 ... RU 9).</summary>
    public static int OnGetLanguageID(string language)
    {
        return Math.Max(0, Array.IndexOf(languages, language));
    }
}
