/*
 * Keeps the mexican room's decoration state: reads go through PlayerPrefsX with 0 as the default,
 * and all writes go through DataSyncUtils.SetInt. Each stored key is a fixed prefix joined to the
 * name the caller passes. The price and wait arrays are static, so every script shares one copy.
 */
using UnityEngine;

/// <summary>
/// Static store for the mexican room's decorations: the prices of the spot being opened and the
/// saved owned, in-use and level values, each under its own key prefix.
/// </summary>
public class DecorateMexicanData : MonoBehaviour
{
    public const string KEY_TIME_WAIT = "Dem4";

    private const string Key_Buy_Decorate = "DecorateMexican";
    private const string Key_Use_Decorate = "DecorateMexicanUse";
    private const string Key_Level_Decorate = "DecorateMexicanLevel";
    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    public static int[] TimeWait = new int[3];
    public static int[] PriceTime = new int[3];

    public static string _nameAnimal = "animal";
    public static string _nameChar = "char";
    public static string _nameTable = "table";
    public static string _nameTree = "tree";
    public static string _namePicture = "picture";

    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(Key_Buy_Decorate + playerPrefName, 0);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Buy_Decorate + playerPrefName, value);
    }

    public static int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(Key_Use_Decorate + playerPrefName, 0);
    }

    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Use_Decorate + playerPrefName, value);
    }

    public static void AddLevelDecorate(int value)
    {
        // Adds value to the stored total, so a negative value lowers it. With nothing saved, the
        // total starts from 0: AddLevelDecorate(2) then stores 2.
        DataSyncUtils.SetInt(Key_Level_Decorate, PlayerPrefsX.GetInt(Key_Level_Decorate, 0) + value);
        // The panel is refreshed only while a UIDecorateControl instance exists. The achievement
        // check runs every time, after the new level is stored.
        if (UIDecorateControl.instace)
        {
            UIDecorateControl.instace.UpdateStatusProcess();
        }
        AchievementControl.AchievementDecorate();
    }

    public static int GetLevelDecorate()
    {
        return PlayerPrefsX.GetInt(Key_Level_Decorate, 0);
    }
}
