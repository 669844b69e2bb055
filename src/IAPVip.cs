using System;
using UnityEngine;

/// <summary>
/// The VIP subscriptions' state as the store check finds it (trial, active, daily rewards due), and the
/// VIP popup that grants the daily gems of VIP 1 and VIP 2.
/// </summary>
public class IAPVip : MonoBehaviour
{
    public static IAPVip intance;
    public static bool isBuyVip;
    public static bool hasVip1, hasVip2, hasVip3, isFreeTrialVip1, isFreeTrialVip2, isFreeTrialVip3;
    public static bool hasRewardVip1, hasRewardVip2, hasRewardVip3;
    public static bool isBuyedByDeviceOtherVip1, isBuyedByDeviceOtherVip2, isBuyedByDeviceOtherVip3;
    public static int numberRewardVip1, numberRewardVip2, numberRewardVip3, totalReward1, totalReward2, totalReward3;
    public static int totalSecond1, totalSecond2, totalSecond3;
    public static DateTime dateTimeNowUtc = DateTime.UtcNow;
    public GameObject popupErorrIAP, loadingObject;

    private void Awake()
    {
        intance = this;
    }

    /// <summary>VIP 1 bought: its gems of the day (rewardIAPVip1[0]).</summary>
    public void RewardVip1()
    {
        RewardVip(GameSetting.rewardIAPVip1);
    }

    public void RewardVip2()
    {
        RewardVip(GameSetting.rewardIAPVip2);
    }

    void RewardVip(int[] reward)
    {
        isBuyVip = true;
        loadingObject.SetActive(false);
        GameConstan.AddGem(reward[0], true);
    }
}
