/*
 * Sends the game's analytics events to Firebase Analytics, each through Log with one named numeric
 * parameter. Map, level and quit events carry the level from GameSetting.Num_Levels, endless
 * events carry the restaurant or stage from SupportEndless, and the currency events carry an
 * amount. Boost events pass no parameter, so they log the default value 0 and differ only by the
 * location added to the name. Event names are built by string concatenation, so an enum argument
 * adds its member name.
 */
using Firebase.Analytics;

/// <summary>The game's Firebase events.</summary>
public static class MyFirebaseTracking
{
    /// <summary>
    /// The parameter name and value default to "value" and 0, so a caller that passes only an event
    /// name logs a zero value. The int arguments that callers pass widen to double.
    /// </summary>
    static void Log(string eventName, string parameter = "value", double value = 0)
    {
        FirebaseAnalytics.LogEvent(eventName, parameter, value);
    }

    public static void MapShowLevelTarget() { Log("Map_ShowLevelTarget", "level", GameSetting.Num_Levels); }
    public static void MapClickPlayLevel() { Log("Map_ClickPlayLevel", "level", GameSetting.Num_Levels); }
    public static void Level_NotStart() { Log("Level_NotStart", "level", GameSetting.Num_Levels); }
    public static void Level_NotStartEndless() { Log("Level_NotStartEndless", "restaurant", SupportEndless.Id_Restaurant_Click); }

    public static void LevelLose() { Log("Level_Lose", "level", GameSetting.Num_Levels); }
    public static void LevelLoseA() { Log("Level_LoseA", "level", GameSetting.Num_Levels); }
    public static void LevelLoseB() { Log("Level_LoseB", "level", GameSetting.Num_Levels); }
    public static void LevelLoseC() { Log("Level_LoseC", "level", GameSetting.Num_Levels); }

    /// <summary>
    /// The logged amount is the sum of the three counts. For example, number 5, reward 2 and
    /// addWhisk 0 log 7 under Whisk_ followed by the event's name.
    /// </summary>
    public static void WhiskChange(EVENT_NAME eventName, string detail = null, string detail2 = null, int number = 0, int reward = 0, int addWhisk = 0)
    {
        Log("Whisk_" + eventName, "amount", number + reward + addWhisk);
    }

    public static void CoinChange(EVENT_COIN eventName, string detail = null, string detail2 = null, int number = 0, int reward = 0, int addCoin = 0)
    {
        Log("Coin_" + eventName, "amount", number + reward + addCoin);
    }

    public static void TicketChange(EVENT_TICKET eventName, string detail, string detail2, int number)
    {
        Log("Ticket_" + eventName, "amount", number);
    }
    public static void Level_Retry(string level, int gems, int count) { Log("Level_Retry_" + level, "gem", gems); }
    public static void GamePlayClickQuit() { Log("GamePlay_ClickQuit", "level", GameSetting.Num_Levels); }
    public static void LevelQuitA() { Log("Level_QuitA", "level", GameSetting.Num_Levels); }
    public static void LevelQuitB() { Log("Level_QuitB", "level", GameSetting.Num_Levels); }
    public static void LevelQuitC() { Log("Level_QuitC", "level", GameSetting.Num_Levels); }
    public static void LevelCompleteEndlessA() { Log("Level_CompleteEndlessA", "stage", SupportEndless.LevelEndless); }
    public static void LevelCompleteEndlessB() { Log("Level_CompleteEndlessB", "stage", SupportEndless.LevelEndless); }
    public static void LevelCompleteEndlessC() { Log("Level_CompleteEndlessC", "stage", SupportEndless.LevelEndless); }
    public static void BoostSpent(BOOST_CHANCE_LOCATION location) { Log("Boost_Spent_" + location); }
    public static void BoostPurchase(BOOST_CHANCE_LOCATION location) { Log("Boost_Purchase_" + location); }
    public static void BoostEarn(BOOST_CHANCE_LOCATION location) { Log("Boost_Earn_" + location); }
}
