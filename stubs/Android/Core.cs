// STAND-IN for the Java class up/Core of the game's Android library: a plain phone whose
// properties are settable fields. Intents only print (the JNI stand-in prints every call).
using System;
using System.Collections.Generic;

namespace up
{
	public static class Core
	{
		public static bool lexibox, funTab2, googleTV, amazon, facebookApp;
		public static bool verbose, debug, throwError, nearby;
		public static float density = 1.5f;
		public static int sdkVersion = 23, versionCode = 1, libBuildDate = 20150601;
		public static string packageName = "com.example.tilegame", versionName = "1.0", libVersion = "1.0";
		public static string country = "US", language = "en", locale = "en_US";
		public static string uniqueId = "0123456789abcdef", glExtensions = "GL_OES_texture_npot";
		/// <summary>
		/// Scheduled alerts, each "time|title|content|trackPage".
		/// </summary>
		public static List<string> alerts = new List<string> ();
		public static bool alertsLoaded;

		public static bool IsLexibox () { return lexibox; }
		public static bool IsFunTab2 () { return funTab2; }
		public static bool IsGoogleTV () { return googleTV; }
		public static bool IsAmazon () { return amazon; }
		public static bool HasFacebookApp () { return facebookApp; }
		public static bool UseNearby () { return nearby; }
		public static bool getVerbose () { return verbose; }
		public static bool getDebug () { return debug; }
		public static bool getThrowError () { return throwError; }
		public static float getDPI (float value) { return value * density; }
		public static float getScreenDensity () { return density; }
		public static int getAndroidSDKVersion () { return sdkVersion; }
		public static int getAppVersionCode () { return versionCode; }
		public static int getLibBuildDate () { return libBuildDate; }
		public static string getAppVersionName () { return versionName; }
		public static string getLibVersion () { return libVersion; }
		public static string getPackageName () { return packageName; }
		public static string getCountry () { return country; }
		public static string getLanguage () { return language; }
		public static string getLocale () { return locale; }
		public static string getUniqueID () { return uniqueId; }
		public static string getGLExtensions () { return glExtensions; }

		public static void showBrowser (string url) { }
		public static void email (string mailto, string subject, string body) { }
		public static void share (string msg, string subject, string title, string facebookUrl) { }
		public static void sharePicture (string msg, string subject, string title, byte[] png) { }
		public static void showToast (string text) { }
		public static void showGooglePlayGamePage () { }
		public static void setFullScreenAsync () { }

		/// <summary>
		/// Not a cipher: the text reversed, so dkryp undoes kryp.
		/// </summary>
		public static string kryp (string text)
		{
			char[] chars = text.ToCharArray ();
			Array.Reverse (chars);
			return new string (chars);
		}

		public static string dkryp (string text)
		{
			return kryp (text);
		}

		public static void addAlert (long time, string title, string content, string trackPage)
		{
			alerts.Add (time + "|" + title + "|" + content + "|" + trackPage);
		}

		public static void clearAlerts ()
		{
			alerts.Clear ();
		}

		public static void loadAlerts ()
		{
			alertsLoaded = true;
		}
	}
}
