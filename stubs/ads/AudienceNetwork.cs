// A stand-in for the Audience Network SDK: no ad server can be reached here, so nothing loads, and
// a Show prints one line naming the ad (and a banner's position).
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    public enum AdPosition { TOP, BOTTOM }

    public class AdView
    {
        readonly string placementId;

        public AdView(string placementId, AdSize size)
        {
            this.placementId = placementId;
        }

        public void Register(GameObject gameObject)
        {
        }

        public void LoadAd()
        {
        }

        public void Show(AdPosition position)
        {
            Console.WriteLine("banner " + placementId + " at " + position);
        }

        public void Dispose()
        {
        }
    }

    public class InterstitialAd
    {
        readonly string placementId;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void Register(GameObject gameObject)
        {
        }

        public void LoadAd()
        {
        }

        public void Show()
        {
            Console.WriteLine("interstitial " + placementId);
        }
    }
}
