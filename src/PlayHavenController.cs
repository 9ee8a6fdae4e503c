using UnityEngine;

/// <summary>
/// Starts PlayHaven and shows its interstitial. A failed one hands over to the next network of
/// AdsController.currentInterstitial.
/// </summary>
public class PlayHavenController : MonoBehaviour {

	public static PlayHavenController instance;

	void Awake() {
		instance = this;

		PlayHaven.init(PluginsConfiguration.PlayhavenandroidAppToken, PluginsConfiguration.PlayhavenandroidAppSecret);

		PlayHaven.didFailToShowContent = delegate(string placement) {
			AdsController.instance.ShowNextAd("playhaven");
		};
	}

	public void ShowAd() {
		PlayHaven.showContent("default");
	}
}
