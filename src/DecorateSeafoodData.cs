/*
 * Keeps the static price and wait tables for the three decoration items, and persists ownership
 * flags, the chosen item per category and the decoration level. Reads go through PlayerPrefsX and
 * writes through DataSyncUtils under the same prefixed keys, so ownership of "table2" lives under
 * "DecorateSeafoodtable2".
 */
using UnityEngine;

public class DecorateSeafoodData : MonoBehaviour
{
    /// <summary>
    /// These arrays are indexed by item number minus one. They start at zero, which LoadInforItem
    /// displays as "Free".
    /// </summary>
    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    public static int[] TimeWait = new int[3];
    public static int[] PriceTime = new int[3];
    public static bool isDecorate = false;
    public const string KEY_TIME_WAIT = "Dem8";
    public const int MAX_LEVEL_DECORATE = 15;

    public const string KEY_CLAIM_SEAFOOD = "KEY_CLAIM_SEAFOOD";

    private const string Key_Buy_Decorate = "DecorateSeafood";
    private const string Key_Use_Decorate = "DecorateSeafoodUse";
    private const string Key_Level_Decorate = "DecorateSeafoodLevel";

    public static string _nameBottle = "bottle";
    public static string _nameChar = "char";
    public static string _nameTable = "table";
    public static string _nameTree = "tree";
    public static string _namePicture = "picture";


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
    /// Reads the stored level (0 if it was never set), adds value and saves the result. It then
    /// refreshes the decoration UI when that instance exists and runs the decoration achievement
    /// check.
    /// </summary>
    public static void AddLevelDecorate(int value)
    {
        DataSyncUtils.SetInt(Key_Level_Decorate, PlayerPrefsX.GetInt(Key_Level_Decorate, 0) + value);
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
