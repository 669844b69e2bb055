/*
 * Static fields that hold the cake shop's upgrade levels, cooking times and prices, plus helpers
 * that read and write stored ints under keys prefixed "CakeShop".
 */
using UnityEngine;

public class CakeShopData : MonoBehaviour
{
    public static int CreamMachineUp;

    public static int CreamUp;

    public static int StrawBerryUp;

    public static int BlueBurryUp;

    public static int VanillaUp;

    public static int ChocolateFlakeUp;

    public static int ChocolateIcingUp;

    public static int PinkUp;

    public static int WhiteUp;

    public static int PanVanillaUp;

    public static int CanolliUp;

    public static int CanolliMachineUp;

    public static int TimeCream;

    public static int TimeVanilla;

    public static int TimeCanolli;

    public static int PriceCanolli;

    public static int PriceStrawBerry;

    public static int PriceBlueBurry;

    public static int PriceChocolateIcing;

    public static int PriceChocolateFlake;

    public static int PricePink;

    public static int PriceWhite;

    public static int PriceVanilla;

    public static int PriceCream;

    /// <summary>
    /// Returns 1 when the key is missing, so an item never bought counts as level 1. For example,
    /// GetValues("Cream") reads "CakeShopCream".
    /// </summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("CakeShop" + playerPrefName, 1);
    }

    /// <summary>
    /// Writes through DataSyncUtils under the same prefixed key that GetValues and GetTime read.
    /// </summary>
    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("CakeShop" + playerPrefName, value);
    }

    /// <summary>
    /// Reads the same key as GetValues for the same name and differs only in its fallback of 7 when
    /// the key is missing.
    /// </summary>
    public static int GetTime(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("CakeShop" + playerPrefName, 7);
    }
}
