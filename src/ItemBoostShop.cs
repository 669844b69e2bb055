using UnityEngine;

/// <summary>A boost of the boost shop: its kind and its sale badge.</summary>
public class ItemBoostShop : MonoBehaviour
{
    public KindBoost kind_Boost;
    public GameObject sale;

    /// <summary>Puts the item's kind among the boosts the shop may put on sale.</summary>
    public void OnInitData()
    {
        if (!BoostShopControler.listKindBoost.Contains(kind_Boost))
        {
            BoostShopControler.listKindBoost.Add(kind_Boost);
        }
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
