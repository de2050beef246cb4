/*
 * Shows Appodeal interstitial and rewarded-video ads and turns the SDK's listener events into the
 * Action callbacks that callers pass in. InitAppodeal registers this object as the listener for
 * both ad types and then initializes them, so the show methods are meant to follow it. Each show
 * call stores its callbacks in fields that the matching close event later invokes. The banner and
 * MREC handlers only print messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ModuleAnalytic;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AppodealController : BaseAdController, IRewardedVideoAdListener, IInterstitialAdListener
{
    /// <summary>
    /// Set by ShowFullAds and invoked by onInterstitialClosed; a later ShowFullAds overwrites it,
    /// so only the most recent caller is notified.
    /// </summary>
    private System.Action closeCallback;

    private System.Action rewardCallback;
    private System.Action skipCallback;

    public AppodealController()
    {
    }

    public void InitAppodeal(bool isAcceptConsent)
    {
        var key = string.Empty;
        // Registering this object as the listener is what routes the rewarded and interstitial
        // events below to the stored callbacks.
        Appodeal.setRewardedVideoCallbacks(this);
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.initialize(key, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO, isAcceptConsent);
    }

    public override void ShowFullAds(Action closeCallback)
    { 
        base.ShowFullAds(closeCallback);
        this.closeCallback = closeCallback;
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

    public void ShowRewardAds(Action closeRewardCallback = null, Action skipRewardCallback = null)
    {
        // Both callbacks replace any stored by a previous call, and either may be null, in which
        // case that outcome produces no call.
        rewardCallback = closeRewardCallback;
        skipCallback = skipRewardCallback;
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void ShowBannerBot()
    {
      
    }

    public void HideBannerBot()
    {
    }

    public void ShowBannerTop()
    {
    }

    public void HideBannerTop()
    {
    }

    public override bool IsFullAdsLoaded()
    {
        return false;
    }

    public bool IsRewardAdsLoaded()
    {
        return false;
    }

    public bool ShowMREC(int yAxis, int xAxis)
    {
        return false;
    }

    public void HideMREC()
    {
    }

    public bool IsLoadMREC()
    {
        return false;
    }

    public void onRewardedVideoLoaded(bool precache)
    {
    }

    public void onRewardedVideoLoaded()
    {
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Rewarded video load failed!");
    }

    public void onRewardedVideoShown()
    {
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
    }

    public void onRewardedVideoFinished(double amount, string name)
    {
    }

    public void onRewardedVideoClosed(bool finished)
    {
        StartCoroutine(_onRewardedVideoClosed(finished));
    }

    /// <summary>
    /// Runs at the end of the frame through a coroutine; finished true calls rewardCallback, false
    /// calls skipCallback, and a null callback for that outcome means nothing happens.
    /// </summary>
    private IEnumerator _onRewardedVideoClosed(bool finished)
    {
        yield return new WaitForEndOfFrame();

        if (finished)
        {
            if(rewardCallback != null)
                rewardCallback();
        }
        else
        {
            if(skipCallback != null)
                skipCallback();
        }
    }

    public void onRewardedVideoExpired()
    {
    }

    public void onInterstitialLoaded(bool isPrecache)
    {
    }

    public void onInterstitialFailedToLoad()
    {
        print("Full Ads load failed!");
    }

    public void onInterstitialShown()
    {
        print("onInterstitialShow");
    }

    public void onInterstitialClosed()
    {
        print("onInterstitialClosed");
        // Fires only the callback given to the latest ShowFullAds; the field is not cleared, so a
        // later close without a new show reuses it.
        if(closeCallback != null)
            closeCallback();
    }

    public void onInterstitialClicked()
    {
    }

    public void onInterstitialExpired()
    {
    }

    public void onBannerLoaded(bool isPrecache)
    {
    }

    public void onBannerFailedToLoad()
    {
        print("banner load failed!");
    }

    public void onBannerShown()
    {
    }

    public void onBannerClicked()
    {
    }

    public void onBannerExpired()
    {
    }

    public void onMrecLoaded(bool precache)
    {
        print("mrec loaded");
    }

    public void onMrecFailedToLoad()
    {
        print("mrec failed");
    }

    public void onMrecShown()
    {
        print("mrec opened");
    }

    public void onMrecClicked()
    {
        print("mrec clicked");
    }

    public void onMrecExpired()
    {
        print("mrec expired");
    }
}
