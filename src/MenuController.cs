using UnityEngine;

/// <summary>The counters of rate prompts, ads, starter packs and coming-soon clicks, from the remote config.</summary>
public class MenuController : MonoBehaviour
{
    public static int RateCounter1, RateCounter2, AdsCounter, SPCounter, ComingSoon_Click;
}
