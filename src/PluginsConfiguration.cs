/*
 * Holds the static, read-only settings that the plugin controllers and store code read without
 * creating an instance. These are SDK identifiers per platform, store product IDs and leaderboard
 * IDs. The shop enum maps to a product ID through one dictionary per platform, and the game modes
 * map to leaderboard IDs the same way. Other files read these fields directly; for example,
 * FlurryController passes flurryAndroidKey when it starts its session.
 */
using UnityEngine;
using System.Collections.Generic;

public class PluginsConfiguration {


	/********************** API KEYS&IDs  ***********************/

	public static readonly string googleIAPKey = "YOUR_GOOGLE_IAP_PUBLIC_KEY";
	
	/// <summary>
	/// Purchasable items. Each value is a key in both shopProductsIOS and shopProductsAndroid.
	/// </summary>
	public enum ShopItems
	{
		modeBaby,	
		modeFun,	
		modeKids,	
		removeAds,
		protection,
		unlockLevel,
		modeAll
	}
	
	/// <summary>
	/// iOS store product IDs. All seven ShopItems values have an entry, so indexing with any of
	/// them finds an ID.
	/// </summary>
	public static readonly Dictionary<ShopItems, string> shopProductsIOS = new Dictionary<ShopItems, string>()
	{
		{ShopItems.modeBaby,	"com.zaltario.parkingconstruction.mode_baby"},
		{ShopItems.modeFun,		"com.zaltario.aircraftparking.mode_fun"},
		{ShopItems.modeKids,	"com.zaltario.aircraftparking.mode_kids"},
		{ShopItems.modeAll,		"com.zaltario.aircraftparking.mode_all"},
		{ShopItems.removeAds,	"com.zaltario.aircraftparking.removeads"},
		{ShopItems.protection,	"com.zaltario.aircraftparking.protection"},
		{ShopItems.unlockLevel,	"com.zaltario.aircraftparking.unlock_level"}
	};
	
	/// <summary>
	/// Android store product IDs, again with one entry for each of the seven ShopItems values. They
	/// are short names, unlike the dotted iOS IDs.
	/// </summary>
	public static readonly Dictionary<ShopItems, string> shopProductsAndroid = new Dictionary<ShopItems, string>()
	{
		{ShopItems.modeBaby,	"mode_baby"},
		{ShopItems.modeFun,		"mode_fun"},
		{ShopItems.modeKids,	"mode_kids"},
		{ShopItems.modeAll,		"mode_all"},
		{ShopItems.removeAds,	"removeads"},
		{ShopItems.protection,	"protection"},
		{ShopItems.unlockLevel, "unlock_level"}
	};
	
	//===============================================================
	// FLURRY
	//===============================================================
	public static readonly string flurryIOSKey = "YOUR_FLURRY_IOS_KEY";

	/// <summary>
	/// Passed to FlurryAndroid.onStartSession in FlurryController.Awake.
	/// </summary>
	public static readonly string flurryAndroidKey = "YOUR_FLURRY_ANDROID_KEY";
	
	//===============================================================
	//	VUNGLE
	//===============================================================
	public static readonly string vungleIOSId = "YOUR_VUNGLE_IOS_ID";
	
	public static readonly string vungleAndroidId = "YOUR_VUNGLE_ANDROID_ID";
	
	//	=========================
	//	NEXTPEER
	//	=========================
	public static readonly string nextpeerIOSKey = "YOUR_NEXTPEER_IOS_KEY";
	public static readonly string nextpeerAndroidKey = "YOUR_NEXTPEER_ANDROID_KEY";
	
	//===============================================================
	//	AdMob
	//===============================================================
	public static readonly string adMobPublisherId = "YOUR_ADMOB_PUBLISHER_ID";
	
	//	Banner
	public static readonly string adMobAndroidUnitId = "YOUR_ADMOB_ANDROID_BANNER_UNIT_ID";
	public static readonly string adMobIOSUnitId = "YOUR_ADMOB_IOS_BANNER_UNIT_ID";
	
	//	Interstitial
	public static readonly string adMobAndroidInterstitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	public static readonly string adMobIOSInterstitialId = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
	
	//===============================================================
	//	InMobi
	//===============================================================
	public static readonly string InMobiAppIDiOS = "YOUR_INMOBI_IOS_APP_ID";
	
	public static readonly string InMobiAppIDAndroid = "";
	
	//	=========================
	//	MobileCore
	//	=========================
	public static readonly string MobileCoreDevHash = "YOUR_MOBILECORE_DEV_HASH";

	
	
