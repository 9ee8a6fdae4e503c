/*
 * Opens a Flurry session in Awake with the configured Android key.
 */
using UnityEngine;

public class FlurryController : MonoBehaviour {

	void Awake() {
		FlurryAndroid.onStartSession(PluginsConfiguration.flurryAndroidKey, false, true);
	}
}
