using System.Collections.Generic;

/// <summary>
/// The level's analytics counters: customers' moods and departures, serves, burnt and binned food,
/// dishes served by id, and boosts earned or spent. Kept in memory for the level's report.
/// </summary>
public static class SupportTracking
{
    public static int cus_Sad, cus_Angry, cus_out_hungry, cus_serve, order_sever, item_fire, item_trash;
    public static int need_more_second_chance;
    /// <summary>Count of dishes by kind and food id.</summary>
    public static Dictionary<ID_FOOD_TYPE, Dictionary<int, int>> countIdFood = new Dictionary<ID_FOOD_TYPE, Dictionary<int, int>>();
    /// <summary>Boosts by change (earned, spent...) and kind.</summary>
    public static Dictionary<string, int> countBoost = new Dictionary<string, int>();

    public static void CountIdFoodByType(ID_FOOD_TYPE type, int idFood)
    {
        if (!countIdFood.ContainsKey(type))
        {
            countIdFood[type] = new Dictionary<int, int>();
        }
        Dictionary<int, int> counts = countIdFood[type];
        counts.TryGetValue(idFood, out int count);
        counts[idFood] = count + 1;
    }

    public static void BoostChange(BOOST_CHANCE_TYPE change, BOOST_TYPE boost, int number)
    {
        string key = change + "_" + boost;
        countBoost.TryGetValue(key, out int count);
        countBoost[key] = count + number;
    }
}
