/*
 * Plays AdColony video ads through a static instance that Awake sets. Start sets an empty
 * availability handler, subscribes a video-finished handler and configures the plugin with one
 * Android zone, which ShowVideoAd also uses.
 */
using UnityEngine;

public class AdColonyController : MonoBehaviour
{
    public static AdColonyController instance;

    void Awake()
    {
        // Each new instance overwrites this reference, so the last one to wake is the one used.
        instance = this;
    }

	// Use this for initialization
	void Start()
    {
        AdColony.OnAdAvailabilityChange = (bool available, string zoneId) => {};

        AdColony.OnVideoFinished += OnAdColonyAdWatched;

        AdColony.Configure(PluginsConfiguration.adColonyAppVersion, PluginsConfiguration.adColonyAndroidAppId, new string[] { PluginsConfiguration.adColonyAndroidZoneId });
	}
	
	// Update is called once per frame
	void Update()
    {

    }

    private void OnAdColonyAdWatched(bool watched)
    {
    }

    public bool ShowVideoAd()
    {
        string autoDismissalZoneId  = PluginsConfiguration.adColonyAndroidZoneId;

        if (AdColony.IsVideoAvailable(autoDismissalZoneId))
        {
            AdColony.ShowVideoAd(autoDismissalZoneId);
            // True means playback was requested; false means no video was ready in that zone and
            // nothing was shown.
            return true;
        }

        return false;
    }
}
