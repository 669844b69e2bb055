using UnityEngine;

/// <summary>The Mexican restaurant's upgrade levels, kept under keys prefixed "Mexican".</summary>
public class MexicanData : MonoBehaviour
{
    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Mexican" + playerPrefName, 1);
    }

    // area 4b: Mexican, donut, cake, ice cream, deli, pizza
    public static int BurritoUp;
    public static int TacoUp;
    public static int MeatBurritoUp;
    public static int MeatTacoUp;
    public static int CheeseUp;
    public static int SaladUp;
    public static int TomatoUp;
    public static int RiceUp;
    public static int SodaUp;
    public static int SodaMachineUp;
    public static int GuacamolUp;
    public static int GuacamolMachineUp;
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
    public static int TimeSoda;
    public static int TimeBurrito;
    public static int TimeTaco;
    public static int TimeMachineGuacamol;
}
