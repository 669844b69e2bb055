using UnityEngine;

/// <summary>
/// The running game's settings: the level being played (read from the database before play), the
/// kitchen's equipment and upgrades, and small helpers shared by the scenes.
/// </summary>
public static class GameSetting
{
    public static int Num_Levels, Num_Class, idRestaurant;
    public static int isFinish, TIME_LEVEL, CUS_NUM, STAR1, TIME_CUS, NUM_FOOD, FoodID1, FoodID2, FoodID3;
    public static float[] ListTimeCusRandom;
    public static int Round_Pan_Num, Square_Pan_Num, Dish_Bugger_Num, Dish_Hotdog_Num;
    public static int MeatUp, BaconUp, BurgerUp, TomatoUp, CokeUp, LettuceUp, CheeseUp, SodaUp, TimeMeat, TimeSoda;
    public static int NumCard;
    public static bool isCompleteDownloadPlist;
    /// <summary>The level's state; playing is spelled isPlaying, Playing and Play by the kitchens.</summary>
    public enum GameState
    {
        isPlaying = 0,
        Playing = 0,
        Play = 0,
        isPause,
        isGameover
    }
    public static GameState _gameState;
    public static int Current_Coins, PercentTotalCoin, totalCoinPantryLevel2;
    public static bool isDecorate;

    /// <summary>Goals that forbid throwing food away: 7, 9, 12, 15 and 16.</summary>
    public static bool LevelNoTrash()
    {
        return isFinish == 7 || isFinish == 9 || isFinish == 12 || isFinish == 15 || isFinish == 16;
    }

    public static void LogEvent(string eventName, float value)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName, "value", value);
    }

    /// <summary>
    /// The newest restaurant the player has opened: the one whose level band holds the unlocked
    /// level cap (burger up to 15, cake up to 40, then 30 levels a restaurant).
    /// </summary>
    public static int GetIdResOpened()
    {
        int level = GameConstan.GetLevelUnlock();
        if (level < 16)
        {
            return 1;
        }
        if (level < 41)
        {
            return 2;
        }
        return Mathf.Min(9, 3 + (level - 41) / 30);
    }
}
