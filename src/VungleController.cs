using UnityEngine;

public class VungleController : MonoBehaviour {

	public static VungleController instance;

	void Awake() {
		instance = this;

		Vungle.init(PluginsConfiguration.vungleAndroidId);
	}

	// Returns false when no video is ready, so AdsController tries the next network.
	public bool ShowVideoAd() {
		if(Vungle.isAdAvailable()) {
			Vungle.playAd();
			return true;
		}

		return false;
	}
}
