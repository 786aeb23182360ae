// STAND-IN for the Java class up/Adskit of the game's Android library: ad views, interstitials
// and videos kept in lists (index = order of adding); no network, nothing drawn.
using System.Collections.Generic;

namespace up
{
	public static class Adskit
	{
		public class Ad
		{
			public string id, keywords;
			public int provider, type, align, x, y, requeries, shown;
			public bool visible = true, loaded;
		}

		/// <summary>
		/// Size in dp of each ad type, by its number (BANNER = 1 .. SMARTBANNER = 5).
		/// </summary>
		private static int[] widths = { 0, 320, 300, 728, 320, 320 };
		private static int[] heights = { 0, 50, 250, 90, 100, 50 };

		public static List<Ad> views = new List<Ad> ();
		public static List<Ad> interstitials = new List<Ad> ();
		public static List<Ad> videos = new List<Ad> ();
		public static bool useHeader, useExpand;
		public static int expandColor;
		public static string videoAppId, videoZoneId;

		public static int getAdWidth (int index)
		{
			return (int)(widths [views [index].type] * Core.density);
		}

		public static int getAdHeight (int index)
		{
			return (int)(heights [views [index].type] * Core.density);
		}

		public static void addAdView (string id, int provider, int type, int align)
		{
			views.Add (new Ad { id = id, provider = provider, type = type, align = align });
		}

		public static void addAdView (string id, int provider, int type, int x, int y)
		{
			views.Add (new Ad { id = id, provider = provider, type = type, x = x, y = y });
		}

		public static void setKeywords (int index, string keywords) { views [index].keywords = keywords; }
		public static void showAds (int index) { views [index].visible = true; }
		public static void hideAds (int index) { views [index].visible = false; }
		public static void moveAds (int index, int align) { views [index].align = align; }
		public static void requeryAds (int index) { views [index].requeries++; }
		public static bool getUseHeader () { return useHeader; }
		public static void setUseHeader (bool value) { useHeader = value; }
		public static bool getUseExpand () { return useExpand; }
		public static void setUseExpand (bool value) { useExpand = value; }
		public static int getExpandColor () { return expandColor; }
		public static void setExpandColor (int value) { expandColor = value; }

		public static void addInterstitialAd (string id) { interstitials.Add (new Ad { id = id }); }
		public static void setInterstitialKeywords (int index, string keywords) { interstitials [index].keywords = keywords; }
		public static void preloadInterstitialAd (int index) { interstitials [index].loaded = true; }
		public static void showInterstitialAd (int index) { Show (interstitials [index]); }

		public static void setupVideo (string appId, string zoneId)
		{
			videoAppId = appId;
			videoZoneId = zoneId;
		}

		public static void addVideo (int provider, string id) { videos.Add (new Ad { id = id, provider = provider }); }
		public static void preloadVideo (int index) { videos [index].loaded = true; }
		public static bool isVideoLoaded (int index) { return videos [index].loaded; }
		public static void showVideo (int index) { Show (videos [index]); }

		/// <summary>
		/// Only a loaded ad shows; showing uses it up.
		/// </summary>
		private static void Show (Ad ad)
		{
			if (ad.loaded)
				ad.shown++;
			ad.loaded = false;
		}
	}
}
