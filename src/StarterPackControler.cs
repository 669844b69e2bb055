using UnityEngine;

/// <summary>The starter-pack offer on the map: its price from the store, and its gift box once bought.</summary>
public class StarterPackControler : MonoBehaviour
{
    public static StarterPackControler intance;
    public UnityEngine.UI.Text txtPrice;

    private void OnEnable()
    {
        intance = this;
    }

    public void updateState()
    {
        txtPrice.text = GameSetting.priceStaterPack;
    }

    public void closeStarterPack()
    {
        gameObject.SetActive(false);
    }

    /// <summary>The pack is bought: the gift box grants its reward.</summary>
    public void OnShowEffect(ModelReward modelReward)
    {
        UIManager.Instance.CreateGiftBoxAutoDestroy(transform, modelReward, 8, () => gameObject.SetActive(false), null, true);
    }
}
