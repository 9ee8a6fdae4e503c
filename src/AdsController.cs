/*
 * Chooses an ad network for each interstitial, banner and video slot from a downloaded JSON
 * config, then loads the first game scene. Awake keeps one persistent controller, builds the
 * placements and starts DownloadJson. A good response goes through decodeJson, which fills each
 * placement with network entries, frequency and use_showtimes. A timeout or error goes through
 * SetBackupAds instead. Both paths start loadGame. At runtime, ShowAd, ShowBanner and ShowVideo
 * get a network name from a placement and call that network's controller. After a failure,
 * ShowNextAd or ShowNextVideoAd asks the same placement for the next name.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class AdsController : MonoBehaviour {
	
	
	/// <summary>
	/// Static, so game code can pass these placements to ShowAd without the instance.
	/// currentInterstitial holds the last placement shown, so a later failure callback continues on
	/// that same placement.
	/// </summary>
	public static AdPlacement main_menu, pause_menu, become_active, game_over, currentInterstitial; //interstitials
	private AdPlacement videoPlacement, currentVideo; //videos
	/// <summary>
	/// These use the same names as the interstitial placements. decodeBanner therefore reads the
	/// same top-level JSON key but takes its "banners" object.
	/// </summary>
	public static AdPlacement main_menu_banner, pause_menu_banner, become_active_banner, game_over_banner, currentBanner; //banners
	private static readonly string url = "http://api.adconfig.example/ads/com_zaltario_aircraftparking/android.json"; //url
	
	
	
	/// <summary>
	/// Set only by the first Awake; any later copy destroys itself.
	/// </summary>
	public static AdsController instance; //controller instance for singleton
	
	/// <summary>
	/// Becomes true once every placement holds either decoded or fallback settings; loadGame waits
	/// on it.
	/// </summary>
	private bool downloaded;
	private string jsonString;
	
	void Awake() {
		if(instance == null) {
			//controller instance for singleton
			DontDestroyOnLoad(gameObject);
			instance = this;
			
			//interstitial placements
			main_menu = new AdPlacement();
			main_menu.name = "main_menu";
			pause_menu = new AdPlacement();
			pause_menu.name = "pause_menu";
			game_over = new AdPlacement();
			game_over.name = "game_over";
			become_active = new AdPlacement();
			become_active.name = "become_active";
			
			//video placement
			videoPlacement = new AdPlacement();
			videoPlacement.name = "video";
			
			//banner placements
			main_menu_banner = new AdPlacement();
			main_menu_banner.name = "main_menu";
			pause_menu_banner = new AdPlacement();
			pause_menu_banner.name = "pause_menu";
			become_active_banner = new AdPlacement();
			become_active_banner.name = "become_active";
			game_over_banner = new AdPlacement();
			game_over_banner.name = "game_over";
			
			//code to download json
			StartCoroutine("DownloadJson");
		}
		else {
			// Destroys the whole duplicate GameObject, so only the first controller and the
			// placements it built stay in use.
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Nothing is shown when ads were removed or the placement's frequency check declines.
	/// currentInterstitial is stored before dispatch so that ShowNextAd can fall through on this
	/// placement.
	/// </summary>
	public void ShowAd(AdPlacement placement)
	{
		if(GameManager.instance.removeAds) { return; }
		
		if(!placement.IsFrequencyToShow()) { return; }
		
		currentInterstitial = placement;
		 
		string ad = currentInterstitial.GetAd();
		
		ShowAd(ad);
	}

	/// <summary>
	/// A name other than the four handled here shows nothing.
	/// </summary>
	private void ShowAd(string ad) {
		if(ad==string.Empty) { return; }
		
		print("DebugAds ShowAd: "+ad);

		if(ad == "chartboost") {
			Chartboost.showInterstitial("None");
		}
		else if(ad == "admob") {
			AdMobController.instance.ShowAd();
		}
		else if(ad == "heyzap") {
			HeyZapController.instance.ShowAd();
		}
		else if(ad == "playhaven") {
			PlayHavenController.instance.ShowAd();
		}
	}
	
	/// <summary>
	/// Called after a network fails, for example by the HeyZap listener on "failed" with "heyzap".
	/// It asks currentInterstitial which network comes after the failed one.
	/// </summary>
	public void ShowNextAd(string ad) {
		string nextAd = currentInterstitial.getNextAd(ad);
		print("DebugAds error showing "+ ad + ". ShowNextAd: " + nextAd);
		
		print("AdManager: " + ad + " Not available. Getting next ad: " + nextAd);
		
		ShowAd(nextAd);
	}
	
	
	/// <summary>
	/// Returns true if any network reached along the fallback chain showed a video.
	/// </summary>
	public bool ShowVideo() {
		currentVideo = videoPlacement;
		
		string ad = currentVideo.GetAd();
		
		return ShowVideo(ad);
	}  
	
	/// <summary>
	/// Each branch calls its network and, on false, recurses through ShowNextVideoAd with the next
	/// name. A name matching none of the six branches returns false and ends the chain.
	/// </summary>
	private bool ShowVideo(string ad) {
		print("DebugAds ShowVideo: "+ad);

		if(ad=="chartboost") {
			if(ChartboostController.instance.ShowVideo()) { return true; }
			else { return ShowNextVideoAd("chartboost"); }
		}
		else if(ad=="heyzap") {
			if(HeyZapController.instance.ShowVideo()) { return true; }
			else { return ShowNextVideoAd("heyzap"); }
		}
		else if(ad=="tapjoy") {
			if(TapJoyController.instance.ShowVideoAd()) { return true; }
			else { return ShowNextVideoAd("tapjoy"); }
		}
		else if(ad=="unityads") {
			if(UnityAdsController.instance.ShowVideoAd()) { return true; }
			else { return ShowNextVideoAd("unityads"); }
		}
		else if(ad=="vungle") {
			if(VungleController.instance.ShowVideoAd()) { return true; }
			else { return ShowNextVideoAd("vungle"); }
		}
		else if(ad=="adcolony") {
			if(AdColonyController.instance.ShowVideoAd()) { return true; }
			else { return ShowNextVideoAd("adcolony"); }
		}
		return false;
	}
	
	public bool ShowNextVideoAd(string ad) {
		currentVideo = videoPlacement;
		string nextAd = currentVideo.getNextAd(ad);
		print("DebugAds error showing "+ ad + ". ShowNextVideo: " + nextAd);
		
		print("AdManager Video: " + ad + " Not available. Getting next ad: " + nextAd);
		
		return ShowVideo(nextAd);
	}
	
	
	public void ShowBanner(AdPlacement placement) {
		if(GameManager.instance.removeAds) { return; }
		
		if(!placement.IsFrequencyToShow()) { return; }
		
		currentBanner = placement;
		 
		string ad = currentBanner.GetAd();
		
		ShowBanner(ad);
	}
	
	/// <summary>
	/// Only "admob" banners are handled; any other name is ignored.
	/// </summary>
	private void ShowBanner(string ad) {
		if(ad=="admob") { AdMobController.instance.ShowBanner(); }
	}
	
	
	/******************************* JSON DECODING *******************************/
	
	IEnumerator DownloadJson()
	{
		WWW www = new WWW(url);
		
		float elapsedTime = 0.0f;
		
		// elapsedTime adds up frame time while waiting. At 30 fps the 10-second limit is reached
		// after about 300 frames, and then the fallback replaces the download.
		while (!www.isDone) 
		{
			elapsedTime += Time.deltaTime;
			
			if (elapsedTime >= 10.0f)
			{
				SetBackupAds();
				
				yield break;
			}
			else yield return null;
		}
		
		// Read before the error check, but used only on the success path.
		jsonString = www.text;
		
		if (!string.IsNullOrEmpty (www.error)) 
		{
			Debug.Log (www.error);
			
			SetBackupAds();
		}
		else
		{
			print ("Downloading json Done");
			print (jsonString);
			
			// decodeJson starts loadGame before downloaded is set here. loadGame's wait loop
			// covers that and loads on the next frame.
			decodeJson ();
			
			downloaded = true;
		}
	}
	
	/// <summary>
	/// Fills all nine placements from one parsed object. The four interstitial placements come
	/// first, then the video entries for six networks, then the four banner placements.
	/// </summary>
	void decodeJson() {
		JSONObject jsonObject = new JSONObject (jsonString, -2, false, false);
		
		decodeInterstitial(jsonObject, main_menu);
		decodeInterstitial(jsonObject, pause_menu);
		decodeInterstitial(jsonObject, become_active);
		decodeInterstitial(jsonObject, game_over);
		
		JSONObject videoObject = jsonObject.GetField ("video");
		
		decodeAd ("tapjoy", videoObject, videoPlacement);
		decodeAd ("adcolony", videoObject, videoPlacement);
		decodeAd ("vungle", videoObject, videoPlacement);
		decodeAd ("unityads", videoObject, videoPlacement);
		decodeAd ("chartboost", videoObject, videoPlacement);
		decodeAd ("heyzap", videoObject, videoPlacement);

		videoPlacement.use_showtimes = videoObject.GetField ("use_showtimes").b;
		videoPlacement.SortAds();
		
		
		decodeBanner(jsonObject, main_menu_banner);
		decodeBanner(jsonObject, pause_menu_banner);
		decodeBanner(jsonObject, become_active_banner);
		decodeBanner(jsonObject, game_over_banner);
		
		// Started here, once decoding has finished, so the scene never loads before placements
		// hold their settings.
		StartCoroutine ("loadGame");
	}
	
	/// <summary>
	/// If either the placement's key or its "interstitials" object is missing, the placement gets
	/// one "admob" entry with showtimes 2 and priority 0. Otherwise, up to four networks are read,
	/// then frequency and use_showtimes, and then the entries are sorted.
	/// </summary>
	private void decodeInterstitial(JSONObject j, AdPlacement placement) {
			
		if(!j.HasField(placement.name)) {
			placement.SetAd("admob", 2, 0);
			placement.SortAds();
			return;
		}
		
		if(!j.GetField(placement.name).HasField ("interstitials")) {
			placement.SetAd("admob", 2, 0);
			placement.SortAds();
			return;
		}
		
		JSONObject interstitial = j.GetField(placement.name).GetField ("interstitials");
		decodeAd ("chartboost", interstitial, placement);
		decodeAd ("admob", interstitial, placement);
		decodeAd ("heyzap", interstitial, placement);
		decodeAd ("playhaven", interstitial, placement);
			
		// The JSON number is truncated, so a value of 2.7 becomes a frequency of 2.
		placement.frequency = (int) interstitial.GetField ("frequency").n;
		placement.use_showtimes = interstitial.GetField ("use_showtimes").b;
		placement.SortAds();
	}
	
	/// <summary>
	/// Same fallback as decodeInterstitial, but only the "admob" entry is read from "banners".
	/// </summary>
	private void decodeBanner(JSONObject j, AdPlacement placement) {
		
		if(!j.HasField(placement.name)) {
			placement.SetAd("admob", 2, 0);
			placement.SortAds();
			return;
		}
		
		if(!j.GetField(placement.name).HasField ("banners")) {
			placement.SetAd("admob", 2, 0);
			placement.SortAds();
			return;
		}
		
		JSONObject banners = j.GetField(placement.name).GetField ("banners");
		decodeAd ("admob", banners, placement);
		
		placement.frequency = (int) banners.GetField ("frequency").n;
		placement.use_showtimes = banners.GetField ("use_showtimes").b;
		placement.SortAds();
	}
	
	/// <summary>
	/// Adds a network only if its field exists and is not null. For example,
	/// {"showtimes":3,"priority":2} calls SetAd(name, 3, 2).
	/// </summary>
	private void decodeAd(string adname, JSONObject json, AdPlacement place) {
		if (json.HasField (adname) && !json.GetField (adname).IsNull) {
			int showTimes = (int)json.GetField(adname).GetField("showtimes").n;
			int priority = (int)json.GetField(adname).GetField("priority").n;
			// A priority of 0 or less leaves the network out. Entries with priority 0 come only
			// from the fallbacks, which call SetAd directly.
			if(priority>0){ place.SetAd (adname, showTimes, priority); }
		}
	}
	
	/// <summary>
	/// Walks the parsed tree recursively and logs every object key and leaf value.
	/// </summary>
	private void accessData(JSONObject obj){
		switch(obj.type){
		case JSONObject.Type.OBJECT:
			for(int i = 0; i < obj.list.Count; i++){
				string key = obj.keys[i];
				JSONObject j = obj.list[i];
				Debug.Log(key);
				accessData(j);
			}
			break;
		case JSONObject.Type.ARRAY:
			foreach(JSONObject j in obj.list){
				accessData(j);
			}
			break;
		case JSONObject.Type.STRING:
			Debug.Log( obj.str );
			break;
		case JSONObject.Type.NUMBER:
			Debug.Log( obj.n );
			break;
		case JSONObject.Type.BOOL:
			Debug.Log( obj.b );
			break;
		case JSONObject.Type.NULL:
			Debug.Log("NULL");
			break;
		}
	}
	
	/// <summary>
	/// Yields one frame per check until downloaded is true.
	/// </summary>
	IEnumerator loadGame() {
		
		while(!downloaded) {
			yield return null;
		}
		
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Fallback used on timeout or download error: interstitials and banners go to "admob" and video
	/// to "chartboost", all at priority 0. It then marks the config as settled and starts loadGame.
	/// </summary>
	private void SetBackupAds() {
		main_menu.SetAd("admob", 2, 0);
		main_menu.SortAds();
		
		pause_menu.SetAd("admob", 2, 0);
		pause_menu.SortAds();
		
		become_active.SetAd("admob", 2, 0);
		become_active.SortAds();
		
		game_over.SetAd("admob", 2, 0);
		game_over.SortAds();
		
		videoPlacement.SetAd("chartboost", 2, 0);
		videoPlacement.SortAds();
		
		main_menu_banner.SetAd("admob", 2, 0);
		main_menu_banner.SortAds();
		
		pause_menu_banner.SetAd("admob", 2, 0);
		pause_menu_banner.SortAds();
		
		become_active_banner.SetAd("admob", 2, 0);
		become_active_banner.SortAds();
		
		game_over_banner.SetAd("admob", 2, 0);
		game_over_banner.SortAds();
		
		// Set before loadGame starts, so its first check passes and the scene loads without
		// waiting a frame.
		downloaded = true;
		
		StartCoroutine ("loadGame");
	}
}
