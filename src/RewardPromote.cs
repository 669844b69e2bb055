using UnityEngine;

/// <summary>
/// The promo popup: claiming opens the gift box with the promo's reward and saves the promo's id under
/// PRC_UQID, so the same promo is not granted again.
/// </summary>
public class RewardPromote : MonoBehaviour
{
    public string keySave;
    public ModelReward modelReward;

    public void ClickClaim()
    {
        DataSyncUtils.SetString("PRC_UQID", keySave);
        UIManager.Instance.CreateGiftBoxAutoDestroy(transform.parent, modelReward, 8, () =>
        {
            LoadData.instance.CheckTutorial();
        });
        Destroy(gameObject);
    }
}
