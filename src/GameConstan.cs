using UnityEngine;

/// <summary>
/// Constants of the game (download links, file names, pref keys) and the player's balances, kept in
/// PlayerPrefs.
/// </summary>
public static class GameConstan
{
    public static string LINK_DB = "https://storage.example/Android/KBAndroid.db";
    public static string dataName = "KBAndroid.db";
    public static string dataPromoteName = "PromoteKBAndroid.db";
    public static string dataPlistName = "KBAndroid.plist";
    public static string valeSound = "valeSound";
    public static string valeMusic = "valeMusic";
    public static bool isWhatNewShow;
    /// <summary>The no-fire boost is on for this level.</summary>
    public static bool notFire;

    /// <summary>
    /// Adds (or, negative, takes) coins. With sync the change is also marked for the cloud save.
    /// </summary>
    public static void AddCoin(int number, bool sync = false)
    {
        Add("PlayerCoins", number, sync);
    }

    public static void AddGem(int number, bool sync = false)
    {
        Add("PlayerGems1", number, sync);
    }

    public static int GetCoin()
    {
        return PlayerPrefs.GetInt("PlayerCoins");
    }

    public static int GetGem()
    {
        return PlayerPrefs.GetInt("PlayerGems1");
    }

    /// <summary>The highest level the player may reach before unlocking the next restaurant.</summary>
    public static int GetLevelUnlock()
    {
        return PlayerPrefs.GetInt("LevelUnlock", 15);
    }

    public static void AddNumberNotFire(int number)
    {
        Add("NumberNotFire", number, true);
    }

    public static void AddNumberDoubleCoin(int number)
    {
        Add("NumberDoubleCoin", number, true);
    }

    public static void AddNumberFastCook(int number)
    {
        Add("NumberFastCook", number, true);
    }

    public static void AddNumberBoostStopTime(int number)
    {
        Add("NumberBoostStopTime", number, true);
    }

    public static void AddNumberBoostServeFast(int number)
    {
        Add("NumberBoostServeFast", number, true);
    }

    public static void AddNumberCupcake(int number)
    {
        Add("NumberCupcake", number, true);
    }

    static void Add(string key, int number, bool sync)
    {
        int value = PlayerPrefs.GetInt(key) + number;
        if (sync)
        {
            DataSyncUtils.SetInt(key, value);
        }
        else
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
