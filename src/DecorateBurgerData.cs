/*
 * Holds the burger room's static price and wait tables and reads and writes its saved decoration
 * values under fixed key prefixes. The tables have three entries each, indexed by item number
 * minus one. TimeWait is in hours, as the buy panel adds it with AddHours. Ownership, the variant
 * in use and the decorate level are each saved under their own prefix. Reads go through
 * PlayerPrefsX and writes through DataSyncUtils.
 */
using UnityEngine;

public class DecorateBurgerData : MonoBehaviour {

    /// <summary>
    /// PrefKey
    /// </summary>
    public const string KEY_TIME_WAIT = "Dem1";
    /// <summary>
    /// Gia coin
    /// </summary>
    public static int[] PriceCoin = new int[3];

    /// <summary>
    /// Gia gem
    /// </summary>
    public static int[] PriceGem = new int[3];

    /// <summary>
    /// Thoi gian cho
    /// </summary>
    public static float[] TimeWait = new float[3];

    /// <summary>
    /// Tien cho
    /// </summary>
    public static int[] PriceTime = new int[3];

    /// <summary>
    /// Nguoi choi bat dau xep do
    /// </summary>
    public static bool isDecorate = false;

    /// <summary>
    /// Item key names. The buy panel appends the 1-based item number to them for ownership and
    /// deadline keys.
    /// </summary>
    public static string _nameCar = "car";

    public static string _nameChar = "char";

    public static string _nameTable = "table";

    public static string _nameFlower = "flower";

    public static string _nameMachine = "machine";

    public const int MAX_LEVEL_DECORATE = 15;

    public const string KEY_CLAIM_BURGER = "KEY_CLAIM_BURGER"; //xu ly nhan thuong khi mua decorate snack, luu tru rang da nhan thuong hay chua

    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// A nonzero value means owned; the buy paths store 1.
    /// </summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("DecorateBurger" + playerPrefName);
    }

    /// <summary>
    /// For example, "table2" is saved as "DecorateBurgertable2".
    /// </summary>
    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("DecorateBurger" + playerPrefName, value);
    }

    /// <summary>
    /// 0 means the default piece, and 1 to 3 a bought variant.
    /// </summary>
    public static int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("DecorateBurgerUse" + playerPrefName);
    }

    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("DecorateBurgerUse" + playerPrefName, value);
    }

    /// <summary>
    /// Add level deorate
    /// </summary>
    /// <param name="value"></param>
    public static void AddLevelDecorate(int value)
    {
        // Adds value to the saved level, starting from 0 when unset. It then refreshes the
        // progress UI if one exists and rechecks decoration achievements.
        DataSyncUtils.SetInt("DecorateBurgerLevel", PlayerPrefsX.GetInt("DecorateBurgerLevel", 0) + value);
        if (UIDecorateControl.instace)
        {
            UIDecorateControl.instace.UpdateStatusProcess();
        }
        AchievementControl.AchievementDecorate();
    }

    /// <summary>
    /// Get level deorate
    /// </summary>
    /// <returns></returns>
    public static int GetLevelDecorate()
    {
        return PlayerPrefsX.GetInt("DecorateBurgerLevel", 0);
    }


}
