using UnityEngine;

public class TapJoyController : MonoBehaviour {

	public static TapJoyController instance;

	void Awake() {
		instance = this;

		TapJoy.connect(PluginsConfiguration.tapJoyAndroidId, PluginsConfiguration.tapJoyAndroidSecret);
	}

	// Returns false when no video is ready, so AdsController tries the next network.
	public bool ShowVideoAd() {
		if(TapJoy.isVideoReady()) {
			TapJoy.showVideo();
			return true;
		}

		return false;
	}
}
