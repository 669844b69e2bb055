// Stand-in for the EasyMobile SDK (ads and native services): no ad is ever ready.
namespace EasyMobile
{
    public static class Advertising
    {
        public static int LoadRequests;
        public static bool IsInterstitialAdReady() => false;
        public static void LoadInterstitialAd() => LoadRequests++;
        public static void ShowInterstitialAd() { }
    }
}
