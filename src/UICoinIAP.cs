using UnityEngine;

/// <summary>The pantry pack popup: after its purchase the pantry is emptied into the player's coins.</summary>
public class UICoinIAP : MonoBehaviour
{
    public static UICoinIAP Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void OnBuySucess()
    {
        GameConstan.AddCoin(GameSupport.GameData.totalCoinPantry, true);
    }

    public void OnResetData()
    {
        GameSupport.GameData.totalCoinPantry = 0;
    }
}
