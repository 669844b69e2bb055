using UnityEngine;

/// <summary>The Mexican restaurant's upgrade levels, kept under keys prefixed "Mexican", and its cook times.</summary>
public class MexicanData : MonoBehaviour
{
    public static int BurritoUp, TacoUp, MeatBurritoUp, MeatTacoUp, SaladUp, CheeseUp, SodaUp, RiceUp, TomatoUp, GuacamolUp;

    public static int SodaMachineUp, GuacamolMachineUp;

    public static int TimeBurrito, TimeTaco, TimeSoda, TimeMachineGuacamol;

    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Mexican" + playerPrefName, 1);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt("Mexican" + playerPrefName, value);
    }

    public static int PriceBurrito;
    public static int PriceTaco;
    public static int PriceMeatBurrito;
    public static int PriceMeatTaco;
    public static int PriceCheese;
    public static int PriceSalad;
    public static int PriceTomato;
    public static int PriceRice;
    public static int PriceSoda;
    public static int PriceGuacamol;
}
