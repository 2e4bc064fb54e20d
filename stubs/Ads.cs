// Stand-in for the Chartboost and AdMob ad services: an interstitial is "shown" by printing a line.
// No ad network is reached, and nothing here sets the RemoveAds purchase.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Static = new CBLocation("Static");
        public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");

        readonly string location;
        CBLocation(string location) { this.location = location; }
        public override string ToString() { return location; }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        /// <summary>True only after a cache for that location, until it is shown.</summary>
        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Engine.Out.WriteLine("[ad] Chartboost interstitial at " + location);
        }
    }
}

/// <summary>The object "AdMob" carries this to show AdMob's interstitial.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { Engine.Out.WriteLine("[ad] AdMob interstitial"); }
}
