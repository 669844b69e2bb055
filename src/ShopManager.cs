using UnityEngine;

/// <summary>The in-app shop screen (billing is never paid here).</summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>What the purchase being made is, for its reward.</summary>
    public static GameSupport.IAP_BUY_TYPE iapBuyType;
    public IAPInfo iapInfo;
    public IAP_TAB activeTab;

    public void SetActiveLayout(IAP_TAB tab)
    {
        activeTab = tab;
    }

    public void ActiveShop()
    {
        transform.localScale = Vector3.one;
    }
}
