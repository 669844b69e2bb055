using UnityEngine;
using UnityEngine.UI;

/// <summary>The shop's product list, with its packs' prices, its loading cover and purchase-error popup.</summary>
public class IAPInfo : MonoBehaviour
{
    public static IAPInfo intance;
    /// <summary>Set once something was bought.</summary>
    public static bool isBuyIAP;
    public GameObject loadingObject, popupErorrIAP;
    /// <summary>The packs' price labels, in the order the store lists its products (GameSetting.localPriceArray).</summary>
    public Text[] txtPrices;

    private void Awake()
    {
        intance = this;
        SetData();
    }

    /// <summary>Puts the store's prices on the packs.</summary>
    public void SetData()
    {
        for (int i = 0; i < txtPrices.Length && i < GameSetting.localPriceArray.Count; i++)
        {
            txtPrices[i].text = GameSetting.localPriceArray[i];
        }
    }
}
