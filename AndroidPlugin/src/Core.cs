using System;
using UnityEngine;

namespace AndroidPlugin
{
	public static class Core
	{
		//  Android 
		private const string CN = "up/Core";
		/// <summary>
		/// Name of the callback GameObject. CreateEventHandler finds it by this name, so the name
		/// must stay unique in the scene.
		/// </summary>
		private const string AEV = "AndroidEventHandler";

		/// <summary>
		/// Cached result of the native IsLexibox query. It is meaningful only once _IsLexiboxInit
		/// is true; until then it holds the default false.
		/// </summary>
		private static bool _IsLexibox = false; // Internal private to store first call
		/// <summary>
		/// Set only after the native call returns. If FindClass or the call throws, the flag stays
		/// false and the query is retried on the next call, not cached as false.
		/// </summary>
		private static bool _IsLexiboxInit = false; // In case of class not found
		/// <summary>
		/// Cached result of the native IsFunTab2 query, valid only once _IsFunTabInit is true.
		/// </summary>
		private static bool _IsFunTab2 = false; // Internal private to store first call
		/// <summary>
		/// Guards the FunTab 2 cache. It is set after the native call succeeds, so a failed lookup
		/// is retried later.
		/// </summary>
		private static bool _IsFunTabInit = false; // In case of class not found
		/// <summary>
		/// Cached result of the native IsGoogleTV query, valid only once _IsGoogleTVInit is true.
		/// </summary>
		private static bool _IsGoogleTV = false; // Internal private to store first call
		/// <summary>
		/// Guards the Google TV cache. It is set after the native call succeeds, so a failed lookup
		/// is retried later.
		/// </summary>
		private static bool _IsGoogleTVInit = false; // In case of class not found
		/// <summary>
		/// Cached result of the native IsAmazon query, valid only once _IsAmazonInit is true.
		/// </summary>
		private static bool _IsAmazon = false; // Internal private to store first call
		/// <summary>
		/// Guards the Amazon cache. It is set after the native call succeeds, so a failed lookup is
		/// retried later.
		/// </summary>
		private static bool _IsAmazonInit = false; // In case of class not found

        /// <summary>
        /// Public and writable, but Initialize overwrites it with the native value. Anything set
        /// before Initialize is lost.
        /// </summary>
        public static bool DEBUG = false;
		/// <summary>
		/// This should be called on start.
		/// </summary>
		/// <param name="handler">EventHandler delegate</param>
		public static void Initialize (EventHandler handler)
		{
            // The debug flag is read first, so it already holds the native value when the handler
            // is installed.
            DEBUG = getDebug();
			// The delegate is stored before the GameObject exists, so a callback arriving right
			// after creation has a handler to call.
			PrivateHandler.handler = handler;
			CreateEventHandler ();
		}



		/// <summary>
		/// Creates UpPlugin event handler for callbacks from jave
		/// </summary>
		/// <returns> GameObject event handler object</returns>
		private static GameObject CreateEventHandler ()
		{
			// Reuse an existing handler so that calling Initialize again does not add a second
			// receiver for the same callbacks.
			GameObject handler = GameObject.Find (AEV);
			if (handler == null) {
				handler = new GameObject (AEV);
				handler.AddComponent<PrivateHandler> ();
				// Keeps the receiver alive across scene loads. Without this, callbacks would stop
				// after the first scene change.
				GameObject.DontDestroyOnLoad (handler);
			}
			return handler;
		}


		/// <summary>
		/// Whether the device is a Lexibox.
		/// </summary>
		/// <returns><c>true</c>, if the device is a Lexibox, <c>false</c> otherwise.</returns>
		public static bool IsLexibox ()
		{
			// The device type cannot change while the app runs, so the native call is made once
			// and the result is reused.
			if (!_IsLexiboxInit) {
				// Save int internal private, should only call first time per application start
				AndroidJNI.AttachCurrentThread ();
				// The method name and the "()Z" signature below must match the Java static method
				// exactly, or the method ID lookup fails.
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "IsLexibox", "()Z");
				_IsLexibox = AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
				_IsLexiboxInit = true;
			}
			return _IsLexibox;
		}

