// Stand-in for the Google Mobile Ads interstitial (plain, no network): loading succeeds at once, Show prints and counts.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        // Shows since start (tests may read and reset it).
        public static int Shown;

        public string AdUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // An ad is shown once; it must be loaded again for the next show.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown++;
            Console.WriteLine("ad shown: " + AdUnitId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
