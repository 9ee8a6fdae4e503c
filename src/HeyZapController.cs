using UnityEngine;

/// <summary>
/// Wraps the interstitial and video calls. Every request uses the "default" tag.
/// </summary>
public class HeyZapController : MonoBehaviour {
	
	public static HeyZapController instance;
	
	private bool fetched;

	void Awake() {
		// The last instance to wake wins. AdsController reaches it through this field.
		instance = this;
		
		HeyzapAds.start(PluginsConfiguration.HeyZapPublisherID, HeyzapAds.FLAG_NO_OPTIONS);
		
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
		{
			if ( adState.Equals("show") ) {
				//Called when an ad is shown. This notification means the ad WAS shown.
			}
			if ( adState.Equals("hide") ) {
				//Called when an ad was hidden by the user.
			}
			if ( adState.Equals("click") ) {
				//Called when an ad was clicked by the user.
			}
			// A failed interstitial hands over to the next network of
			// AdsController.currentInterstitial.
			if ( adState.Equals("failed") ) {
				AdsController.instance.ShowNextAd("heyzap");
			}
			if ( adState.Equals("available") ) {
				//Called when an ad is now available to be shown after previously not being
				//available.
				fetched = true;
			}
			if ( adState.Equals("fetched_failed") ) {
				//Called when an ad fetch has failed.
				fetched = false;
			}
			if ( adState.Equals("audio_starting") ) {
				//Called just before playing audio, for instance video ad audio is going to be playing.
			}
			if ( adState.Equals("audio_finished") ) {
				//Called just after audio has completed for the ad.
			}
		};
		
		HZInterstitialAd.setDisplayListener( listener );
		
		HZVideoAd.AdDisplayListener listenerVideo = delegate(string adState, string adTag)
		{ 
			if ( adState.Equals("show") ) {
				//Called when an ad is shown. This notification means the ad WAS shown.
			}
			if ( adState.Equals("hide") ) {
				//Called when an ad was hidden by the user.
			}
			if ( adState.Equals("click") ) {
				//Called when an ad was clicked by the user.
			}
			// Video failures are not forwarded. ShowVideo checks availability first, and
			// AdsController falls back when it returns false.
			if ( adState.Equals("failed") ) {
				//Called when an ad failed to show.
			}
			if ( adState.Equals("available") ) {
				//Called when an ad is now available to be shown after previously not being
				//available.
				print("HeyZap: Video ad fetched");
			}
			if ( adState.Equals("fetched_failed") ) {
				//Called when an ad fetch has failed.
				print("HeyZap: Video ad fetching failed");
			}
			if ( adState.Equals("audio_starting") ) {
				//Called just before playing audio, for instance video ad audio is going to be playing.
			}
			if ( adState.Equals("audio_finished") ) {
				//Called just after audio has completed for the ad.
			}
		};
		
		HZVideoAd.setDisplayListener( listenerVideo );
	}
	
	/// <summary>
	/// Fetches the first video so that ShowVideo can find one ready.
	/// </summary>
	void Start() {
		// Fetch the video ad
		HZVideoAd.fetch("default");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowAd() {
		
		HZInterstitialAd.show( "default" );
		
	}
	
	public bool ShowVideo() {
		
		// Returns false when nothing is fetched, so AdsController tries the next network. It
		// fetches again right after showing so the next call has a video.
		if (HZVideoAd.isAvailable("default")) {
			// show the ad
			HZVideoAd.show("default");
			// fetch the next video ad after one has been shown
			HZVideoAd.fetch("default");
			return true;
		}
		
		return false;
	}
}
