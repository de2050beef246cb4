// Stand-in for the Appodeal ad service (AppodealAds.Unity.Api, AppodealAds.Unity.Common): no ad is
// fetched or shown. Once initialized, a rewarded video plays at once and reports to its listener
// that it was watched to the end; an interstitial reports that it was closed. A test may make the
// next video report a skip.
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoClosed(bool finished);
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialClosed();
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int REWARDED_VIDEO = 128;

        private static int initializedTypes;
        private static IRewardedVideoAdListener rewardedVideoListener;
        private static IInterstitialAdListener interstitialListener;
        private static bool skipNextVideo;

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            initializedTypes |= adTypes;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            interstitialListener = listener;
        }

        /// <summary>For tests: the next rewarded video is closed before its end.</summary>
        public static void SkipNextVideo()
        {
            skipNextVideo = true;
        }

        public static bool show(int adTypes)
        {
            if ((initializedTypes & adTypes) != adTypes) return false;
            if (adTypes == REWARDED_VIDEO && rewardedVideoListener != null)
            {
                bool finished = !skipNextVideo;
                skipNextVideo = false;
                Debug.Log("[ad] rewarded video " + (finished ? "watched" : "skipped"));
                rewardedVideoListener.onRewardedVideoClosed(finished);
                return true;
            }
            if (adTypes == INTERSTITIAL && interstitialListener != null)
            {
                Debug.Log("[ad] interstitial");
                interstitialListener.onInterstitialClosed();
                return true;
            }
            return false;
        }
    }
}
