// Stand-in for the Chartboost ad SDK (ChartboostSDK): no network. While fill is on, caching makes an ad
// ready; showing a ready one uses it up and counts it.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        /// <summary>Whether the ad network has ads to give; a test may clear it.</summary>
        public static bool fill = true;
        public static int interstitialsShown;
        public static int moreAppsShown;
        static bool interstitialReady;
        static bool rewardedVideoReady;

        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location)
        {
            // The ad is ready here at once, while the real SDK downloads it and only later reports
            // it as cached.
            interstitialReady |= fill;
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitialReady;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (interstitialReady)
            {
                interstitialReady = false;
                interstitialsShown++;
            }
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (fill)
            {
                rewardedVideoReady = true;
                if (didCacheRewardedVideo != null)
                {
                    didCacheRewardedVideo(location);
                }
            }
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (rewardedVideoReady)
            {
                rewardedVideoReady = false;
                if (didCompleteRewardedVideo != null)
                {
                    didCompleteRewardedVideo(location, 0);
                }
            }
        }

        /// <summary>
        /// This body is empty, so nothing is fetched, whereas the real SDK caches the More Apps
        /// page for a later show.
        /// </summary>
        public static void cacheMoreApps(CBLocation location)
        {
        }

        public static void showMoreApps(CBLocation location)
        {
            moreAppsShown++;
        }
    }
}
