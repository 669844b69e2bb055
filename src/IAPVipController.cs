using UnityEngine;

/// <summary>VIP 3: its purchase grants the gems of its first day (rewardIAPVip3[0]).</summary>
public class IAPVipController : MonoBehaviour
{
    public static IAPVipController intance;

    private void Awake()
    {
        intance = this;
    }

    public void RewardVip()
    {
        IAPVip.isBuyVip = true;
        GameConstan.AddGem(GameSetting.rewardIAPVip3[0], true);
    }
}
