/*
 * Runs the game from its first scene with an ad config, then checks AdsController's placements by
 * reading the SDK calls printed to Game.Log. The facts cover which networks a placement ranks and
 * falls back to, and how interstitials and rewarded videos move down the ranking as each network's
 * noAd switch is set. They also cover how banners are created and destroyed, and which keys each
 * SDK starts with. Each fact begins with Game.Start, which takes the config text or null. With
 * null the log shows a 500 response, and the asserts that follow expect the admob fallback.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class AdsTests {

	/// <summary>
	/// The asserts expect admob, at priority 0, to be absent from main_menu: GetAd returns
	/// chartboost (priority 1) rather than admob, and getNextAd walks from there to heyzap, then
	/// playhaven, then an empty name.
	/// </summary>
	const string Ranked = @"{""main_menu"": {""interstitials"": {""heyzap"": {""showtimes"": 1, ""priority"": 2},
		""chartboost"": {""showtimes"": 1, ""priority"": 1}, ""admob"": {""showtimes"": 1, ""priority"": 0},
		""playhaven"": {""showtimes"": 1, ""priority"": 3}, ""frequency"": 1, ""use_showtimes"": false}},
		""pause_menu"": {""interstitials"": {""admob"": {""showtimes"": 1, ""priority"": 1}, ""frequency"": 2, ""use_showtimes"": false}},
		""become_active"": {""banners"": {""frequency"": 1, ""use_showtimes"": false}},
		""video"": {""chartboost"": {""showtimes"": 1, ""priority"": 1}, ""heyzap"": {""showtimes"": 1, ""priority"": 2},
		""tapjoy"": {""showtimes"": 1, ""priority"": 3}, ""unityads"": {""showtimes"": 1, ""priority"": 4},
		""vungle"": {""showtimes"": 1, ""priority"": 5}, ""adcolony"": {""showtimes"": 1, ""priority"": 6}, ""use_showtimes"": false}}";

	[Fact]
	public void AdConfigRanksServedNetworksOrFallsBack() {
		Game.Start(Ranked);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("Downloading json Done", Game.Log);
		Assert.Equal("chartboost", AdsController.main_menu.GetAd());
		Assert.Equal("heyzap", AdsController.main_menu.getNextAd("chartboost"));
		Assert.Equal("playhaven", AdsController.main_menu.getNextAd("heyzap"));
		Assert.Equal("", AdsController.main_menu.getNextAd("playhaven"));
		// A placement, its "interstitials" or its "banners" missing: admob. A network missing is left out.
		Assert.Equal("admob", AdsController.game_over.GetAd());
		Assert.Equal("admob", AdsController.main_menu_banner.GetAd());
		Assert.Equal("admob", AdsController.become_active.GetAd());

		Game.Start(null);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("500 Internal Server Error", Game.Log);
		Assert.Equal("admob", AdsController.game_over.GetAd());
		Assert.True(AdsController.instance.ShowVideo());
		Assert.Contains("Chartboost: showRewardedVideo", Game.Log);

		// A server that never answers: the backup ads after 10 s, and level 1 loads once.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		IWebProxy proxy = HttpClient.DefaultProxy;
		// The proxy is a listener that is started but never accepts or answers, so the config
		// request hangs until the backup ads take over; HttpClient.DefaultProxy is process-wide,
		// hence the restore right after.
		HttpClient.DefaultProxy = new WebProxy("http://" + silent.LocalEndpoint);
		Game.Start(Ranked);
		HttpClient.DefaultProxy = proxy;
		silent.Stop();
		Assert.Equal(1, Game.Count("Application: LoadLevel 1"));
		Assert.Equal("admob", AdsController.main_menu.GetAd());
	}

	[Fact]
	public void InterstitialShowsTopRankedAndFallsThroughTheOrder() {
		Game.Start(Ranked);
		AdsController.instance.ShowAd(AdsController.main_menu);
		Assert.Equal(1, Game.Count("Chartboost: showInterstitial"));
		Assert.Equal(0, Game.Count("HeyZap: interstitial show"));

		// Bought ad removal shows nothing and leaves the frequency count alone.
		GameManager.instance.removeAds = true;
		// With frequency 2, the call made while removeAds is set must not count. The next call is
		// then count 1 (1 % 2 = 1, nothing shown) and the one after is count 2 (2 % 2 = 0, AdMob
		// requested); had the first call counted, the call right after it would already request.
		AdsController.instance.ShowAd(AdsController.pause_menu);
		GameManager.instance.removeAds = false;
		AdsController.instance.ShowAd(AdsController.pause_menu);
		Assert.Equal(0, Game.Count("AdMob: requestInterstital"));
		AdsController.instance.ShowAd(AdsController.pause_menu);
		Assert.Equal(1, Game.Count("AdMob: requestInterstital"));
		Assert.Contains("AdMob: displayInterstital", Game.Log);

		Chartboost.noAd = HeyzapAds.noAd = PlayHaven.noAd = true;
		// Chartboost fails first and hands on to heyzap, heyzap to playhaven, and playhaven,
		// ranked last, gets an empty next name, which is why the log ends with nothing after the
		// colon.
		AdsController.instance.ShowAd(AdsController.main_menu);
		Assert.Equal(2, Game.Count("HeyZap: interstitial show") + Game.Count("PlayHaven: showContent"));
		Assert.EndsWith("AdManager: playhaven Not available. Getting next ad: " + Environment.NewLine, Game.Log);
	}

	[Fact]
	public void RewardedVideoTriesEachNetworkInRankOrder() {
		Game.Start(Ranked);
		string[] shown = { "Chartboost: showRewardedVideo", "HeyZap: video show", "TapJoy: showVideo",
			"UnityAds: show", "Vungle: playAd", "AdColony: ShowVideoAd YOUR_ADCOLONY_ANDROID_ZONE_ID" };
		Action[] noAd = { () => Chartboost.noAd = true, () => HeyzapAds.noAd = true, () => TapJoy.noAd = true,
			() => UnityAds.noAd = true, () => Vungle.noAd = true, () => AdColony.noAd = true };
		// Each round expects the next network in rank order to show once, then switches it off, so
		// the following ShowVideo must fall through to the one after it.
		for(int i = 0; i < shown.Length; i++) {
			Assert.True(AdsController.instance.ShowVideo());
			Assert.Equal(1, Game.Count(shown[i]));
			noAd[i]();
		}
		Assert.False(AdsController.instance.ShowVideo());
		// HeyZap fetches its next video after a show.
		Assert.Equal(2, Game.Count("HeyZap: video fetch"));
	}

	[Fact]
	public void BannerIsCreatedOnceAndDestroyedOnHideAndLevelLoad() {
		Game.Start(Ranked);
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		Assert.Equal(1, Game.Count("AdMob: createBanner"));
		AdMobController.instance.HideBanner();
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		Assert.Equal(2, Game.Count("AdMob: createBanner"));
		Application.LoadLevel(1);
		Assert.Equal(3, Game.Count("AdMob: destroyBanner"));
		// Once ad removal is set, ShowBanner must not create a banner, so the count stays at 2.
		GameManager.instance.removeAds = true;
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		Assert.Equal(2, Game.Count("AdMob: createBanner"));
	}

	[Fact]
	public void NetworksAndAnalyticsStartWithTheirAndroidKeys() {
		Game.Start(Ranked);
		foreach(string start in new[] { "Flurry: onStartSession YOUR_FLURRY_ANDROID_KEY", "HeyZap: start YOUR_HEYZAP_PUBLISHER_ID",
			"AdColony: Configure 1.0 YOUR_ADCOLONY_ANDROID_APP_ID YOUR_ADCOLONY_ANDROID_ZONE_ID",
			"Chartboost: init YOUR_CHARTBOOST_ANDROID_ID YOUR_CHARTBOOST_ANDROID_SIGNATURE",
			"PlayHaven: init YOUR_PLAYHAVEN_ANDROID_TOKEN YOUR_PLAYHAVEN_ANDROID_SECRET",
			"TapJoy: connect YOUR_TAPJOY_ANDROID_ID YOUR_TAPJOY_ANDROID_SECRET",
			"UnityAds: initialize YOUR_UNITYADS_ANDROID_GAME_ID", "Vungle: init YOUR_VUNGLE_ANDROID_ID" }) {
			Assert.Equal(1, Game.Count(start));
		}
	}
}
