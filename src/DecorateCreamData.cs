/*
 * Static helpers that keep cream-theme decoration state in integer prefs: ownership, the in-use
 * image index and an accumulated decoration level. Reads go through PlayerPrefsX with a default of
 * 0, and writes go through DataSyncUtils. The price and wait arrays hold three entries each.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.EventSystems;



public class DecorateCreamData : MonoBehaviour
{

    /// <summary>
    /// Each prefix is joined to the caller's name, so GetValues("bear0") reads the key
    /// "DecorateCreambear0".
    /// </summary>
    private const string Key_Buy_Decorate = "DecorateCream";
    private const string Key_Use_Decorate = "DecorateCreamUse";
    private const string Key_Level_Decorate = "DecorateCreamLevel";

    public const string KEY_TIME_WAIT = "Dem9";
    public const int MAX_LEVEL_DECORATE = 15;
    public const string KEY_CLAIM_CREAM = "KEY_CLAIM_CREAM";

    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    public static int[] TimeWait = new int[3];
    public static int[] PriceTime = new int[3];
    public static bool isDecorate = false;
    static public string _nameCandy = "candy";
    static public string _nameAnimal = "bear";
    static public string _nameTable = "table";
    static public string _nameFlower = "flower";
    static public string _namePicture = "picture";

    void Start()
    {

    }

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

    /// <summary>
    /// Adds to the stored level, so 4 plus 2 stores 6. The UI refresh is skipped when no
    /// UIDecorateControl instance exists, but achievements are always notified.
    /// </summary>
    public static void AddLevelDecorate(int value)
    {
        DataSyncUtils.SetInt(Key_Level_Decorate, PlayerPrefsX.GetInt(Key_Level_Decorate, 0) + value);

        if(UIDecorateControl.instace)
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
