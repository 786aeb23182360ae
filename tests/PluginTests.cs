/*
 * Drives the plugin's static calls and checks each one against the up.* records the calls fill,
 * the text Play.Output captures, or the callbacks a Recorder receives. Callbacks arrive as
 * UnitySendMessage calls to the single AndroidEventHandler object that Core.Initialize sets up, so
 * tests that read recorder.calls start through Initialize. The up.* fields and flags are static
 * and shared by every test. Tests therefore either clear a list first, compare against a count
 * read beforehand, or set flags back when done.
 */
using System;
using System.Collections.Generic;
using AndroidPlugin;
using com.unity3d.player;
using UnityEngine;
using Xunit;

/// <summary>
/// The plugin's public calls through the JNI stand-in.
/// </summary>
public class PluginTests
{
	/// <summary>
	/// Turns each callback into one string in calls, holding the fields the tests look at, so a
	/// test can check the whole sequence and its order in one assertion.
	/// </summary>
	class Recorder : AndroidPlugin.EventHandler
	{
		public List<string> calls = new List<string>();
		public override void onProductDetails(Inapp.ProductDetails details) { calls.Add("details " + details.productId + " " + details.price); }
		public override void onPurchase(Inapp.PurchaseDetails details) { calls.Add("bought " + details.productId); }
		public override void onPurchaseFailed(string productId) { calls.Add("failed " + productId); }
		public override void onSignIn() { calls.Add("signed in"); }
		public override void onCloudData(string data) { calls.Add("cloud " + data); }
	}

	/// <summary>
	/// Resets the host before registering a fresh Recorder, so calls holds only what arrives from
	/// here on; every test that reads callbacks begins here.
	/// </summary>
	static Recorder Initialize()
	{
		Host.Reset();
		Recorder recorder = new Recorder();
		Core.Initialize(recorder);
		return recorder;
	}

	[Fact]
	public void InitializeReadsDebugKeepsOneReceiverAndDeliversCallbacks()
	{
		// debug is set before Initialize and cleared right after it; Core.DEBUG still being true
		// then shows the flag was read during Initialize, and clearing it keeps the flag out of
		// later tests.
		up.Core.debug = true;
		Recorder recorder = Initialize();
		// A second Initialize with the same recorder must not add another AndroidEventHandler
		// object; Assert.Single below counts the live objects by that name.
		Core.Initialize(recorder);
		up.Core.debug = false;
		Assert.True(Core.DEBUG);
		Assert.Single(Host.Live().FindAll(delegate(GameObject go) { return go.name == "AndroidEventHandler"; }));
		// A message to that object's onPurchase with verified set reaches the recorder as exactly
		// one onPurchase call.
		UnityPlayer.UnitySendMessage("AndroidEventHandler", "onPurchase", "{\"productId\":\"gold\",\"verified\":true}");
		Assert.Equal(new string[] { "bought gold" }, recorder.calls);
	}

	[Fact]
	public void DeviceChecksAreCachedAfterOneCallButFacebookIsAskedEachTime()
	{
		// The first reads fix each device check, and flipping every flag afterwards leaves them
		// unchanged. The last check follows its flag both ways. If an earlier test already cached
		// the checks, first holds those values and the comparison still holds.
		bool[] first = { Core.IsLexibox(), Core.IsFunTab2(), Core.IsGoogleTV(), Core.IsAmazon() };
		up.Core.lexibox = up.Core.funTab2 = up.Core.googleTV = up.Core.amazon = up.Core.facebookApp = true;
		Assert.Equal(first, new bool[] { Core.IsLexibox(), Core.IsFunTab2(), Core.IsGoogleTV(), Core.IsAmazon() });
		Assert.True(Core.HasFacebookApp());
		// Flags go back to false so later tests see the defaults.
		up.Core.lexibox = up.Core.funTab2 = up.Core.googleTV = up.Core.amazon = up.Core.facebookApp = false;
		Assert.False(Core.HasFacebookApp());
	}

	[Fact]
	public void DeviceInfoComesFromTheDevice()
	{
		// With density 2, dpi(10) gives 10 × 2 = 20.
		up.Core.density = 2;
		Assert.Equal(20f, Core.dpi(10));
		Assert.Equal(2f, Core.ScreenDensity);
		// Density is changed to 1.5 before the second group, and getScreenDensity reports 1.5
		// there, so it reads the current value rather than the 2 seen above.
		up.Core.density = 1.5f;
		Assert.Equal(new object[] { 23, "US", "en", "en_US", "com.example.tilegame", "1.0", 1, "0123456789abcdef", "1.0", 20150601, "GL_OES_texture_npot", false, false, false, false },
			new object[] { Core.AndroidSDKVersion, Core.getCountry(), Core.getLanguage(), Core.getLocale(), Core.PackageName, Core.AppVersionName,
				Core.AppVersionCode, Core.deviceUniqueIdentifier, Core.LibVersion, Core.getLibBuildDate(), Core.getGLExtensions(),
				Core.getVerbose(), Core.getDebug(), Core.getThrowError(), Core.UseNearby });
		Assert.Equal(new object[] { Core.PackageName, 23, "1.0", 1, "0123456789abcdef", "1.0", 1.5f },
			new object[] { Core.getPackageName(), Core.getAndroidSDKVersion(), Core.getAppVersionName(), Core.getAppVersionCode(), Core.getUniqueID(), Core.getLibVersion(), Core.getScreenDensity() });
		// A descriptor that fits no method fails as JNI does.
		Assert.ThrowsAny<Exception>(delegate { AndroidJNI.GetStaticMethodID(AndroidJNI.FindClass("up/Core"), "getDPI", "(I)F"); });
	}

