using DG.Tweening;
using UnityEngine;

/// <summary>
/// The spin wheel: Spin charges a paid spin its gems (too few: the shop), draws a slice by the slices'
/// percents (read from the database by LoadData) and turns the wheel until that slice rests under the
/// pointer at the top; hasStopped tells SpinResult that the wheel rests on its slice. The slices are the
/// wheel's children, named after their items and turned to their places.
/// </summary>
public class SpinWheel : MonoBehaviour
{
    public static bool isFreeSpin;
    public static int percent_kCoins, percent_kGems, percent_kTryAgain, percent_kTeflon, percent_kEco, percent_kInstant, percent_kHeart, percent_kFreeSpin, percent_kGet1Gem;
    /// <summary>The paid spins since the wheel was shown: the next one costs LoadData.OnGetPriceSpin(spinTime + 1).</summary>
    public static int spinTime;
    public bool hasStopped;
    public bool isSpinning;

    public void Spin()
    {
        if (isSpinning)
        {
            return;
        }
        if (!isFreeSpin)
        {
            int price = LoadData.instance.OnGetPriceSpin(spinTime + 1);
            if (GameConstan.GetGem() < price)
            {
                GameSetting.gemPopupShow();
                return;
            }
            GameConstan.AddGem(-price, true);
            TopBarMap.instance.updateCoinGem();
            spinTime++;
        }
        isSpinning = true;
        hasStopped = false;
        Transform slice = transform.Find(DrawSlice());
        float angle = transform.localEulerAngles.z;
        DOTween.To(() => angle, x => { angle = x; transform.localEulerAngles = new Vector3(0f, 0f, x); }, -1800f - slice.localEulerAngles.z, 3f).OnComplete(StopWheel);
    }

    /// <summary>The slice's item, each drawn with the chance its percent gives.</summary>
    private string DrawSlice()
    {
        string[] items = new string[9];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = LoadData.instance.onGetColumn(i + 1);
            LoadData.instance.OnGetRewardItem(items[i]);
        }
        int[] percents = { percent_kCoins, percent_kGems, percent_kTryAgain, percent_kTeflon, percent_kEco, percent_kInstant, percent_kHeart, percent_kFreeSpin, percent_kGet1Gem };
        int total = 0;
        foreach (int percent in percents)
        {
            total += percent;
        }
        int roll = Random.Range(0, total);
        for (int i = 0; i < items.Length; i++)
        {
            if (roll < percents[i])
            {
                return items[i];
            }
            roll -= percents[i];
        }
        return items[0];
    }

    private void StopWheel()
    {
        isSpinning = false;
        hasStopped = true;
    }
}
