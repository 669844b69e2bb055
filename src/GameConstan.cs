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
    public static bool _isTestMode, coinChoose, gemChoose;
    public static float _timeAds;
    public static int num_click_comingSoon, exchangeRate;
    public static int maxHeart = 3;
    public static float TimeBurnItem, TimeBurnItemBurger;
    /// <summary>The boosts chosen for the level being played.</summary>
    public static bool fastCooking, doubleCoin, notFire;

    /// <summary>
    /// Adds (or, negative, takes) coins. With muc the change is also marked for the cloud save.
    /// </summary>
    public static void AddCoin(int number, bool muc = false)
    {
        Add("PlayerCoins", number, muc);
    }

    public static void AddGem(int number, bool muc = false)
    {
        Add("PlayerGems1", number, muc);
    }

    /// <summary>The gems that cover a coin shortfall at exchangeRate, rounded up: 250 coins at 100 a gem is 3 gems.</summary>
    public static int GemsForCoins(int coins)
    {
        return (coins + exchangeRate - 1) / exchangeRate;
    }

    /// <summary>Pays for an upgrade: takes the coins and the gems.</summary>
    public static void BuyUpgrade(int coin, int gem, bool muc = false)
    {
        AddCoin(-coin, muc);
        AddGem(-gem, muc);
    }

    public static int GetCoin()
    {
        return PlayerPrefs.GetInt("PlayerCoins");
    }

    public static int GetGem()
    {
        return PlayerPrefs.GetInt("PlayerGems1");
    }

    public static int GetHeart()
    {
        return PlayerPrefs.GetInt("PlayerHeart", maxHeart);
    }

    public static void AddHeart(int number)
    {
        DataSyncUtils.SetInt("PlayerHeart", GetHeart() + number);
    }

    /// <summary>The stars the player has to spend on opening restaurants.</summary>
    public static int GetStar()
    {
        return PlayerPrefs.GetInt("PlayerStars");
    }

    public static void AddStar(int number)
    {
        Add("PlayerStars", number, true);
    }

    /// <summary>The level the player has reached.</summary>
    public static int GetLevelOpen()
    {
        return PlayerPrefs.GetInt("Levels", 1);
    }

    public static void SetlevelUnlock(int level)
    {
        DataSyncUtils.SetInt("LevelUnlock", level);
    }

    public static void OnSetAlpha(UnityEngine.UI.Image image, float alpha)
    {
        GameSupport.GameSupportUI.OnSetAlphaImage(image, alpha);
    }

    /// <summary>Seconds as "mm:ss".</summary>
    public static string convertTime(float seconds)
    {
        int time = Mathf.CeilToInt(seconds);
        return string.Format("{0:00}:{1:00}", time / 60, time % 60);
    }

    public static int GetNumberDoubleCoin()
    {
        return PlayerPrefs.GetInt("NumberDoubleCoin");
    }

    public static int GetNumberFastCook()
    {
        return PlayerPrefs.GetInt("NumberFastCook");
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
        Add("BoostTimeCharacter", number, true, 3);
    }

    public static void AddNumberBoostServeFast(int number)
    {
        Add("BoostFastFood", number, true, 3);
    }

    public static void AddNumberCupcake(int number)
    {
        Add("NumberCupcake", number, true);
    }

    static void Add(string key, int number, bool sync, int defaultValue = 0)
    {
        int value = PlayerPrefsX.GetInt(key, defaultValue) + number;
        if (sync)
        {
            DataSyncUtils.SetInt(key, value);
        }
        else
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
    /// <summary>Set when the player had no heart left for the level LevelUnlockWhenNoHeart: a won heart opens it.</summary>
    public static bool whenNoheart;
    public static int LevelUnlockWhenNoHeart;
    /// <summary>Set when an endless run was left ("LostEndlessLV").</summary>
    public static bool LostEndlessLV;
    /// <summary>What the reward popup gives after a video: a gem (isGemReward) or a heart (isHeartReward).</summary>
    public static bool isGemReward, isHeartReward, Earn1GemVideo, ClosePopupEarn1GemVideo;

    public static int GetNumberNotFire()
    {
        return PlayerPrefs.GetInt("NumberNotFire");
    }

    /// <summary>How fast customers walk, in world units a second.</summary>
    public static float speedCus = 1.5f;
}
