/// <summary>The endless mode's state and prices.</summary>
public static class SupportEndless
{
    public static State_Endless StateEndless;
    public static int PriceUnlock, PriceCoinUnlock, priceBuyX1, priceBuyX3, LevelEndless;
    public static bool isTutorial;
    /// <summary>The restaurant whose endless popup was opened last.</summary>
    public static int Id_Restaurant_Click;
    static readonly int[] lastLevels = { 15, 40, 70, 100, 130, 160, 190, 220, 250 };
    static readonly string[] restaurantNames = { "Burger", "Cake Shop", "Mexican", "Donut", "Deli", "Sushi", "Pizza", "Seafood", "Ice Cream" };

    /// <summary>True once the restaurant's last level is passed.</summary>
    public static bool GetLevelRestaurant(int indexRestaurant)
    {
        return UnityEngine.PlayerPrefs.GetInt("LevelUp" + lastLevels[indexRestaurant]) > 0;
    }

    public static bool CheckUnlockEndless(int indexRestaurant)
    {
        return UnityEngine.PlayerPrefs.HasKey("KEY_UNLOCK_ENDLESS" + indexRestaurant);
    }

    public static void SetKeyUnlockEndless(int indexRestaurant)
    {
        DataSyncUtils.SetInt("KEY_UNLOCK_ENDLESS" + indexRestaurant, 1);
    }

    public static int GetTicketEndless()
    {
        return UnityEngine.PlayerPrefs.GetInt("TicketEndless");
    }

    public static int GetHightScoreEndless()
    {
        return UnityEngine.PlayerPrefs.GetInt("HIGHT_SCORE_ENDLESS" + Id_Restaurant_Click);
    }

    public static string GetNameRestaurant()
    {
        return restaurantNames[Id_Restaurant_Click];
    }

    public static void AddTicketEndless(int number)
    {
        DataSyncUtils.SetInt("TicketEndless", UnityEngine.PlayerPrefs.GetInt("TicketEndless") + number);
    }

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>A VIP customer is in the endless run.</summary>
    public static bool hasVipEndless;
}
