/// <summary>The endless mode's state and prices.</summary>
public static class SupportEndless
{
    public static State_Endless StateEndless;
    public static int PriceUnlock, PriceCoinUnlock;

    public static void AddTicketEndless(int number)
    {
        DataSyncUtils.SetInt("TicketEndless", UnityEngine.PlayerPrefs.GetInt("TicketEndless") + number);
    }
}
