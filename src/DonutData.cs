/*
 * Static upgrade levels, prices and cook times for the donut shop, plus helpers that read and
 * write saved integers under keys prefixed with "Donut". Reads go through PlayerPrefsX and writes
 * go through DataSyncUtils.
 */
using UnityEngine;

public class DonutData : MonoBehaviour
{
	public static int CoffeUp;
	public static int CoffeMachineUp;
	public static int VanillaUp;
	public static int ChocolateUp;
	public static int ChocolateIcingUp;
	public static int SugarUp;
	public static int JellyUp;
	public static int SwirlUp;
	public static int HoleUp;
	public static int HoleMachineUp;
	public static int PanDonutUp;
	public static int PriceCoffe;
	public static int PriceVanilla;
	public static int PriceChocolate;
	public static int PriceChocolateIcing;
	public static int PriceSugar;
	public static int PriceJelly;
	public static int PriceSwirl;
	public static int PriceHole;
	/// <summary>
	/// The three cook times start at 7, the same fallback GetTime uses.
	/// </summary>
	public static int TimeHole = 7;
	public static int TimeDonutPan = 7;
	public static int TimeCoffe = 7;

	public static int GetValues(string playerPrefName)
	{
		// Passes 1 as the fallback, so a value that was never saved reads as level 1.
		return PlayerPrefsX.GetInt("Donut" + playerPrefName, 1);
	}

	public static void SetValues(string playerPrefName, int value)
	{
		DataSyncUtils.SetInt("Donut" + playerPrefName, value);
	}

	public static int GetTime(string playerPrefName)
	{
		return PlayerPrefsX.GetInt("Donut" + playerPrefName, 7);
	}
}
