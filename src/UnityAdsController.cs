using UnityEngine;

public class UnityAdsController : MonoBehaviour {

	public static UnityAdsController instance;

	void Awake() {
		instance = this;

		UnityAds.initialize(PluginsConfiguration.UnityAdsGameIDAndroid);
	}

	// Returns false when no video is ready, so AdsController tries the next network.
	public bool ShowVideoAd() {
		if(UnityAds.isReady()) {
			UnityAds.show();
			return true;
		}

		return false;
	}
}
