/*
 * Calls static methods of the Java class up/Adskit from Unity through raw JNI. These calls place
 * and control banner views, interstitials and videos, and read or write a few display settings.
 * Every wrapper follows the same steps: attach the current thread, find the class, look up the
 * static method by name and JNI descriptor, pack arguments into a jvalue array, then invoke it.
 * Enums travel as their int values and strings as new Java strings. The C# side keeps no state
 * beyond the class name, so the caller must track which index belongs to which view, interstitial
 * or video.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Adskit
	{
		/// <summary>
		/// Slash-separated JNI class name shared by every call in this class; if it does not match,
		/// the lookup fails for all of them.
		/// </summary>
		private const string CN = "up/Adskit";

		/// <summary>
		/// Each name is sent to Java as the int written after it, through the (int) casts below, so
		/// renumbering a member changes what Java receives.
		/// </summary>
		public enum AdProvider
		{
			NONE			= 0,
			DEBUG			= 1,
			ADMOBMEDIATION	= 2,
			MOPUB			= 3,
			AMAZON			= 4,
			FACEBOOK		= 5,
		}

		/// <summary>
		/// Numbering starts at 1, so default(AdType), which is 0, is not a named member.
		/// </summary>
		public enum AdType
		{
			BANNER			= 1,
			SQUARE			= 2,
			LEADERBOARD		= 3,
			LARGEBANNER		= 4,
			SMARTBANNER		= 5,
		}

		/// <summary>
		/// Each value is a distinct single bit, so positions can be OR-ed together: BOTTOM |
		/// CENTER_HORIZONTAL is 8 + 32 = 40 and reaches Java as that one int. The enum has no Flags
		/// attribute, so ToString on such a combination prints the number rather than names.
		/// </summary>
		public enum AdPos
		{
			LEFT				= 1,
			TOP					= 2,
			RIGHT				= 4,
			BOTTOM				= 8,
			CENTER_VERTICAL		= 16,
			CENTER_HORIZONTAL	= 32,
			CENTER				= 64
		}

		/// <summary>
		/// Numbered separately from AdProvider, so the same name can carry a different number:
		/// FACEBOOK is 5 there but 4 here. Casting one enum into the other would therefore send the
		/// wrong provider.
		/// </summary>
		public enum AdVideoProvider
		{
			NONE			= 0,
			DEBUG			= 1,
			ADMOBMEDIATION	= 2,
			UNITYADS		= 3,
			FACEBOOK		= 4,
		}
		
		public static int getAdWidth(int index)
		{
			// Attaching makes JNI usable from whichever thread calls in; every wrapper repeats it,
			// and the class and method lookups are redone on each call rather than cached.
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getAdWidth", "(I)I");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			return AndroidJNI.CallStaticIntMethod(cls, mid, jArgs);
		}

		public static int getAdHeight(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getAdHeight", "(I)I");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			return AndroidJNI.CallStaticIntMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// The descriptor (Ljava/lang/String;III)V selects the Java addAdView overload taking a
		/// string and three ints: provider, type and alignment bits.
		/// </summary>
		public static void addAdView(string pID, AdProvider pProvider, AdType pType, AdPos pAlign)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addAdView", "(Ljava/lang/String;III)V");
			jvalue[] jArgs = new jvalue[4];
			jArgs[0].l = AndroidJNI.NewStringUTF(pID);
			jArgs[1].i = (int)pProvider;
			jArgs[2].i = (int)pType;
			jArgs[3].i = (int)pAlign;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// The extra int in (Ljava/lang/String;IIII)V makes JNI resolve a different Java overload
		/// than the AdPos version, with pX and pY in place of the alignment.
		/// </summary>
		public static void addAdView(string pID, AdProvider pProvider, AdType pType, int pX, int pY)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addAdView", "(Ljava/lang/String;IIII)V");
			jvalue[] jArgs = new jvalue[5];
			jArgs[0].l = AndroidJNI.NewStringUTF(pID);
			jArgs[1].i = (int)pProvider;
			jArgs[2].i = (int)pType;
			jArgs[3].i = pX;
			jArgs[4].i = pY;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// The descriptor takes a single String, so the keywords are comma-joined: {"car","race"}
		/// arrives as "car,race", and a keyword containing a comma cannot be told apart from two. A
		/// null array makes string.Join throw before any JNI call.
		/// </summary>
		public static void setKeywords(int index, string[] keywords)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setKeywords", "(ILjava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = index;
			jArgs[1].l = AndroidJNI.NewStringUTF(string.Join(",", keywords));
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void setInterstitialKeywords(int index, string[] keywords)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setInterstitialKeywords", "(ILjava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = index;
			jArgs[1].l = AndroidJNI.NewStringUTF(string.Join(",", keywords));
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void showAds(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showAds", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void hideAds(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "hideAds", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// align is cast straight to int, so combined AdPos bits pass through unchanged.
		/// </summary>
		public static void moveAds(int index, AdPos align)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "moveAds", "(II)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = index;
			jArgs[1].i = (int)align;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void requeryAds(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "requeryAds", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// This call takes only an id string and returns nothing, so it hands back no index; later
		/// interstitial calls need an index the caller already knows.
		/// </summary>
		public static void addInterstitialAd(string adUnitId)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addInterstitialAd", "(Ljava/lang/String;)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].l = AndroidJNI.NewStringUTF(adUnitId);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void preloadInterstitialAd(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "preloadInterstitialAd", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void showInterstitialAd(int index)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showInterstitialAd", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// The getter passes an empty jvalue array because ()Z takes no arguments, and the setter
		/// puts value in the boolean z slot. Each get or set is a live JNI round trip with nothing
		/// cached.
		/// </summary>
		public static bool UseHeader {
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getUseHeader", "()Z");
				return AndroidJNI.CallStaticBooleanMethod(cls, mid, new jvalue[0]);
			}
			set {
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setUseHeader", "(Z)V");
				jvalue[] jArgs = new jvalue[1];
				jArgs[0].z = value;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}
		}

		public static bool UseExpand {
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getUseExpand", "()Z");
				return AndroidJNI.CallStaticBooleanMethod(cls, mid, new jvalue[0]);
			}
			set {
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setUseExpand", "(Z)V");
				jvalue[] jArgs = new jvalue[1];
				jArgs[0].z = value;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}
		}

		/// <summary>
		/// Java has no unsigned int, so the uint is reinterpreted as int and back: 0xFF00FF00 goes
		/// out as -16711936, and the getter's cast restores 0xFF00FF00 with the bits unchanged.
		/// </summary>
		public static uint ExpandColor {
			get { 
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getExpandColor", "()I");
				return (uint)AndroidJNI.CallStaticIntMethod(cls, mid, new jvalue[0]);
			}
			set {
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setExpandColor", "(I)V");
				jvalue[] jArgs = new jvalue[1];
				jArgs[0].i = (int)value;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}
		}

		public static void setupVideo(string pAdColonyAppID, string pAdColonyZoneID)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "setupVideo", "(Ljava/lang/String;Ljava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].l = AndroidJNI.NewStringUTF(pAdColonyAppID);
			jArgs[1].l = AndroidJNI.NewStringUTF(pAdColonyZoneID);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// jArgs order must follow (ILjava/lang/String;)V: the provider int first, then the unit id
		/// string.
		/// </summary>
		public static void addVideo(AdVideoProvider pType, string pAdUnitID)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addVideo", "(ILjava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = (int)pType;
			jArgs[1].l = AndroidJNI.NewStringUTF(pAdUnitID);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void preloadVideo(int pIndex)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "preloadVideo", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = pIndex;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		public static void showVideo(int pIndex)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showVideo", "(I)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = pIndex;
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// Returns Java's boolean for the video at pIndex via (I)Z, so a caller can check it
		/// without showing anything.
		/// </summary>
		public static bool isVideoLoaded(int pIndex)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "isVideoLoaded", "(I)Z");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].i = pIndex;
			return AndroidJNI.CallStaticBooleanMethod(cls, mid, jArgs);
		}
	}
}
