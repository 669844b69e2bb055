using UnityEngine;

/// <summary>The ice-cream restaurant's upgrade levels, kept under keys prefixed "Cream".</summary>
public class CreamData : MonoBehaviour
{
    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Cream" + playerPrefName, 1);
    }

    // area 4b: Mexican, donut, cake, ice cream, deli, pizza
    public static int WaffleUp;
    public static int CreamWaffleUp;
    public static int SauceUp;
    public static int CherryUp;
    public static int CookieUp;
    public static int CreamCookieUp;
    public static int ChocolateUp;
    public static int SprinkesUp;
    public static int BeerUp;
    public static int BeerMachineUp;
    public static int PriceWaffle;
    public static int PriceCreamWaffle;
    public static int PriceSauce;
    public static int PriceCherry;
    public static int PriceCookie;
    public static int PriceCreamCookie;
    public static int PriceChocolate;
    public static int PriceSprinkes;
    public static int PriceBeer;
    public static int TimeWaffle;
    public static int TimeCookie;
    public static int TimeBeer;

    /// <summary>Writes through DataSyncUtils under the same prefixed key that GetValues reads.</summary>
    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("Cream" + playerPrefName, value);
    }
}
