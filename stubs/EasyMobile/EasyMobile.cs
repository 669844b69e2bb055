// Stand-in for the EasyMobile SDK (ads and native services): no ad is ever ready.
namespace EasyMobile
{
    public static class Advertising
    {
        public static int LoadRequests;
        public static bool IsInterstitialAdReady() => false;
        public static void LoadInterstitialAd() => LoadRequests++;
        public static void ShowInterstitialAd() { }
        /// <summary>Raised when a rewarded video was watched to the end (never here: none is ever ready).</summary>
        public static event System.Action RewardedAdCompleted;
        public static bool IsRewardedAdReady() => false;
        public static void LoadRewardedAd() => LoadRequests++;
        public static void ShowRewardedAd()
        {
            if (IsRewardedAdReady() && RewardedAdCompleted != null)
            {
                RewardedAdCompleted();
            }
        }
    }
}
