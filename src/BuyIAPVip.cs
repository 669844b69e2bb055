using UnityEngine;

/// <summary>The offer popup of VIP 3.</summary>
public class BuyIAPVip : MonoBehaviour
{
    public static BuyIAPVip intance;

    private void Awake()
    {
        intance = this;
    }
}
