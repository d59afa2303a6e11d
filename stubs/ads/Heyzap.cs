// A stand-in for the Heyzap SDK: no ad server can be reached here, so no interstitial is ever
// available.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
        }
    }

    public static class HZInterstitialAd
    {
        public static void Fetch()
        {
        }

        public static bool IsAvailable()
        {
            return false;
        }

        public static void Show()
        {
            System.Console.WriteLine("Heyzap interstitial");
        }
    }
}