	[Fact]
	public void IntentsReachTheDeviceWithTheirArguments()
	{
		// Output runs the delegate and returns what it printed. Each call must appear as "JNI
		// Core." plus its name and quoted arguments, with a byte array shown by its length, as
		// byte[3].
		string printed = Play.Output(delegate {
			Core.showBrowser("http://a");
			Core.email("me@b", "subject", "body");
			Core.share("msg", "subject", "title", "http://c");
			Core.sharePicture("msg", "subject", "title", new byte[3]);
			Core.ShowToast("toast");
			Core.showGooglePlayGamePage();
			Core.SetFullScreenAsync();
		});
		foreach (string call in new string[] { "showBrowser(\"http://a\")", "email(\"me@b\", \"subject\", \"body\")", "share(\"msg\", \"subject\", \"title\", \"http://c\")",
			"sharePicture(\"msg\", \"subject\", \"title\", byte[3])", "showToast(\"toast\")", "showGooglePlayGamePage()", "setFullScreenAsync()" })
			Assert.Contains("JNI Core." + call, printed);
	}

	[Fact]
	public void KrypRoundTrips()
	{
		// kryp must change the text, and dkryp must undo it exactly.
		Assert.NotEqual("secret", Core.kryp("secret"));
		Assert.Equal("secret", Core.dkryp(Core.kryp("secret")));
	}

	[Fact]
	public void AlertsAreAddedLoadedAndCleared()
	{
		// currentTimeMillis is Unix time in milliseconds and must fall within a second of the
		// system clock.
		long now = Alerts.currentTimeMillis();
		Assert.InRange(now - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -1000, 1000);
		// An alert is stored as one string, time|title|content|page, appended to up.Core.alerts;
		// now + 60000 is one minute ahead.
		Alerts.add(now + 60000, "title", "content", "page");
		Assert.Equal((now + 60000) + "|title|content|page", up.Core.alerts[up.Core.alerts.Count - 1]);
		// load sets alertsLoaded, and clear empties the stored list.
		Alerts.load();
		Assert.True(up.Core.alertsLoaded);
		Alerts.clear();
		Assert.Empty(up.Core.alerts);
	}

	[Fact]
	public void AnalyticsRecordsPagesDispatchesStatsAndDimensions()
	{
		// dispatches is read first because the counter is static and other tests may have raised
		// it. Of the calls below, only trackAndDispatch adds one to it, while both tracks append
		// their page.
		int dispatches = up.Analytics.dispatches;
		Assert.True(Analytics.track("page1"));
		Assert.True(Analytics.trackAndDispatch("page2"));
		// Stats and dimensions are kept by the index passed, here 1 and 2.
		Analytics.trackStat(1, "stat");
		Analytics.trackDim(2, "dim");
		Assert.Equal(new string[] { "page1", "page2" }, up.Analytics.pages.GetRange(up.Analytics.pages.Count - 2, 2));
		Assert.Equal(dispatches + 1, up.Analytics.dispatches);
		Assert.Equal("stat", up.Analytics.stats[1]);
		Assert.Equal("dim", up.Analytics.dims[2]);
	}

	[Fact]
	public void BannersAreAddedShownMovedAndSized()
	{
		// The view list is cleared so the new ads sit at indices 0 and 1, the numbers the later
		// Adskit calls take.
		up.Adskit.views.Clear();
		Adskit.addAdView("a", Adskit.AdProvider.MOPUB, Adskit.AdType.LEADERBOARD, Adskit.AdPos.TOP | Adskit.AdPos.LEFT);
		Adskit.addAdView("b", Adskit.AdProvider.DEBUG, Adskit.AdType.BANNER, 10, 20);
		up.Adskit.Ad a = up.Adskit.views[0], b = up.Adskit.views[1];
		// TOP and LEFT combine as flags into align 3. The position overload stores x and y
		// instead.
		Assert.Equal(new object[] { "a", 3, 3, 3, "b", 1, 1, 10, 20 }, new object[] { a.id, a.provider, a.type, a.align, b.id, b.provider, b.type, b.x, b.y });
		Assert.Equal(new int[] { 1092, 135, 480, 75 }, new int[] { Adskit.getAdWidth(0), Adskit.getAdHeight(0), Adskit.getAdWidth(1), Adskit.getAdHeight(1) });
		Adskit.hideAds(1);
		Assert.False(b.visible);
		Adskit.showAds(1);
		// After hide then show, the banner is visible again. Moving to CENTER stores align 64,
		// each requery adds one, and keywords are joined with commas.
		Adskit.moveAds(1, Adskit.AdPos.CENTER);
		Adskit.requeryAds(1);
		Adskit.setKeywords(1, new string[] { "a", "b" });
		Assert.Equal(new object[] { true, 64, 1, "a,b" }, new object[] { b.visible, b.align, b.requeries, b.keywords });
		Adskit.UseHeader = true;
		Adskit.UseExpand = true;
		Adskit.ExpandColor = 0xFF000000;
		Assert.Equal(new object[] { true, true, 0xFF000000 }, new object[] { Adskit.UseHeader, Adskit.UseExpand, Adskit.ExpandColor });
	}

