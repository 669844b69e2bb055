/*
 * Static store for subway decorations: three-tier price arrays, prefs-key constants, and get/set
 * helpers. Values read through PlayerPrefsX default to 0 and are written through DataSyncUtils.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class DecorateSubwayData : MonoBehaviour
{
	public const string KEY_TIME_WAIT = "Dem6";
	public const int MAX_LEVEL_DECORATE = 15;
	public const string KEY_CLAIM_SUBWAY = "KEY_CLAIM_SUBWAY";

	public static int[] PriceCoin = new int[3];
	public static int[] PriceGem = new int[3];
	public static int[] TimeWait = new int[3];
	public static int[] PriceTime = new int[3];

	public static bool isDecorate = false;

	public static string _nameCandy = "candy";
	public static string _nameBox = "box";
	public static string _nameTable = "table";
	public static string _nameTree = "tree";
	public static string _nameMachine = "machine";

	/// <summary>
	/// Prefixed onto item names, so the key for "box" becomes "DecorateSubwaybox".
	/// </summary>
	private const string Key_Buy_Decorate = "DecorateSubway";
	private const string Key_Use_Decorate = "DecorateSubwayUse";
	private const string Key_Level_Decorate = "DecorateSubwayLevel";

	// Use this for initialization
	void Start()
	{

	}

	public static int GetValues(string playerPrefName)
	{
		return PlayerPrefsX.GetInt(Key_Buy_Decorate + playerPrefName, 0);
	}

	public static void SetValues(string playerPrefName, int value)
	{
		DataSyncUtils.SetInt(Key_Buy_Decorate+ playerPrefName, value);
	}

	public static int GetImageUse(string playerPrefName)
	{
		return PlayerPrefsX.GetInt(Key_Use_Decorate + playerPrefName, 0);
	}

	public static void SetImageUse(string playerPrefName, int value)
	{
		DataSyncUtils.SetInt(Key_Use_Decorate + playerPrefName, value);
	}

	/// <summary>
	/// Adds to the stored total instead of replacing it. Then the decorate UI is refreshed if it
	/// exists, and achievements are checked.
	/// </summary>
	public static void AddLevelDecorate (int value)
	{
		DataSyncUtils.SetInt (Key_Level_Decorate, PlayerPrefsX.GetInt (Key_Level_Decorate, 0) + value);
		if (UIDecorateControl.instace) {
			UIDecorateControl.instace.UpdateStatusProcess ();
		}
		AchievementControl.AchievementDecorate ();
	}

	public static int GetLevelDecorate ()
	{
		return PlayerPrefsX.GetInt (Key_Level_Decorate, 0);
	}
}
