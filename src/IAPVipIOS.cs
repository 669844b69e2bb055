using UnityEngine;

/// <summary>The VIP popup of the iOS store.</summary>
public class IAPVipIOS : MonoBehaviour
{
    public static IAPVipIOS intance;
    public GameObject popupErorrIAP, loadingObject;

    private void Awake()
    {
        intance = this;
    }
}