	[Fact]
	public void InterstitialShowsOnlyOnceLoaded()
	{
		// A show before any preload records nothing. After preload, one show is recorded and
		// loaded goes back to false.
		up.Adskit.interstitials.Clear();
		Adskit.addInterstitialAd("i");
		Adskit.setInterstitialKeywords(0, new string[] { "x", "y" });
		Adskit.showInterstitialAd(0);
		Adskit.preloadInterstitialAd(0);
		Adskit.showInterstitialAd(0);
		up.Adskit.Ad ad = up.Adskit.interstitials[0];
		Assert.Equal(new object[] { "x,y", 1, false }, new object[] { ad.keywords, ad.shown, ad.loaded });
	}

	[Fact]
	public void VideoIsLoadedUntilShown()
	{
		up.Adskit.videos.Clear();
		Adskit.setupVideo("app", "zone");
		Adskit.addVideo(Adskit.AdVideoProvider.UNITYADS, "v");
		Assert.False(Adskit.isVideoLoaded(0));
		// A video counts as loaded only between preloadVideo and showVideo.
		Adskit.preloadVideo(0);
		Assert.True(Adskit.isVideoLoaded(0));
		Adskit.showVideo(0);
		Assert.False(Adskit.isVideoLoaded(0));
		Assert.Equal(new object[] { "app", "zone", 3, 1 }, new object[] { up.Adskit.videoAppId, up.Adskit.videoZoneId, up.Adskit.videos[0].provider, up.Adskit.videos[0].shown });
	}

	[Fact]
	public void InappSendsDetailsAndAnswersEveryPurchaseUnpaid()
	{
		Recorder recorder = Initialize();
		up.Inapp.products.Clear();
		// Initialize leaves the store in the Ready state.
		Assert.Equal(Inapp.State.Ready, Inapp.CurrentState);
		Inapp.addProduct("gold");
		Inapp.loadProductDetails();
		// Details for gold arrive with their price, but the purchase comes back only as
		// onPurchaseFailed. Loading purchase details and consuming a token add no callbacks.
		Inapp.purchaseItem("gold", "payload");
		Inapp.loadPurchaseDetails();
		Inapp.consumePurchase("token");
		Assert.Equal(new string[] { "details gold 0.99 EUR", "failed gold" }, recorder.calls);
	}

	[Fact]
	public void MmusiaScreensReachTheDevice()
	{
		string printed = Play.Output(delegate {
			Mmusia.showMoreGames();
			Mmusia.showOtherGames();
			Mmusia.showNews();
			Mmusia.startAsk4Rate();
			Mmusia.showAsk4Rate();
		});
		foreach (string screen in new string[] { "showMoreGames", "showOtherGames", "showNews", "startAsk4Rate", "showAsk4Rate" })
			Assert.Contains("JNI Mmusia." + screen + "()", printed);
	}

	[Fact]
	public void GameServicesSignInKeepAchievementsScoresAndSlots()
	{
		Recorder recorder = Initialize();
		// signIn both sets the signed-in state and raises onSignIn on the recorder.
		GameServices.signIn();
		Assert.True(GameServices.isSignedIn());
		GameServices.Achievements.unlock("a1");
		GameServices.Achievements.increment("a2", 3);
		// The score is above the int range, so the stored value must stay a long.
		GameServices.Leaderboards.submitScore("board", 5000000000L);
		byte[] data = { 1, 2 };
		// data is altered after updateImmediate. The fixed cloud string asserted below is what
		// load then delivers through onCloudData, regardless of that later write.
		GameServices.AppState.updateImmediate(1, data);
		data[0] = 9;
		GameServices.AppState.load(1);
		string printed = Play.Output(delegate {
			GameServices.Achievements.show();
			GameServices.Leaderboards.showAll();
		});
		GameServices.signOut();
		Assert.False(GameServices.isSignedIn());
		Assert.Contains("a1", up.GameServices.unlocked);
		Assert.Equal(new object[] { 3, 5000000000L }, new object[] { up.GameServices.steps["a2"], up.GameServices.scores["board"] });
		Assert.Equal(new string[] { "signed in", "cloud AQI=" }, recorder.calls);
		Assert.Contains("showAchievements()", printed);
		Assert.Contains("showLeaderboards()", printed);
	}
}
