using UnityEngine;

/// <summary>The Mexican restaurant's upgrade levels, kept under keys prefixed "Mexican".</summary>
public class MexicanData : MonoBehaviour
{
    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Mexican" + playerPrefName, 1);
    }

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>The Mexican kitchen's soda upgrade level (the drink cup's skin).</summary>
    public static int SodaUp;
}
