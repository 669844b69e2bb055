using UnityEngine;

/// <summary>The map's overlay for the starter pack and the pantry pack.</summary>
public class UIMapHandle : MonoBehaviour
{
    public static UIMapHandle Instance;
    public GameObject starterPack;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>The pantry pack is bought: the pantry starts again from empty.</summary>
    public void OnResetPantryPack()
    {
        GameSupport.GameData.totalCoinPantry = 0;
    }

    public void OnShowStarterPack()
    {
        starterPack.SetActive(true);
    }
}