	//===============================================================
	//	Supersonic
	//===============================================================
	public static readonly string SupersoniciOSAppID = "YOUR_SUPERSONIC_IOS_APP_ID";
	
	public static readonly string SupersonicAndroidAppID = "";
	
	
	//===============================================================
	//	AdColony
	//===============================================================
	public static readonly string adColonyAppVersion = "1.0";
	
	/// <summary>
	/// An AdColony app ID and zone ID are kept together for each platform.
	/// </summary>
	public static readonly string adColonyAndroidAppId = "YOUR_ADCOLONY_ANDROID_APP_ID";
	public static readonly string adColonyAndroidZoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
	
	public static readonly string adColonyIOSAppId = "YOUR_ADCOLONY_IOS_APP_ID";
	public static readonly string adColonyIOSZoneId = "YOUR_ADCOLONY_IOS_ZONE_ID";
	
	//	=========================
	//	Everyplay
	//	=========================
  	public static readonly string everyplayRedirectURI = "https://m.everyplay.com/auth";
	/// <summary>
	/// Kept together with everyplayRedirectURI and everyplaySecret just above and below.
	/// </summary>
	public static readonly string everyplayClientId = "YOUR_EVERYPLAY_CLIENT_ID";
  	public static readonly string everyplaySecret = "YOUR_EVERYPLAY_SECRET";
	
	//===============================================================
	// TAPJOY
	//===============================================================
	public static readonly string tapJoyIOSId = "YOUR_TAPJOY_IOS_ID";
	/// <summary>
	/// TapJoy settings come as an ID and secret pair, one pair per platform.
	/// </summary>
	public static readonly string tapJoyIOSSecret = "YOUR_TAPJOY_IOS_SECRET";

	public static readonly string tapJoyAndroidId = "YOUR_TAPJOY_ANDROID_ID";
	public static readonly string tapJoyAndroidSecret = "YOUR_TAPJOY_ANDROID_SECRET";

	
	//===============================================================
	//	ChartBoost
	//===============================================================
	public static readonly string chartboostIOSId = "YOUR_CHARTBOOST_IOS_ID";
	/// <summary>
	/// Chartboost settings pair each ID with a signature, one pair per platform.
	/// </summary>
	public static readonly string chartboostIOSSignature = "YOUR_CHARTBOOST_IOS_SIGNATURE";
	
	public static readonly string chartboostAndroidId = "YOUR_CHARTBOOST_ANDROID_ID";
	public static readonly string chartboostAndroidSignature = "YOUR_CHARTBOOST_ANDROID_SIGNATURE";

	//===============================================================
	//	HeyZap
	//===============================================================
	public static readonly string HeyZapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

	//===============================================================
	//	Unity Ads
	//===============================================================
	public static readonly string UnityAdsGameIDAndroid = "YOUR_UNITYADS_ANDROID_GAME_ID";

	public static readonly string UnityAdsGameIDiOS = "YOUR_UNITYADS_IOS_GAME_ID";

	//===============================================================
	//	Playhaven
	//===============================================================
	public static readonly string PlayhavenandroidAppToken = "YOUR_PLAYHAVEN_ANDROID_TOKEN";
	/// <summary>
	/// Playhaven settings pair a token with a secret for each platform.
	/// </summary>
	public static readonly string PlayhavenandroidAppSecret = "YOUR_PLAYHAVEN_ANDROID_SECRET";

	public static readonly string PlayhaveniosAppToken = "YOUR_PLAYHAVEN_IOS_TOKEN";
	public static readonly string PlayhaveniosAppSecret = "YOUR_PLAYHAVEN_IOS_SECRET";

	//===============================================================
	//	Leaderboards
	//===============================================================
	
	public static readonly Dictionary<GameManager.GameModes, string>  googlePlayLeaderboards = new Dictionary<GameManager.GameModes, string>
	{
		{GameManager.GameModes.normal,	"normal"},
		{GameManager.GameModes.fun,	 	"fun"},
		{GameManager.GameModes.kids,  	"kids"},
		{GameManager.GameModes.baby,  	"baby"}
	};
	
	/// <summary>
	/// Game Center leaderboard IDs use the same four modes as googlePlayLeaderboards. Indexing
	/// either dictionary with a GameModes value not listed throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<GameManager.GameModes, string>  gameCenterLeaderboards = new Dictionary<GameManager.GameModes, string>
	{
		{GameManager.GameModes.normal,	"normal"},
		{GameManager.GameModes.fun,	 	"fun"},
		{GameManager.GameModes.kids,  	"kids"},
		{GameManager.GameModes.baby,  	"baby"}
	};
}
