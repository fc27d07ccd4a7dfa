// Stand-in for the Appodeal ads SDK, not the SDK: an ad network that fills at once, shows an ad
// by calling its listener, and loads the next one. noFill lets a test make it have none.
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded(bool isPrecache);
        void onBannerFailedToLoad();
        void onBannerShown();
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed(bool finished);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1, BANNER = 2, BANNER_TOP = 4, REWARDED_VIDEO = 8;

        public enum LogLevel { None, Debug, Verbose }

        /// <summary>While set, no ad loads.</summary>
        public static bool noFill;
        public static bool bannerVisible { get; private set; }

        static int loaded;
        static IBannerAdListener banner;
        static IInterstitialAdListener interstitial;
        static IRewardedVideoAdListener rewarded;

        internal static void Reset()
        {
            noFill = bannerVisible = false;
            loaded = 0;
            banner = null;
            interstitial = null;
            rewarded = null;
        }

        public static void initialize(string appKey, int adTypes)
        {
            Debug.Log("Appodeal: initialized");
            foreach (int type in new[] { INTERSTITIAL, BANNER, REWARDED_VIDEO })
                if ((adTypes & type) != 0) cache(type);
        }

        /// <summary>
        /// Empty here, unlike the SDK, where disableNetwork turns off the named ad network,
        /// setTesting switches on test ads and setLogLevel sets logging.
        /// </summary>
        public static void disableNetwork(string network) { }
        public static void disableLocationPermissionCheck() { }
        public static void setTesting(bool testing) { }
        public static void setLogLevel(LogLevel level) { }
        public static void onResume() { }

        /// <summary>A listener set while its ad type is loaded hears that it is.</summary>
        public static void setBannerCallbacks(IBannerAdListener listener)
        {
            banner = listener;
            if (isLoaded(BANNER)) listener.onBannerLoaded(false);
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            interstitial = listener;
            if (isLoaded(INTERSTITIAL)) listener.onInterstitialLoaded(false);
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewarded = listener;
            if (isLoaded(REWARDED_VIDEO)) listener.onRewardedVideoLoaded();
        }

        public static void cache(int adType)
        {
            if (!noFill) loaded |= adType;
            if (adType == BANNER) { if (noFill) banner?.onBannerFailedToLoad(); else banner?.onBannerLoaded(false); }
            else if (adType == INTERSTITIAL) { if (noFill) interstitial?.onInterstitialFailedToLoad(); else interstitial?.onInterstitialLoaded(false); }
            else if (noFill) rewarded?.onRewardedVideoFailedToLoad();
            else rewarded?.onRewardedVideoLoaded();
        }

        public static bool isLoaded(int adType) => (loaded & adType) != 0;
        public static bool canShow(int adType) => isLoaded(adType);

        /// <summary>BANNER_TOP shows the loaded banner; an interstitial or video plays through and the next one loads.</summary>
        public static bool show(int adType)
        {
            if (adType == BANNER_TOP)
            {
                if (!isLoaded(BANNER)) return false;
                bannerVisible = true;
                banner?.onBannerShown();
                return true;
            }
            if (!isLoaded(adType)) return false;
            loaded &= ~adType;
            // The SDK raises shown, finished and closed over time, as the ad plays and the user
            // closes it; this stub raises them all at once inside show and caches the next ad
            // immediately.
            if (adType == INTERSTITIAL)
            {
                interstitial?.onInterstitialShown();
                interstitial?.onInterstitialClosed();
            }
            else
            {
                rewarded?.onRewardedVideoShown();
                // A fixed amount of 1 named reward here; the SDK reports the reward set up for the
                // app.
                rewarded?.onRewardedVideoFinished(1, "reward");
                rewarded?.onRewardedVideoClosed(true);
            }
            cache(adType);
            return true;
        }

        public static void hideBannerView() => bannerVisible = false;
    }
}
