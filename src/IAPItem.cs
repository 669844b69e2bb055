using UnityEngine;

/// <summary>A pack of the shop: after its purchase the coins and gems fly to the top bar.</summary>
public class IAPItem : MonoBehaviour
{
    public static IAPItem intance;

    private void Awake()
    {
        intance = this;
    }

    /// <summary>After a reward effect, the shop that was open comes back.</summary>
    public static void CheckShowIapAfter()
    {
        if (intance)
        {
            intance.gameObject.SetActive(true);
        }
    }

    public void FlyIconReward(int coin, int gem)
    {
        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }
    }
}
