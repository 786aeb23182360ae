/*
 * Checks PluginScript, the bridge to the device, by calling its methods and asserting on the up
 * classes' static records, on the events it raises and on the lines it prints, which Play.Output
 * captures. Most tests start with Play.Start, which empties the up records, sets the default
 * screen and loads the home scene, and then use the PluginScript.Instance that this leaves. The
 * first test instead resets the host and builds its own Plugin scene. All tests share static
 * state, so they depend on the run order that Helpers.cs fixes by turning off parallel runs.
 */
using System;
using System.Collections.Generic;
using AndroidPlugin;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's bridge, PluginScript, as the example's loading scene sets it up.
/// </summary>
public class BridgeTests
{
	/// <summary>
	/// Saved is private, but the host's SendMessage also looks at non-public instance methods, and
	/// it passes the string value to a method with one string parameter. Each call adds an entry to
	/// saved, so the test can count deliveries.
	/// </summary>
	class Album : MonoBehaviour
	{
		public List<string> saved = new List<string>();

		void Saved(string path)
		{
			saved.Add(path);
		}
	}

	[Fact]
	public void AwakeKeepsOneInstanceAndRegistersListsBannerAndLowerCaseProducts()
	{
		Host.Reset();
		// The builder runs inside LoadScene while building is set, so PluginScript's Awake is held
		// until the builder returns and then sees these flags and lists already filled.
		Host.RegisterScene("Plugin", delegate {
			PluginScript plugin = new GameObject("PluginScript").AddComponent<PluginScript>();
			plugin.pub = plugin.inApp = true;
			InApp gold = new InApp();
			gold.identifier = "Gold";
			plugin.listInApp.Add(gold);
			foreach (Adskit.AdType type in new Adskit.AdType[] { Adskit.AdType.BANNER, Adskit.AdType.LEADERBOARD, Adskit.AdType.SMARTBANNER }) {
				PubAndroid banner = new PubAndroid();
				banner.identifier = type.ToString();
				banner.type = type;
				plugin.listPubAndroid.Add(banner);
			}
		});
		// The up records are static and survive Host.Reset, so they are emptied here by hand.
		up.Adskit.views.Clear();
		up.Inapp.products.Clear();
		Host.LoadScene("Plugin");
		PluginScript first = PluginScript.Instance;
		Host.LoadScene("Plugin");
		// Destroy takes effect only at the end of a frame, so this frame carries out any removal
		// issued while the scene was loaded a second time.
		Host.Frame();
		Assert.Same(first, PluginScript.Instance);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(PluginScript)));
		// The builder adds no achievements or leaderboards, so these counts of 14 and 1 must come
		// from PluginScript itself.
		Assert.Equal(new int[] { 14, 1 }, new int[] { first.listAchievements.Count, first.listLeaderboards.Count });
		// The product was added as Gold, and the record is expected in lower case.
		Assert.Equal(new string[] { "gold" }, up.Inapp.products);
		// Three banner entries are listed, yet only BANNER is expected on the default 480x800
		// screen at 240 dpi.
		Assert.Equal("BANNER", Assert.Single(up.Adskit.views).id);

		// A big tablet takes the SMARTBANNER entry, added as a LEADERBOARD.
		Host.Reset();
		// In inches this screen is 5 by 8, about 9.4 across, against 2 by 3.3, about 3.9 across,
		// for the default.
		Host.SetScreen(800, 1280, 160);
		Host.LoadScene("Plugin");
		// Screen is static, so the default is restored before later tests read it.
		Host.SetScreen(480, 800, 240);
		// Index 1 is checked because the views list is not cleared by Host.Reset, so entry 0 is
		// still the BANNER from the first load.
		Assert.Equal(new object[] { "SMARTBANNER", 3 }, new object[] { up.Adskit.views[1].id, up.Adskit.views[1].type });
	}

	[Fact]
	public void PubShowsHidesAndSwitchesBanner()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		plugin.hidePub();
		Assert.False(plugin.isPubVisible() || up.Adskit.views[0].visible);
		plugin.showPub();
		Assert.True(plugin.isPubVisible() && up.Adskit.views[0].visible);
		// An extra view is appended so that changeDefaultPub(1) has a second entry. hidePub must
		// then act on view 1 and leave view 0 shown.
		up.Adskit.views.Add(new up.Adskit.Ad());
		plugin.changeDefaultPub(1);
		plugin.hidePub();
		Assert.False(up.Adskit.views[1].visible);
		Assert.True(up.Adskit.views[0].visible);
	}

	[Fact]
	public void TrackDispatchesThePage()
	{
		Play.Start();
		// The count is read before the call, so the check counts only the dispatch that track
		// adds.
		int dispatches = up.Analytics.dispatches;
		PluginScript.Instance.track("Page");
		Assert.Equal("Page", up.Analytics.pages[up.Analytics.pages.Count - 1]);
		Assert.Equal(dispatches + 1, up.Analytics.dispatches);
	}

	[Fact]
	public void SwitchedOffGroupsDoNothing()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		plugin.mmusia = plugin.tracker = plugin.pub = plugin.inApp = plugin.gameCenter = plugin.cloud = false;
		// With every group switched off, none of these calls may print anything, not even a JNI
		// line.
		Assert.Equal("", Play.Output(delegate {
			plugin.showMoreGames();
			plugin.track("x");
			plugin.hidePub();
			plugin.showBuyFeature("a", "", "", "");
			plugin.submitScore(0, 1);
			plugin.saveDataForCloud(new byte[1], 1);
		}));
	}

	[Fact]
	public void MoreGamesNewsAndRatingOpenTheirScreens()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		string printed = Play.Output(delegate {
			plugin.showMoreGames();
			plugin.showOtherGames();
			plugin.showNews();
			plugin.startAsk4Rate();
			plugin.showAsk4Rate();
			plugin.rate();
		});
		foreach (string call in new string[] { "Mmusia.showMoreGames()", "Mmusia.showOtherGames()", "Mmusia.showNews()", "Mmusia.startAsk4Rate()", "Mmusia.showAsk4Rate()", "Core.showGooglePlayGamePage()" })
			Assert.Contains("JNI " + call, printed);
	}

	[Fact]
	public void AchievementsAndScoresNeedSignIn()
	{
		Play.Start();
		// Play.Start empties unlocked and steps but not scores, so scores is cleared here.
		up.GameServices.scores.Clear();
		PluginScript plugin = PluginScript.Instance;
		// This is submitted before sign-in, so nothing may be unlocked.
		plugin.submitAchievement(0, 100);
		Assert.Empty(up.GameServices.unlocked);
		plugin.GPGSLogin();
		Assert.True(plugin.isSignedIn());
		// After sign-in, 99 on achievement 1 must not unlock it, while 100 on achievement 0 must.
		// The only id expected in unlocked is therefore achievement 0's.
		plugin.submitAchievement(1, 99);
		plugin.submitAchievement(0, 100);
		plugin.submitAchievementAndroidIncrement(2, 3);
		plugin.submitScore(0, 42);
		string printed = Play.Output(delegate {
			plugin.showAchievements();
			plugin.showLeaderboards();
		});
		plugin.GPGSLogout();
		Assert.False(plugin.isSignedIn());
		Assert.Equal(new string[] { plugin.listAchievements[0].idAndroid }, up.GameServices.unlocked);
		Assert.Equal(3, up.GameServices.steps[plugin.listAchievements[2].idAndroid]);
		Assert.Equal(42, up.GameServices.scores[plugin.listLeaderboards[0].idAndroid]);
		Assert.Contains("showAchievements()", printed);
		Assert.Contains("showLeaderboards()", printed);
	}

	[Fact]
	public void InAppEventsCarryPurchasesAndPrices()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		List<string> seen = new List<string>();
		plugin.InAppTransaction += delegate(bool buy, InAppType type, string id) { seen.Add(buy + " " + type + " " + id); };
		plugin.InAppPrice += delegate(string id, string price) { seen.Add(id + " costs " + price); };
		plugin.showBuyFeature("REMOVE_ADS", "", "", "");
		// The number before the slash picks the type: 1 is expected to give NonConsumable and 2 to
		// give Subscription. transactionOk raises buy as true and transactionNok raises it as
		// false.
		plugin.transactionOk("1/gold");
		plugin.transactionNok("2/gold");
		// This must raise one InAppPrice, remove_ads at 0.99 EUR, and no price for gold.
		Inapp.loadProductDetails();
		string printed = Play.Output(plugin.restorePurchases);
		Assert.Equal(new string[] { "False NonConsumable remove_ads", "True NonConsumable gold", "False Subscription gold", "remove_ads costs 0.99 EUR" }, seen);
		Assert.Equal("0.99 EUR", plugin.getPrice("remove_ads"));
		Assert.Null(plugin.getPrice("gold"));
		Assert.Contains("JNI Inapp.loadPurchaseDetails()", printed);
	}

	[Fact]
	public void StoreAnswersAreParsedByTheirForm()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		InAppType type;
		string id;
		// Only the first two parts, split at the slash, count: "2/gold/extra" gives Subscription
		// and gold.
		plugin.getTypeInApp("2/gold/extra", out type, out id);
		Assert.Equal(InAppType.Subscription, type);
		Assert.Equal("gold", id);
		// "2" has no second part, so the index fails. In "gold/2" the first part is not a number,
		// so parsing fails.
		Assert.Throws<IndexOutOfRangeException>(delegate { plugin.getTypeInApp("2", out type, out id); });
		Assert.Throws<FormatException>(delegate { plugin.getTypeInApp("gold/2", out type, out id); });
		// Prices match identifiers exactly, case included.
		plugin.retrievePrice("REMOVE_ADS/1.00");
		// The price was stored under REMOVE_ADS, so the lower-case lookup finds nothing.
		Assert.Null(plugin.getPrice("remove_ads"));
	}

	[Fact]
	public void SharingAndPagesOpenOnTheDevice()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		string printed = Play.Output(delegate {
			plugin.share("m", "s", "t", "http://u");
			// showAskShare takes no URL and is expected to share with an empty one.
			plugin.showAskShare("m2", "s", "t");
			plugin.showFacebook("page");
			plugin.showWeb("t", "http://w");
			// The HTML must be percent-encoded into a data: URL, so < becomes %3C, > becomes %3E
			// and / becomes %2F.
			plugin.showAbout("About", "<b>hi</b>");
			// This is expected to go through Application.OpenURL, which the host logs as a plain
			// line with no JNI prefix.
			plugin.openItunes("http://i");
		});
		foreach (string line in new string[] { "Core.share(\"m\", \"s\", \"t\", \"http://u\")", "Core.share(\"m2\", \"s\", \"t\", \"\")", "Core.showBrowser(\"http://m.facebook.com/page\")",
			"Core.showBrowser(\"http://w\")", "Core.showBrowser(\"data:text/html,%3Cb%3Ehi%3C%2Fb%3E\")", "Application.OpenURL http://i" })
			Assert.Contains(line, printed);
	}

	[Fact]
	public void SavedImageIsReportedOnceToItsTarget()
	{
		Play.Start();
		Album album = new GameObject("Album").AddComponent<Album>();
		PluginScript.Instance.saveImageInAlbum("shot.png", album.gameObject, "Saved");
		// The device's answer arrives twice, one frame each, yet the album must receive Saved only
		// once, carrying the path.
		Play.Output("send PluginScript OnFinishSaveImageInAlbum ok", "send PluginScript OnFinishSaveImageInAlbum ok");
		Assert.Equal(new string[] { "shot.png" }, album.saved);
	}

	[Fact]
	public void CloudLoadsAfterSignInAndRaisesEvents()
	{
		Play.Start();
		PluginScript plugin = PluginScript.Instance;
		List<string> seen = new List<string>();
		plugin.CloudData += delegate(byte[] data) { seen.Add("data " + string.Join(",", data)); };
		plugin.CloudChange += delegate(string keyvalue) { seen.Add("change " + keyvalue); };
		plugin.CloudFinish += delegate { seen.Add("finish"); };
		plugin.SignIn += delegate { seen.Add("signed in"); };
		// Before sign-in this call must raise nothing. The data event comes only from the second
		// call, after 7,8 has been saved.
		plugin.initCloud();
		plugin.GPGSLogin();
		plugin.saveDataForCloud(new byte[] { 7, 8 }, 2);
		plugin.initCloud();
		plugin.changeCloudValue("k=v");
		plugin.finishChangeCloud("");
		Assert.Equal(new string[] { "signed in", "data 7,8", "change k=v", "finish" }, seen);
	}

	[Fact]
	public void PackageNameAndKrypComeFromTheDevice()
	{
		Play.Start();
		Assert.Equal(up.Core.packageName, PluginScript.Instance.getPName());
		// getK and getDK must undo each other, so "text" comes back unchanged.
		Assert.Equal("text", PluginScript.Instance.getDK(PluginScript.Instance.getK("text")));
	}
}
