// Stand-ins for the ad and analytics SDKs (AdMob, AdColony, HeyZap, Chartboost, PlayHaven, TapJoy,
// Unity Ads, Vungle, Flurry), written from the game's calls. No ad is served: each prints the calls it
// gets. Each network's noAd switch, set by a test or a run, stands for "no ad now": its availability
// check answers false and a show or request reports failure to the listener that the game set.
using System;
using UnityEngine;

namespace Prime31 {

	public enum AdMobBanner { SmartBanner }

	public enum AdMobLocation { BottomCenter }

	public static class AdMob {
		public static bool noAd;
		public static Action receivedAdEvent, interstitialReceivedAdEvent;
		public static Action<string> failedToReceiveAdEvent, interstitialFailedToReceiveAdEvent;

		/// <summary>
		/// Both listeners fire inside this call, before it returns; the AdMob SDK loads the ad over
		/// the network and raises them later.
		/// </summary>
		public static void requestInterstital(string androidUnitId, string iosUnitId) {
			Debug.Log("AdMob: requestInterstital " + androidUnitId);
			if (noAd) interstitialFailedToReceiveAdEvent?.Invoke("no ad");
			else interstitialReceivedAdEvent?.Invoke();
		}

		public static void displayInterstital() => Debug.Log("AdMob: displayInterstital");

		public static void createBanner(string iosUnitId, string androidUnitId, AdMobBanner type, AdMobLocation location) {
			Debug.Log("AdMob: createBanner " + androidUnitId + " " + type + " " + location);
			if (noAd) failedToReceiveAdEvent?.Invoke("no ad");
			else receivedAdEvent?.Invoke();
		}

		public static void destroyBanner() => Debug.Log("AdMob: destroyBanner");
	}
}

public enum ADCVideoZoneType { }

public static class AdColony {
	public static bool noAd;
	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool> OnVideoFinished;
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		Debug.Log("AdColony: Configure " + appVersion + " " + appId + " " + string.Join(",", zoneIds));
		zones = zoneIds;
	}

	public static bool IsVideoAvailable(string zoneId) => !noAd && Array.IndexOf(zones, zoneId) >= 0;

	/// <summary>
	/// The finished event fires at once, even with noAd set or for a zone that was not configured;
	/// AdColony raises it only after a video has played.
	/// </summary>
	public static void ShowVideoAd(string zoneId) {
		Debug.Log("AdColony: ShowVideoAd " + zoneId);
		OnVideoFinished?.Invoke(true);
	}
}

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static bool noAd;

	public static void start(string publisherId, int flags) => Debug.Log("HeyZap: start " + publisherId);
}

public static class HZInterstitialAd {
	public delegate void AdDisplayListener(string adState, string adTag);
	static AdDisplayListener listener;

	public static void setDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

	public static void show(string tag) {
		Debug.Log("HeyZap: interstitial show " + tag);
		listener?.Invoke(HeyzapAds.noAd ? "failed" : "show", tag);
	}
}

public static class HZVideoAd {
	public delegate void AdDisplayListener(string adState, string adTag);
	static AdDisplayListener listener;
	static bool fetched;

	public static void setDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

	public static void fetch(string tag) {
		Debug.Log("HeyZap: video fetch " + tag);
		fetched = !HeyzapAds.noAd;
		listener?.Invoke(fetched ? "available" : "fetched_failed", tag);
	}

	public static bool isAvailable(string tag) => fetched && !HeyzapAds.noAd;

	public static void show(string tag) {
		Debug.Log("HeyZap: video show " + tag);
		fetched = false;
		listener?.Invoke("show", tag);
	}
}

public static class Chartboost {
	public static bool noAd;
	public static Action<string> didFailToLoadInterstitial;

	public static void init(string appId, string appSignature) => Debug.Log("Chartboost: init " + appId + " " + appSignature);

	public static void showInterstitial(string location) {
		Debug.Log("Chartboost: showInterstitial " + location);
		if (noAd) didFailToLoadInterstitial?.Invoke(location);
	}

	public static bool hasRewardedVideo(string location) => !noAd;

	public static void showRewardedVideo(string location) => Debug.Log("Chartboost: showRewardedVideo " + location);
}

public static class PlayHaven {
	public static bool noAd;
	public static Action<string> didFailToShowContent;

	public static void init(string appToken, string appSecret) => Debug.Log("PlayHaven: init " + appToken + " " + appSecret);

	public static void showContent(string placement) {
		Debug.Log("PlayHaven: showContent " + placement);
		if (noAd) didFailToShowContent?.Invoke(placement);
	}
}

public static class TapJoy {
	public static bool noAd;

	public static void connect(string appId, string secretKey) => Debug.Log("TapJoy: connect " + appId + " " + secretKey);

	public static bool isVideoReady() => !noAd;

	public static void showVideo() => Debug.Log("TapJoy: showVideo");
}

public static class UnityAds {
	public static bool noAd;

	public static void initialize(string gameId) => Debug.Log("UnityAds: initialize " + gameId);

	public static bool isReady() => !noAd;

	public static void show() => Debug.Log("UnityAds: show");
}

public static class Vungle {
	public static bool noAd;

	public static void init(string appId) => Debug.Log("Vungle: init " + appId);

	public static bool isAdAvailable() => !noAd;

	public static void playAd() => Debug.Log("Vungle: playAd");
}

public static class FlurryAndroid {
	public static void onStartSession(string apiKey, bool firstOption, bool secondOption) =>
		Debug.Log("Flurry: onStartSession " + apiKey);
}
