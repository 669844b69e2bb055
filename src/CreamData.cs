using UnityEngine;

/// <summary>The ice-cream restaurant's upgrade levels, kept under keys prefixed "Cream", and its cook times.</summary>
public class CreamData : MonoBehaviour
{
    public static int WaffleUp, CreamWaffleUp, CookieUp, SauceUp, CherryUp, BeerUp, CreamCookieUp, ChocolateUp, SprinkesUp;

    public static int BeerMachineUp;

    public static int TimeWaffle, TimeCookie, TimeBeer;

    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Cream" + playerPrefName, 1);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("Cream" + playerPrefName, value);
    }

    public static int PriceWaffle;
    public static int PriceCreamWaffle;
    public static int PriceSauce;
    public static int PriceCherry;
    public static int PriceCookie;
    public static int PriceCreamCookie;
    public static int PriceChocolate;
    public static int PriceSprinkes;
    public static int PriceBeer;
}
