using UnityEngine;

/// <summary>
/// Starts Chartboost and shows its rewarded video. Its interstitials are shown by AdsController
/// itself; a failed one hands over to the next network of AdsController.currentInterstitial.
/// </summary>
public class ChartboostController : MonoBehaviour {

	public static ChartboostController instance;

	void Awake() {
		instance = this;

		Chartboost.init(PluginsConfiguration.chartboostAndroidId, PluginsConfiguration.chartboostAndroidSignature);

		Chartboost.didFailToLoadInterstitial = delegate(string location) {
			AdsController.instance.ShowNextAd("chartboost");
		};
	}

	// Returns false when no video is ready, so AdsController tries the next network.
	public bool ShowVideo() {
		if(Chartboost.hasRewardedVideo("Default")) {
			Chartboost.showRewardedVideo("Default");
			return true;
		}

		return false;
	}
}
