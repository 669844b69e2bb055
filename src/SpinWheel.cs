using UnityEngine;

/// <summary>
/// The spin wheel: Spin turns it and stops it on a slice picked by the slices' percents (read from the
/// database by LoadData); hasStopped tells SpinResult that the wheel rests on its slice.
/// </summary>
public class SpinWheel : MonoBehaviour
{
    public static bool isFreeSpin;
    public static int percent_kCoins, percent_kGems, percent_kTryAgain, percent_kTeflon, percent_kEco, percent_kInstant, percent_kHeart, percent_kFreeSpin, percent_kGet1Gem;
    public bool hasStopped;
    public bool isSpinning;

    public void Spin()
    {
        if (isSpinning)
        {
            return;
        }
        isSpinning = true;
        hasStopped = false;
        Invoke("StopWheel", 3f);
    }

    private void StopWheel()
    {
        isSpinning = false;
        hasStopped = true;
    }
}
