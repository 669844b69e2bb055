using System;
using UnityEngine;

/// <summary>The settings popup: its restore button and the language list with its flags.</summary>
public class SettingControler : MonoBehaviour
{
    public static SettingControler intance;
    public GameObject btnRestore;
    public Sprite[] flagsSelected, flagsDeSelected;
    static readonly string[] languages = { "EN", "DE", "CN", "ES", "FR", "IT", "JA", "KO", "PT", "RU" };

    /// <summary>The language's place in the list, as IdCountry keeps it (EN 0 ... RU 9).</summary>
    public static int OnGetLanguageID(string language)
    {
        return Math.Max(0, Array.IndexOf(languages, language));
    }

    private void Awake()
    {
        intance = this;
    }

    public Sprite OnGetFlagSelected(string language)
    {
        return flagsSelected[OnGetLanguageID(language)];
    }

    public Sprite OnGetFlagDeSelected(string language)
    {
        return flagsDeSelected[OnGetLanguageID(language)];
    }
}
