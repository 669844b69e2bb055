/*
 * Each public method records one event named exactly as the method, passing its arguments through
 * Send. Send stores the bare name when there are no values, otherwise the name, a colon, then the
 * values joined by commas in argument order. The events list is static, shared by every caller,
 * and grows by one entry per call.
 */
using System.Collections.Generic;

/// <summary>The game's analytics events: each call records its event (kept in memory here, nothing is sent).</summary>
public static class UnityAnalyticsManager
{
    /// <summary>
    /// Entries are kept in call order; nothing in this class removes them.
    /// </summary>
    public static readonly List<string> events = new List<string>();

    static void Send(string eventName, params object[] values)
    {
        // Each value becomes text through its ToString, so enum arguments appear by member name
        // and a bool as True or False, and a null value leaves an empty field; e.g.
        // Coin_purchase(500, "shop") records "Coin_purchase:500,shop".
        events.Add(values.Length == 0 ? eventName : eventName + ":" + string.Join(",", values));
    }

    /// <summary>
    /// These calls pass no values, so each records only its name.
    /// </summary>
    public static void Burger_restaurant_played() { Send("Burger_restaurant_played"); }
    public static void Cake_restaurant_played() { Send("Cake_restaurant_played"); }
    public static void Mexican_restaurant_played() { Send("Mexican_restaurant_played"); }
    public static void Donut_restaurant_played() { Send("Donut_restaurant_played"); }
    public static void Deli_restaurant_played() { Send("Deli_restaurant_played"); }
    public static void Sushi_restaurant_played() { Send("Sushi_restaurant_played"); }
    public static void Pizza_restaurant_played() { Send("Pizza_restaurant_played"); }
    public static void Seafood_restaurant_played() { Send("Seafood_restaurant_played"); }
    /// <summary>
    /// A single value follows the colon, e.g. Upgrade_made(3) records "Upgrade_made:3".
    /// </summary>
    public static void Upgrade_made(int restaurant) { Send("Upgrade_made", restaurant); }
    public static void Review_button_click() { Send("Review_button_click"); }
    public static void Coin_earning(int coin) { Send("Coin_earning", coin); }
    public static void boost_lvscreen_moneymaker_clicked() { Send("boost_lvscreen_moneymaker_clicked"); }
    public static void boost_lvscreen_flashfry_clicked() { Send("boost_lvscreen_flashfry_clicked"); }
    public static void tutorial_04() { Send("tutorial_04"); }
    public static void tutorial_07() { Send("tutorial_07"); }
    public static void tutorial_08() { Send("tutorial_08"); }
    public static void tutorial_09() { Send("tutorial_09"); }
    public static void tutorial_10() { Send("tutorial_10"); }
    public static void tutorial_12() { Send("tutorial_12"); }
    public static void tutorial_13() { Send("tutorial_13"); }
    public static void tutorial_16() { Send("tutorial_16"); }
    public static void tutorial_17() { Send("tutorial_17"); }
    public static void tutorial_18() { Send("tutorial_18"); }
    public static void tutorial_20() { Send("tutorial_20"); }
    public static void tutorial_21() { Send("tutorial_21"); }
    public static void tutorial_23() { Send("tutorial_23"); }
    public static void tutorial_complete() { Send("tutorial_complete"); }
    public static void Whisk_purchase(int gems) { Send("Whisk_purchase", gems); }
    public static void Whisk_spending(int gems) { Send("Whisk_spending", gems); }
    public static void Coin_purchase(int coins, string source) { Send("Coin_purchase", coins, source); }
    public static void Bundle_purchase(int bundle) { Send("Bundle_purchase", bundle); }
    public static void Subscription_purchase(SubscriptionType type) { Send("Subscription_purchase", type); }
    public static void Subscription_free_trial(SubscriptionType type) { Send("Subscription_free_trial", type); }
    /// <summary>
    /// Three values in order, type then remaining days then cancel flag, so 5 days and true end the
    /// entry in ",5,True".
    /// </summary>
    public static void Subscription_canceled(SubscriptionType type, int remainDay, bool canceled) { Send("Subscription_canceled", type, remainDay, canceled); }
    /// <summary>
    /// Price is a float, so its text follows the current culture's number format.
    /// </summary>
    public static void Transactions(string productId, float price, string currency, string transactionId) { Send("Transactions", productId, price, currency, transactionId); }
    /// <summary>
    /// Level comes first, then stars: Lose_level(12, 2) records "Lose_level:12,2".
    /// </summary>
    public static void Lose_level(int level, int stars) { Send("Lose_level", level, stars); }

    public static void Coin_spending(int coin) { Send("Coin_spending", coin); }
    public static void Coin_spending_customization(int coin) { Send("Coin_spending_customization", coin); }
    public static void Whisk_spending_customization(int gems) { Send("Whisk_spending_customization", gems); }
    public static void Decoration_made(int room) { Send("Decoration_made", room); }
    public static void Whisk_earning(int gems) { Send("Whisk_earning", gems); }
    public static void Retry_level(int level, int gems) { Send("Retry_level", level, gems); }
    public static void Fail_screen_triggered(int level) { Send("Fail_screen_triggered", level); }
    public static void boost_playscreen_groceries_clicked() { Send("boost_playscreen_groceries_clicked"); }
    public static void boost_playscreen_happyhour_clicked() { Send("boost_playscreen_happyhour_clicked"); }
    /// <summary>
    /// The boost is an enum and so is stored by its member name.
    /// </summary>
    public static void Endless_boost_used(During_boost boost) { Send("Endless_boost_used", boost); }
    /// <summary>
    /// Restaurant precedes stage in the entry, e.g. Endless_level_played(2, 5) records
    /// "Endless_level_played:2,5".
    /// </summary>
    public static void Endless_level_played(int restaurant, int stage) { Send("Endless_level_played", restaurant, stage); }
    public static void Endless_Level_Coin_Collected(int coins) { Send("Endless_Level_Coin_Collected", coins); }
    public static void Happiness_offerwall_claimed_final() { Send("Happiness_offerwall_claimed_final"); }
    public static void Happiness_offerwall_claimed_individual() { Send("Happiness_offerwall_claimed_individual"); }
}
