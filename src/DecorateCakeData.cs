/*
 * Keeps cake decoration state as integers in PlayerPrefs. Purchase, in-use and level values sit
 * under fixed key prefixes; reads go through PlayerPrefsX with a default of 0, and writes go
 * through DataSyncUtils. Static price and time arrays and the item-name strings are shared with
 * other classes.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.Purchasing;
using OT;


public class DecorateCakeData : MonoBehaviour
{
   

    public const string KEY_TIME_WAIT = "Dem2";

    private  const string Key_Buy_Decorate = "DecorateCake";
    private  const string Key_Use_Decorate = "DecorateCakeUse";
    private  const string Key_Level_Decorate = "DecorateCakeLevel";
    /// <summary>
    /// Each array has three slots, so index 3 or higher throws.
    /// </summary>
    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    public static int[] TimeWait = new int[3];
    public static int[] PriceTime = new int[3];

    void Start ()
    {

	}

    // get value decorate cake
    public static int GetValues(string playerPrefName)
    {
        // The key is the prefix joined to the name, so "table0" reads "DecorateCaketable0".
        return PlayerPrefsX.GetInt(Key_Buy_Decorate + playerPrefName, 0);
    }
    // set value decorate cake
    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Buy_Decorate + playerPrefName, value);
    }

    // get image use for decorate cake
    public static int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(Key_Use_Decorate + playerPrefName, 0);
    }
    // set image use for decorate cake
    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Use_Decorate + playerPrefName, value);
    }

    public const int MAX_LEVEL_DECORATE = 15;

    public static string _nameCrown = "crown";
    public static string _nameBag = "bag";
    public static string _nameTable = "table";
    public static string _nameFlower = "flower";
    public static string _nameMachine = "picture";
    public static bool isDecorate = false;

    public const string KEY_CLAIM_CAKE = "KEY_CLAIM_CAKE";

    public static void AddLevelDecorate(int value)
    {
        // Adds value to the stored level, which is 0 when absent, with no limit from
        // MAX_LEVEL_DECORATE; stored 4 plus 1 becomes 5. The UI updates only when its instance
        // exists, and achievements are checked after that.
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
