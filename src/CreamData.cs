using UnityEngine;

/// <summary>The ice-cream restaurant's upgrade levels, kept under keys prefixed "Cream".</summary>
public class CreamData : MonoBehaviour
{
    /// <summary>Returns 1 when the key is missing, as CakeShopData and DonutData do.</summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt("Cream" + playerPrefName, 1);
    }

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>The ice-cream kitchen's beer upgrade level (the drink cup's skin).</summary>
    public static int BeerUp;
}