		/// <summary>
		/// Whether the device is a FunTab 2.
		/// </summary>
		/// <returns><c>true</c>, if the device is a FunTab 2, <c>false</c> otherwise.</returns>
		public static bool IsFunTab2 ()
		{
			// The device type is fixed for the process, so only the first call reaches native
			// code.
			if (!_IsFunTabInit) {
				// Save int internal private, should only call first time per application start
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "IsFunTab2", "()Z");
				_IsFunTab2 = AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
				_IsFunTabInit = true;
			}
			return _IsFunTab2;
		}

		/// <summary>
		/// Whether the device is a Google TV.
		/// </summary>
		/// <returns><c>true</c>, if the device is a Google TV, <c>false</c> otherwise.</returns>
		public static bool IsGoogleTV ()
		{
			// The device type is fixed for the process, so only the first call reaches native
			// code.
			if (!_IsGoogleTVInit) {
				// Save int internal private, should only call first time per application start
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "IsGoogleTV", "()Z");
				_IsGoogleTV = AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
				_IsGoogleTVInit = true;
			}
			return _IsGoogleTV;
		}

		/// <summary>
		/// Whether the device is an Amazon device.
		/// </summary>
		/// <returns><c>true</c>, if the device is an Amazon device, <c>false</c> otherwise.</returns>
		public static bool IsAmazon ()
		{
			// The device type is fixed for the process, so only the first call reaches native
			// code.
			if (!_IsAmazonInit) {
				// Save int internal private, should only call first time per application start
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "IsAmazon", "()Z");
				_IsAmazon = AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
				_IsAmazonInit = true;
			}
			return _IsAmazon;
		}

		/// <summary>
		/// Whether the facebook app is installed.
		/// </summary>
		/// <returns><c>true</c>, if the facebook app is installed, <c>false</c> otherwise.</returns>
		public static bool HasFacebookApp ()
		{
			// Not cached, unlike the device checks, because the app can be installed or removed
			// while the game runs.
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "HasFacebookApp", "()Z");
			return AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Dpi the specified value.
		/// </summary>
		/// <param name="value">value.</param>
		public static float dpi (float value)
		{
			// JNI calls need the calling thread attached to the VM. This makes the method usable
			// from threads other than Unity's main thread.
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getDPI", "(F)F");
			jvalue[] jValue = new jvalue[1];
			// "(F)F" takes one float, so the argument goes in the f slot of a one-element array.
			// Using a different slot would pass garbage.
			jValue [0].f = value;
			return AndroidJNI.CallStaticFloatMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Sets the full screen async.
		/// </summary>
		public static void SetFullScreenAsync ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "setFullScreenAsync", "()V");
			AndroidJNI.CallStaticVoidMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Shows the google play game page.
		/// </summary>
		public static void showGooglePlayGamePage ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "showGooglePlayGamePage", "()V");
			AndroidJNI.CallStaticVoidMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Shows the browser.
		/// </summary>
		/// <param name="url">URL.</param>
		[Obsolete("Use Unity code instead")]
		public static void showBrowser (string url)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "showBrowser", "(Ljava/lang/String;)V");
			jvalue[] jValue = new jvalue[1];
			// The C# string becomes a new Java string. The signature's "Ljava/lang/String;"
			// requires an object reference in the l slot.
			jValue [0].l = AndroidJNI.NewStringUTF (url);
			AndroidJNI.CallStaticVoidMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Email the specified mailto, subject and body.
		/// </summary>
		/// <param name="mailto">Mailto.</param>
		/// <param name="subject">Subject.</param>
		/// <param name="body">Body.</param>
		public static void email (string mailto, string subject, string body)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "email", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Argument order must match the Java parameters: mailto, subject, then body.
			jvalue[] jValue = new jvalue[3];
			jValue [0].l = AndroidJNI.NewStringUTF (mailto);
			jValue [1].l = AndroidJNI.NewStringUTF (subject);
			jValue [2].l = AndroidJNI.NewStringUTF (body);
			AndroidJNI.CallStaticVoidMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Share the specified msg, subject, title and facebookUrl.
		/// </summary>
		/// <param name="msg">Message.</param>
		/// <param name="subject">Subject.</param>
		/// <param name="title">Title.</param>
		/// <param name="facebookUrl">Facebook URL.</param>
		public static void share (string msg, string subject, string title, string facebookUrl)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "share", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Four object slots, in the Java parameter order: msg, subject, title, facebookUrl.
			jvalue[] jValue = new jvalue[4];
			jValue [0].l = AndroidJNI.NewStringUTF (msg);
			jValue [1].l = AndroidJNI.NewStringUTF (subject);
			jValue [2].l = AndroidJNI.NewStringUTF (title);
			jValue [3].l = AndroidJNI.NewStringUTF (facebookUrl);
			AndroidJNI.CallStaticVoidMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Sharepicture the specified msg, subject, title and png.
		/// </summary>
		/// <param name="msg">Message.</param>
		/// <param name="subject">Subject.</param>
		/// <param name="title">Title.</param>
		/// <param name="png">Png.</param>
		public static void sharePicture (string msg, string subject, string title, byte[] png)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "sharePicture", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[B)V");
			// The last slot holds a byte array, not a string, to match the "[B" in the signature.
			jvalue[] jValue = new jvalue[4];
			jValue [0].l = AndroidJNI.NewStringUTF (msg);
			jValue [1].l = AndroidJNI.NewStringUTF (subject);
			jValue [2].l = AndroidJNI.NewStringUTF (title);
			// The "[B" parameter needs a Java byte array, so the managed PNG bytes are converted
			// rather than passed as a pointer.
			jValue [3].l = AndroidJNI.ToByteArray (png);
			AndroidJNI.CallStaticVoidMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Kryp the specified text.
		/// </summary>
		/// <param name="text">Text.</param>
		[Obsolete("Use Unity code instead")]
		public static string kryp (string text)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "kryp", "(Ljava/lang/String;)Ljava/lang/String;");
			jvalue[] jValue = new jvalue[1];
			jValue [0].l = AndroidJNI.NewStringUTF (text);
			// CallStaticStringMethod turns the returned Java string into a managed string.
			return AndroidJNI.CallStaticStringMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Dkryp the specified text.
		/// </summary>
		/// <param name="text">Text.</param>
		[Obsolete("Use Unity code instead")]
		public static string dkryp (string text)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "dkryp", "(Ljava/lang/String;)Ljava/lang/String;");
			jvalue[] jValue = new jvalue[1];
			jValue [0].l = AndroidJNI.NewStringUTF (text);
			return AndroidJNI.CallStaticStringMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Shows the toast.
		/// </summary>
		/// <param name="text">Text.</param>
		public static void ShowToast (string text)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "showToast", "(Ljava/lang/String;)V");
			jvalue[] jValue = new jvalue[1];
			jValue [0].l = AndroidJNI.NewStringUTF (text);
			AndroidJNI.CallStaticVoidMethod (ip, mp, jValue);
		}

		/// <summary>
		/// Gets the GL extensions.
		/// </summary>
		/// <returns>The GL extensions.</returns>
		public static string getGLExtensions ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getGLExtensions", "()Ljava/lang/String;");
			return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets the lib build date.
		/// </summary>
		/// <returns>The lib build date.</returns>
		public static int getLibBuildDate ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getLibBuildDate", "()I");
			// The build date comes back as a plain int ("()I"), not a string.
			return AndroidJNI.CallStaticIntMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets the verbose.
		/// </summary>
		/// <returns>The verbose.</returns>
		public static bool getVerbose ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getVerbose", "()Z");
			return AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets the country.
		/// </summary>
		/// <returns>The country.</returns>
		public static string getCountry ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getCountry", "()Ljava/lang/String;");
			return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets the language.
		/// </summary>
		/// <returns>The language.</returns>
		public static string getLanguage ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getLanguage", "()Ljava/lang/String;");
			return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets the locale.
		/// </summary>
		/// <returns>The locale.</returns>
		public static string getLocale ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getLocale", "()Ljava/lang/String;");
			return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });
		}

		/// <summary>
		/// Gets if Debug is on
		/// </summary>
		/// <returns>if is on</returns>
		public static bool getDebug ()
		{

			// Called from Initialize, so this native call runs before the event handler GameObject
			// is created.
			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getDebug", "()Z");
			return AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });

		}

		/// <summary>
		/// Should we throw exceptions or not
		/// </summary>
		/// <returns>if will or not</returns>
		public static bool getThrowError ()
		{

			AndroidJNI.AttachCurrentThread ();
			IntPtr ip = AndroidJNI.FindClass (CN);
			IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getThrowError", "()Z");
			return AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });

		}


		/// <summary>
		/// Gets the lib version.
		/// </summary>
		/// <returns>The lib version.</returns>
		public static string LibVersion {
            // Nothing is cached here. Each read makes a new native call, so avoid reading this in
            // per-frame code.
            get {
                AndroidJNI.AttachCurrentThread();
                IntPtr ip = AndroidJNI.FindClass(CN);
                IntPtr mp = AndroidJNI.GetStaticMethodID(ip, "getLibVersion", "()Ljava/lang/String;");
                return AndroidJNI.CallStaticStringMethod(ip, mp, new jvalue[] { });
            }
        }

        /// <summary>
		/// Gets the lib version.
		/// </summary>
		/// <returns>The lib version.</returns>
		[Obsolete("Use \"LibVersion\" instead")]
        public static string getLibVersion() {
            // Forwards to the property, so old callers get the same native value.
            return LibVersion;
         }

        /// <summary>
        /// Gets the package name.
        /// </summary>
        /// <returns>The package name.</returns>
        public static string PackageName {
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getPackageName", "()Ljava/lang/String;");
				return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });

			}
		}

		/// <summary>
		/// Gets the package name.
		/// </summary>
		/// <returns>The package name.</returns>
        [Obsolete("Use \"PackageName\" instead")]
		public static string getPackageName(){
                return PackageName;
            }

        /// <summary>
        /// Gets the screen density.
        /// </summary>
        /// <returns>The screen density.</returns>
        public static float ScreenDensity {
			// Each read makes a new native call and returns the value Java reports at that moment.
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getScreenDensity", "()F");
				return AndroidJNI.CallStaticFloatMethod(ip, mp, new jvalue[]{ });

			}
		}

		/// <summary>
		/// Gets the screen density.
		/// </summary>
		/// <returns>The screen density.</returns>
        [Obsolete("Use \"ScreenDensity\" instead")]
		public static float getScreenDensity(){
                return ScreenDensity;
		}

        /// <summary>
        /// Gets the android SDK version.
        /// </summary>
        /// <returns>The android SDK version.</returns>
		public static int AndroidSDKVersion {
			// "()I" returns a Java int, which maps directly to a C# int.
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getAndroidSDKVersion", "()I");
				return AndroidJNI.CallStaticIntMethod (ip, mp, new jvalue[]{ });

			}
		}

		/// <summary>
		/// Gets the android SDK version.
		/// </summary>
		/// <returns>The android SDK version.</returns>
        [Obsolete("Use \"AndroidSDKVersion\" instead")]
        public static int getAndroidSDKVersion(){
                return AndroidSDKVersion;
		}

        /// <summary>
        /// Gets the name of the app version.
        /// </summary>
        /// <returns>The app version name.</returns>
        public static string AppVersionName {
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getAppVersionName", "()Ljava/lang/String;");
				return AndroidJNI.CallStaticStringMethod (ip, mp, new jvalue[]{ });

			}
		}

		/// <summary>
		/// Gets the name of the app version.
		/// </summary>
		/// <returns>The app version name.</returns>
		[Obsolete("Use \"AppVersionName\" instead")]
        public static string getAppVersionName(){
                return AppVersionName;
        }

        /// <summary>
        /// Gets the code of the app version.
        /// </summary>
        /// <returns>The app version code.</returns>
        public static int AppVersionCode {
			// Returned as an int through "()I". The Java method must return int, not long, or the
			// lookup fails.
			get {
				AndroidJNI.AttachCurrentThread ();
				IntPtr ip = AndroidJNI.FindClass (CN);
				IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "getAppVersionCode", "()I");
				return AndroidJNI.CallStaticIntMethod (ip, mp, new jvalue[]{ });

			}
		}

		/// <summary>
		/// Gets the code of the app version.
		/// </summary>
		/// <returns>The app version code.</returns>
		[Obsolete("Use \"AppVersionCode\" instead")]
        public static int getAppVersionCode(){
            return AppVersionCode;
        }
        

        /// <summary>
        /// Maps to the Java method getUniqueID. The C# name and the Java name differ, so search by
        /// the Java name when tracing it.
        /// </summary>
        public static string deviceUniqueIdentifier{
            get{
                AndroidJNI.AttachCurrentThread();
                IntPtr ip = AndroidJNI.FindClass(CN);
                IntPtr mp = AndroidJNI.GetStaticMethodID(ip, "getUniqueID", "()Ljava/lang/String;");
                return AndroidJNI.CallStaticStringMethod(ip, mp, new jvalue[] { });

            }
        }
        /// <summary>
        /// Gets the unique identifier of the device.
        /// </summary>
        /// <returns>The unique identifier.</returns>
        [Obsolete("Use \"deviceUniqueIdentifier\" instead")]
        public static string getUniqueID(){
            return deviceUniqueIdentifier;
        }

        /// <summary>
        /// Unlike the Is* checks, this is queried on every read and not cached.
        /// </summary>
        public static bool UseNearby{
            get{
                AndroidJNI.AttachCurrentThread ();
                IntPtr ip = AndroidJNI.FindClass (CN);
                IntPtr mp = AndroidJNI.GetStaticMethodID (ip, "UseNearby", "()Z");
                return AndroidJNI.CallStaticBooleanMethod (ip, mp, new jvalue[]{ });
            }
        }
	}
}
