using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An upgrade tile of the burger kitchen, as UpgradeManage sees it: the recommend index of its next
/// rank, whether it is unlocked, its top-level and recommend markers and its price labels.
/// DragProductUpgrade5 and DragProductUpgrade6 are the seafood and pizza tiles.
/// </summary>
public class DragProductUpgrade : MonoBehaviour
{
    public int indexRecoment;
    public bool unlock;
    public GameObject iconBest, recoment;
    public Text txtPrice, txtPriceCoin;
    public Image coinIcon;

    /// <summary>Recommended style, as the other kitchens' tiles have it.</summary>
    public void SetStatusRecoment()
    {
        txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        coinIcon.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }
}
