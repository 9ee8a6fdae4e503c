/*
 * Drives AdMob interstitials and a bottom smart banner through the Prime31 plugin as a singleton.
 * ShowAd only requests an interstitial, and the handler hooked in Awake displays it as soon as it
 * arrives. ShowAd, ShowBanner and HideBanner do nothing while GameManager's removeAds is set.
 */
using UnityEngine;

public class AdMobController : SingletonBehaviour<AdMobController>
{
    public bool testing;

    bool bannerShown;
    bool interstitialShown;

    void Awake()
    {
        Prime31.AdMob.receivedAdEvent += () => {};

        Prime31.AdMob.failedToReceiveAdEvent += (error) => {};

        // Because display happens on receipt, each request made by ShowAd shows its ad with no
        // separate show call.
        Prime31.AdMob.interstitialReceivedAdEvent += () =>
        {
            Prime31.AdMob.displayInterstital();
        };

        Prime31.AdMob.interstitialFailedToReceiveAdEvent += (error) => {};
    }

    public void ShowAd()
    {
        if (GameManager.instance.removeAds)
        {
            return;
        }

        Prime31.AdMob.requestInterstital(PluginsConfiguration.adMobAndroidInterstitialId, PluginsConfiguration.adMobIOSInterstitialId);
    }

    public void ShowBanner()
    {
        if (GameManager.instance.removeAds)
        {
            return;
        }

        // This flag prevents a second banner from being created until HideBanner clears it.
        if(!bannerShown)
        {
            bannerShown     = true;
            Prime31.AdMob.createBanner(PluginsConfiguration.adMobIOSUnitId, PluginsConfiguration.adMobAndroidUnitId, Prime31.AdMobBanner.SmartBanner, Prime31.AdMobLocation.BottomCenter);
        }
    }

    public void HideBanner()
    {
        if (GameManager.instance.removeAds)
        {
            return;
        }

        bannerShown = false;
        Prime31.AdMob.destroyBanner();
    }

    /// <summary>
    /// Runs on each scene load, so a banner does not stay up into the next level unless ShowBanner
    /// is called again.
    /// </summary>
    void OnLevelWasLoaded()
    {
        interstitialShown = false;
        HideBanner();
    }
}
