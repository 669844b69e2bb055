/*
 * Stores the pizza shop's decoration state in PlayerPrefs under fixed prefixes: reads go through
 * PlayerPrefsX and writes through DataSyncUtils. It also holds static price and time arrays with
 * three slots each.
 */
using UnityEngine;
public class DecoratePizzaData : MonoBehaviour
{
    public const string KEY_TIME_WAIT = "Dem7";

    public const int MAX_LEVEL_DECORATE = 15;

    public const string KEY_CLAIM_PIZZA = "KEY_CLAIM_PIZZA";

    private const string Key_Buy_Decorate = "DecoratePizza";

    private const string Key_Use_Decorate = "DecoratePizzaUse";

    private const string Key_Level_Decorate = "DecoratePizzaLevel";

    /// <summary>
    /// Each array holds three entries, indexed 0 to 2.
    /// </summary>
    public static int[] PriceCoin = new int[3];

    public static int[] PriceGem = new int[3];

    public static int[] TimeWait = new int[3];

    public static int[] PriceTime = new int[3];

    public static bool isDecorate = false;

    public static string _nameDrink = "left";

    public static string _nameFood = "right";

    public static string _nameTable = "table";

    public static string _nameTree = "tree";

    public static string _namePicture = "picture";

    private void Start()
    {
    }

    /// <summary>
    /// Builds the key from the prefix and the name, so "left" reads "DecoratePizzaleft", with a
    /// default of 0.
    /// </summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("DecoratePizza" + playerPrefName, 0);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("DecoratePizza" + playerPrefName, value);
    }

    /// <summary>
    /// Uses the "DecoratePizzaUse" prefix, which keeps the image choice apart from the owned
    /// counter of the same name.
    /// </summary>
    public static int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("DecoratePizzaUse" + playerPrefName, 0);
    }

    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("DecoratePizzaUse" + playerPrefName, value);
    }

    /// <summary>
    /// Adds value to the stored level; a stored 3 plus 2 gives 5. It then refreshes the progress UI
    /// when that instance exists and runs the decorate achievement check.
    /// </summary>
    public static void AddLevelDecorate(int value)
    {
        DataSyncUtils.SetInt("DecoratePizzaLevel", PlayerPrefsX.GetInt("DecoratePizzaLevel", 0) + value);
        if (UIDecorateControl.instace != null)
        {
            UIDecorateControl.instace.UpdateStatusProcess();
        }
        AchievementControl.AchievementDecorate();
    }

    public static int GetLevelDecorate()
    {
        return PlayerPrefsX.GetInt("DecoratePizzaLevel", 0);
    }
}
