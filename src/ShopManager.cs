using UnityEngine;

/// <summary>The shop popup.</summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>What the purchase being made is, for its reward.</summary>
    public static GameSupport.IAP_BUY_TYPE iapBuyType;
}
