/*
 * Reads go through PlayerPrefsX and writes through DataSyncUtils, each key being a fixed prefix
 * joined to the spot name and, for owned flags, the variant number, as in "DecorateDonut" +
 * "table2".
 */
using UnityEngine;

/// <summary>
/// Static store for the donut room's decorations: the prices of the spot being opened and the
/// saved owned, in-use and level values, each under its own key prefix.
/// </summary>
public class DecorateDonutData : MonoBehaviour
{
    /// <summary>
    /// Prefix of the saved build deadline, which the popup writes as, for example, "Dem5table2".
    /// </summary>
    public const string KEY_TIME_WAIT = "Dem5";

    private const string Key_Buy_Decorate = "DecorateDonut";
    private const string Key_Use_Decorate = "DecorateDonutUse";
    private const string Key_Level_Decorate = "DecorateDonutLevel";
    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    /// <summary>
    /// Hours from purchase until each variant is built; slot 0 is variant 1.
    /// </summary>
    public static int[] TimeWait = new int[3];
    public static int[] PriceTime = new int[3];

    public static string _nameCandy = "candy";
    public static string _nameTable = "table";
    public static string _nameTree = "tree";
    public static string _nameAnimal = "animal";

    public static int GetValues(string playerPrefName)
    {
        // An unsaved key gives 0, which the popup treats as not owned.
        return PlayerPrefsX.GetInt(Key_Buy_Decorate + playerPrefName, 0);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Buy_Decorate + playerPrefName, value);
    }

    public static int GetImageUse(string playerPrefName)
    {
        // Defaults to 0, the spot's default look.
        return PlayerPrefsX.GetInt(Key_Use_Decorate + playerPrefName, 0);
    }

    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Use_Decorate + playerPrefName, value);
    }

    public static void AddLevelDecorate(int value)
    {
        DataSyncUtils.SetInt(Key_Level_Decorate, PlayerPrefsX.GetInt(Key_Level_Decorate, 0) + value);
        // The decorate UI may be absent; the level is saved and the achievement checked either
        // way.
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
