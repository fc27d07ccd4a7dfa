/*
 * Wraps the Appodeal SDK for banner, interstitial and rewarded video ads and receives all of their
 * listener callbacks on this one component. Awake initializes the SDK and registers the callbacks,
 * so the component must be in the scene before other code shows ads. A PlayerPrefs flag under "RA"
 * suppresses banners and interstitials but not rewarded videos. Callers pass follow-up actions
 * that are stored in fields and run later from the close or finish callbacks.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using System;
using UnityEngine;

public class AdManager : MonoBehaviour, IBannerAdListener, IInterstitialAdListener, IRewardedVideoAdListener
{
    static AdManager instance;
    public static AdManager Instance
    {
        get
        {
            // Unity's overloaded bool check treats a destroyed component as missing, so the scene
            // is searched again; the result is null if no AdManager exists.
            if (!instance)
            {
                instance = FindObjectOfType<AdManager>();
            }
            return instance;
        }
    }

    [SerializeField]
    bool testing;

    [SerializeField]
    Appodeal.LogLevel logging;

    [SerializeField]
    string appKey;


    bool adShown = false;

    bool bannerShown = false;
    public bool RemoveAds
    {
        get
        {
            // GetInt returns 0 for a missing key, so ads stay enabled until RemoveAds is set to
            // true.
            return PlayerPrefs.GetInt("RA") == 1;
         }
        set
        {
            PlayerPrefs.SetInt("RA", value == true ? 1 : 0);
        }
    }

    public bool RewardedAvailable => Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);

    /// <summary>
    /// Unlike RewardedAvailable, this also reports false once ads are removed.
    /// </summary>
    public bool InterstitialAvailable => Appodeal.isLoaded(Appodeal.INTERSTITIAL) && !RemoveAds;

    private void Awake()
    {
        Appodeal.disableNetwork("yandex");
        Appodeal.disableLocationPermissionCheck();
        // The ad types are OR-ed into one flag set, so all three formats start with a single
        // initialize call.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);

        Appodeal.setTesting(testing); //should only be used during the development phase not on live builds
        Appodeal.setLogLevel(logging);

        // Registering this component routes the SDK's events to the on... methods below.
        Appodeal.setBannerCallbacks(this);
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.setRewardedVideoCallbacks(this);
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            // Call onResume method for Appodeal was notified that application is in foreground
            Appodeal.onResume();
        }
    }

    public void ShowBanner()
    {
        if (RemoveAds)
            return;
        if (Appodeal.canShow(Appodeal.BANNER))
        {
            Appodeal.show(Appodeal.BANNER_TOP);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Banner:Shown");
        }
    }

    public void DestroyBanner()
    {
        Appodeal.hideBannerView();
    }

    public void ShowInterstitial()
    {
        // Clears any pending follow-up so that closing this ad does not run an action left by an
        // earlier call.
        OnInterstitialCompleted = null;
        if (RemoveAds)
            return;

        if (Appodeal.canShow(Appodeal.INTERSTITIAL))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Interstitial:Shown");
        }
        else
        {
            // Nothing is shown now; the cache request only makes a later call likely to succeed.
            Appodeal.cache(Appodeal.INTERSTITIAL);
        }
    }

    /// <summary>
    /// Holds only the latest follow-up, so a second call before the ad closes replaces the first.
    /// The parameterless ShowInterstitial clears it, so it does not run again after that ad.
    /// </summary>
    System.Action OnInterstitialCompleted;
    public void ShowInterstitial(System.Action OnAdCompleted)
    {
        OnInterstitialCompleted = OnAdCompleted;

        if (RemoveAds)
        {
            // With ads removed, the follow-up runs at once and synchronously, so the caller's flow
            // still continues.
            OnInterstitialCompleted?.Invoke();
            return;
        }

        if (Appodeal.canShow(Appodeal.INTERSTITIAL))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Interstitial:Shown");
        }
        else
        {
            // When no ad is ready, the follow-up runs immediately instead of waiting for
            // onInterstitialClosed.
            OnInterstitialCompleted?.Invoke();
        }
    }

    public void ShowRewardedVideoAd(System.Action OnAdCompleted = null)
    {
        // If no video is ready, nothing happens and the action is neither stored nor run; callers
        // can check RewardedAvailable first.
        if (Appodeal.canShow(Appodeal.REWARDED_VIDEO))
        {
            RewardedVideoCompleted = OnAdCompleted;
            Appodeal.show(Appodeal.REWARDED_VIDEO);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ads:Rewarded:Shown");
        }
    }
    public void onBannerLoaded(bool isPrecache)
    {
        // The banner appears as soon as any load arrives, including a precache load.
        if (RemoveAds == false)
            ShowBanner();

        print("Ads: Banner Loaded");

    }



    public void onBannerFailedToLoad()
    {
        print("Ads: Banner Failed to Load");
    }

    public void onBannerShown()
    {
        print("Ads: Banner Shown");
    }

    public void onBannerClicked()
    {
        print("Ads: Banner Clicked");
    }

    public void onInterstitialLoaded(bool isPrecache)
    {
        print("Ads: Initerstitial Loaded");
    }

    public void onInterstitialFailedToLoad()
    {
        print("Ads: Initerstitial Failed To Load");
    }

    public void onInterstitialShown()
    {
        print("Ads: Initerstitial Shown");
    }

    public void onInterstitialClosed()
    {
        OnInterstitialCompleted?.Invoke();
        print("Ads: Initerstitial Closed");
    }

    public void onInterstitialClicked()
    {
        print("Ads: Initerstitial Clicked");
    }

    public void onRewardedVideoLoaded()
    {
        print("Ads: Rewarded Video Loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Ads: Rewarded Video Failed to Load");
    }

    public void onRewardedVideoShown()
    {
        print("Ads: Rewarded Video Shown");
    }

    System.Action RewardedVideoCompleted;
    /// <summary>
    /// The reward action runs here on the finish event, not on close; amount and name are not used.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        print("Ads: Rewarded Video Completed " + (RewardedVideoCompleted == null));
        if (RewardedVideoCompleted != null)
            RewardedVideoCompleted();

    }

    public void onRewardedVideoClosed(bool finished)
    {
        print("Ads: Rewarded Video Closed Is event null? " + (RewardedVideoCompleted == null));
    }
}
