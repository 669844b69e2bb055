using UnityEngine;

/// <summary>The shop's product list, with its loading cover and purchase-error popup.</summary>
public class IAPInfo : MonoBehaviour
{
    public static IAPInfo intance;
    /// <summary>Set once something was bought.</summary>
    public static bool isBuyIAP;
    public GameObject loadingObject, popupErorrIAP;

    private void Awake()
    {
        intance = this;
    }

    public void SetData()
    {
    }
}
