using UnityEngine;

/// <summary>A boost of the boost shop: its kind and its sale badge.</summary>
public class ItemBoostShop : MonoBehaviour
{
    public KindBoost kind_Boost;
    public GameObject sale;

    public void OnInitData()
    {
    }

    public void OnShowSales()
    {
        sale.SetActive(true);
    }

    public void OnHideSales()
    {
        sale.SetActive(false);
    }
}
