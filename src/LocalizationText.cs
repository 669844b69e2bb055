using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The texts of the chosen language, read from the resource Localization/{language} (a JSON table of
/// key to text). A key missing from the table is shown as the key itself.
/// </summary>
public static class LocalizationText
{
    static string language;
    static Dictionary<string, string> texts;

    public static void SetLanguage(string code)
    {
        language = code;
        PlayerPrefs.SetString("DEFAULT_LANGUAGE", code);
        TextAsset table = Resources.Load<TextAsset>("Localization/" + code);
        texts = table == null ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(table.text);
    }

    public static string GetLanguage()
    {
        if (texts == null)
        {
            SetLanguage(PlayerPrefs.GetString("DEFAULT_LANGUAGE", "EN"));
        }
        return language;
    }

    public static string GetText(string key)
    {
        GetLanguage();
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
