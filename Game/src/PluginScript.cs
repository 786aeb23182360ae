/*
 * Puts an Android native plugin behind one persistent singleton that the game calls for ads,
 * analytics, achievements and leaderboards, purchases, cloud save, sharing and web pages. Awake
 * keeps the first instance, fills the achievement and leaderboard id tables, then initializes each
 * feature whose inspector flag is set. Most entry points return at once when their flag is false.
 * The callback methods turn string or byte payloads into raises of the C# events the game
 * subscribes to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AdProvider = AndroidPlugin.Adskit.AdProvider;
using AdType = AndroidPlugin.Adskit.AdType;
using AdPos = AndroidPlugin.Adskit.AdPos;


public class PluginScript : MonoBehaviour
{
	/// <summary>
	/// Signatures for the cloud and sign-in events below; the purchase events use System.Action
	/// with the same parameters as PluginInAppDelegate and PluginInAppPriceDelegate.
	/// </summary>
	public delegate void PluginCloudDelegate (string keyvalue);
	public delegate void PluginDataCloudDelegate (byte[] data);
	public delegate void PluginFinishCloudDelegate ();
	public delegate void PluginInAppDelegate (bool buy, InAppType type, string idInApp);
	public delegate void PluginInAppPriceDelegate (string idInApp,string price);
	public delegate void PluginSignInDelegate ();
	
    /// <summary>
    /// Awake reads these feature switches once to decide what to initialize, and the guarded
    /// methods check them again on each call.
    /// </summary>
    public bool mmusia,
        inApp,
        tracker,
        gameCenter,
        pub,
        cloud;
	
	public string idenTrackerIOS;
	public string idenTrackerAndroid;
	public string idApp;
    public string InMobiAppId;
    public bool testInapp;
    
    /// <summary>
    /// A pending image-save request: saveImageInAlbum fills these fields and
    /// OnFinishSaveImageInAlbum consumes them.
    /// </summary>
    private GameObject targetSIA;
	private string callbackSIA;
	private string pathSIA;
	public string GoogleApplicationId;
	public bool GooglePlayGamesLogged;

    public List<InApp> listInApp = new List<InApp>();
    public List<Pub> listPub = new List<Pub>();
    public List<PubAndroid> listPubAndroid = new List<PubAndroid>();
    /// <summary>
    /// Awake builds the achievement and leaderboard lists, and callers pass a position in them, so
    /// their order is part of the interface.
    /// </summary>
    public List<Achievement> listAchievements = new List<Achievement>();
    public List<Leaderboard> listLeaderboards = new List<Leaderboard>();
	
	/// <summary>
	/// idLastPub is the ad id that showPub and hidePub act on, set through changeDefaultPub;
	/// pubIsVisible records the last show or hide request and does not query the plugin.
	/// </summary>
	private int idLastPub;
	private bool pubIsVisible;
	
	private static PluginScript instance = null;
	/// <summary>
	/// These four events have no default handler, so each method that raises them checks for null
	/// first.
	/// </summary>
	public event PluginCloudDelegate CloudChange;
	public event PluginFinishCloudDelegate CloudFinish;
	public event PluginDataCloudDelegate CloudData;
	public event PluginSignInDelegate SignIn;
	
	/// <summary>
	/// Both purchase events start with an empty handler, so raising them does not throw when nobody
	/// has subscribed; retrievePrice(string) relies on this when it raises InAppPrice with no null
	/// check.
	/// </summary>
	public event System.Action<bool, InAppType, string> InAppTransaction = delegate(bool b, InAppType i, string t) {
		
	};
	
	public event System.Action<string, string> InAppPrice = delegate(string idApp, string price) {
		
	};
	
	#region INIT
	
	public static PluginScript Instance {
		get {
			return instance;
		}
	}
	
    void Awake(){
		// A later copy destroys itself and its GameObject before touching the plugin, so only the
		// first instance initializes.
		if (instance != null && instance != this)
		{
	      Destroy(this);
	      Destroy(gameObject);
	      return;
	    }

        //Create Event Handler
        AndroidPlugin.Core.Initialize(new MyEventHandler());
		// Instance is published only after the duplicate check, and DontDestroyOnLoad keeps the
		// object across scene loads.
		instance = this;
		DontDestroyOnLoad(this);
		#region achievements
		// Achievements occupy positions 0 to 13 in the order added; the submit methods read only
		// idAndroid.
		listAchievements.Add(new Achievement());
		listAchievements[0].idIOS = "com.renrivan.game.Mahjong2.GameWin1";
		listAchievements[0].idAndroid = "CgkI-oet7NgeEAIQAQ";
		
		listAchievements.Add(new Achievement());
		listAchievements[1].idIOS = "com.renrivan.game.Mahjong2.GameWin10";
		listAchievements[1].idAndroid = "CgkI-oet7NgeEAIQAg";
		
		listAchievements.Add(new Achievement());
		listAchievements[2].idIOS = "com.renrivan.game.Mahjong2.GameWin50";
		listAchievements[2].idAndroid = "CgkI-oet7NgeEAIQAw";
		
		listAchievements.Add(new Achievement());
		listAchievements[3].idIOS = "com.renrivan.game.Mahjong2.GameWin100";
		listAchievements[3].idAndroid = "CgkI-oet7NgeEAIQBA";
		
		listAchievements.Add(new Achievement());
		listAchievements[4].idIOS = "com.renrivan.game.Mahjong2.GameWin200";
		listAchievements[4].idAndroid = "CgkI-oet7NgeEAIQBQ";
		
		
		listAchievements.Add(new Achievement());
		listAchievements[5].idIOS = "com.renrivan.game.Mahjong2.GameWin500";
		listAchievements[5].idAndroid = "CgkI-oet7NgeEAIQBg";
		
		listAchievements.Add(new Achievement());
		listAchievements[6].idIOS = "com.renrivan.game.Mahjong2.GameWin1000";
		listAchievements[6].idAndroid = "CgkI-oet7NgeEAIQBw";
		
		listAchievements.Add(new Achievement());
		listAchievements[7].idIOS = "com.renrivan.game.Mahjong2.GameLost1";
		listAchievements[7].idAndroid = "CgkI-oet7NgeEAIQCA";
		
		listAchievements.Add(new Achievement());
		listAchievements[8].idIOS = "com.renrivan.game.Mahjong2.GameLost10";
		listAchievements[8].idAndroid = "CgkI-oet7NgeEAIQCQ";
		
		listAchievements.Add(new Achievement());
		listAchievements[9].idIOS = "com.renrivan.game.Mahjong2.GameLost50";
		listAchievements[9].idAndroid = "CgkI-oet7NgeEAIQCg";
		
		listAchievements.Add(new Achievement());
		listAchievements[10].idIOS = "com.renrivan.game.Mahjong2.GameLost100";
		listAchievements[10].idAndroid = "CgkI-oet7NgeEAIQCw";
		
		
		listAchievements.Add(new Achievement());
		listAchievements[11].idIOS = "com.renrivan.game.Mahjong2.GameWinNoShuffle";
		listAchievements[11].idAndroid = "CgkI-oet7NgeEAIQDA";
		
		listAchievements.Add(new Achievement());
		listAchievements[12].idIOS = "com.renrivan.game.Mahjong2.GameWinNoHint";
		listAchievements[12].idAndroid = "CgkI-oet7NgeEAIQDQ";
		
		listAchievements.Add(new Achievement());
		listAchievements[13].idIOS = "com.renrivan.game.Mahjong2.GameWinNoBack";
		listAchievements[13].idAndroid = "CgkI-oet7NgeEAIQDg";
		#endregion
		#region leaderboards
		// The only leaderboard sits at position 0, which submitScore(0, score) reaches.
		listLeaderboards.Add(new Leaderboard());
		listLeaderboards[0].idIOS = "com.renrivan.game.Mahjong2.TotalScore";
		listLeaderboards[0].idAndroid = "CgkI-oet7NgeEAIQDw";
		#endregion

        // Startup order: analytics gets the Android tracker id, ads are registered for each list
        // entry, changeDefaultPub then selects ad 0, and products are registered last.
        setDebug(false);
		if (mmusia)
			initMMusia();

		if (tracker)
			initTracker(idenTrackerAndroid);

        if (gameCenter)
			initGameCenter();

		if (pub)
		{
			foreach (PubAndroid pubi in listPubAndroid){				
				// The two position values are merged with bitwise OR into the single AdPos
				// argument, and initPub then filters each entry by device type.
				initPub(pubi.identifier, pubi.provider, pubi.type, pubi.posX | pubi.posY);
			}
		}
		// An empty idApp only logs a warning; startup continues.
		if (string.IsNullOrEmpty (idApp))
			Debug.LogWarning ("idApp vide, le ask4rate ne fonctionnera pas");
		
		changeDefaultPub(0);

        if (inApp)
        {
			foreach (InApp inApp in listInApp)
			{ 
				Debug.Log("add product "+inApp.identifier.ToLower());
				// Ids are lowercased here and in showBuyFeature, so inspector casing does not
				// affect purchases, but price lookups compare the stored identifier unchanged.
				AndroidPlugin.Inapp.addProduct(inApp.identifier.ToLower());
			}
        }
	}

    public void setDebug(bool value)
    {
    }

    public void openItunes(string s)
    {
        Application.OpenURL(s);
    }

	public void initMagmaUtils()
	{
	}

	public void initMMusia()
	{
		if (!mmusia) return;
		// Voir les exemples de "demo_Android.Manifest.xml"
	}

	public void showMoreGames()
	{
		if (!mmusia) return;
		AndroidPlugin.Mmusia.showMoreGames();	
    }

    public void showOtherGames()
	{
		if (!mmusia) return;
		AndroidPlugin.Mmusia.showOtherGames();
	}

	public void showNews()
	{
		if (!mmusia) return;
		AndroidPlugin.Mmusia.showNews();
	}

	public void showPromo()
	{
		if (!mmusia) return;
	}

	public void startAsk4Rate()
	{
		// The rating, achievement and leaderboard display, and sign-in calls skip the feature-flag
		// check and always reach the plugin.
		AndroidPlugin.Mmusia.startAsk4Rate();
	}

	public void rate()
	{
		AndroidPlugin.Core.showGooglePlayGamePage();
	}

	public void showAsk4Rate()
	{
		AndroidPlugin.Mmusia.showAsk4Rate();
	}

	public void initPub(string adKey, AdProvider provider, AdType adType, AdPos adPos)
	{
		if (!pub) return;

		 // The device class decides which entries are added: a phone takes only BANNER, a small
		 // tablet only LEADERBOARD, and a big tablet only SMARTBANNER, which is registered as
		 // LEADERBOARD. Any other pairing is dropped without notice, so a list with one entry of
		 // each type registers exactly one ad on any device.
		 PubChooser.DeviceType type = PubChooser.getDeviceType();

		 if (type == PubChooser.DeviceType.Phone && adType == AdType.BANNER)
			AndroidPlugin.Adskit.addAdView(adKey, provider, adType, adPos);
		 else if (type == PubChooser.DeviceType.SmallTablet && adType == AdType.LEADERBOARD)
			AndroidPlugin.Adskit.addAdView(adKey, provider, AndroidPlugin.Adskit.AdType.LEADERBOARD, adPos);
		 else if (type == PubChooser.DeviceType.BigTablet && adType == AdType.SMARTBANNER)
			AndroidPlugin.Adskit.addAdView(adKey, provider, AndroidPlugin.Adskit.AdType.LEADERBOARD, adPos);
	}

	public void movePub(AdPos adPos)
	{
		if (!pub) return;
	}

	public bool isPubVisible()
	{
		return pubIsVisible;
	}

	public void showPub()
	{
		if (!pub) return;
		pubIsVisible = true;
		AndroidPlugin.Adskit.showAds(idLastPub);
	}
	
	IEnumerator updatePub()
	{
		yield return new WaitForSeconds(60);
	}

	public void hidePub()
	{
		if (!pub) return;
		pubIsVisible = false;
		AndroidPlugin.Adskit.hideAds(idLastPub);
	}

	public void changeDefaultPub(int idPub)
	{
        // With ads disabled, the previous id is kept.
        if (!pub) return;
		idLastPub = idPub;
	}
	
	#endregion
	#region Tracker

	public void initTracker(string idTracker)
	{
		if (!tracker)
			return;
		// Créer votre compte dans Google-Analytics
		// New Tracking Property : Nom de l'app / url package
		// Récupérer l'identifiant (UA-XXXXXXXX) et le coller dans le champs "idenTracker"
	}

	public void track(string track)
	{
		if(!tracker)
			return;
		AndroidPlugin.Analytics.trackAndDispatch(track);
	}
	#endregion
	#region GameCenter
	
	public void initGameCenter()
	{
		if (!gameCenter) return;
		// Creation sur itunesconnect de vos achievements
		// Récuperez les identifiants apparaissant a droite des champs dans iTunesConnect, les à collez dans les idAchievement en
		// ajoutant une string
		// Exemple: idAchievement[0] = "com.exemple.monachievement1";
	}

	public void resetAchievement()
	{
		if (!gameCenter)
			return;
	}
	
	public void submitAchievement(int idAchievement, int percent)
	{
		if (!gameCenter)
			return;
		// For a signed-out player the call returns without queuing the unlock.
		if (!AndroidPlugin.GameServices.isSignedIn())
			return;
		// Only 100 or more unlocks the achievement, and lower percentages are ignored; an index
		// outside 0 to 13 makes the list indexer throw ArgumentOutOfRangeException.
		if (percent >= 100)
			AndroidPlugin.GameServices.Achievements.unlock(listAchievements[idAchievement].idAndroid);
	}
	
	public void submitAchievementAndroidIncrement(int idAchievement, int value)
	{
		if (!gameCenter)
			return;
		if (!AndroidPlugin.GameServices.isSignedIn())
			return;
		
		// Unlike submitAchievement, this forwards any value, with no threshold check.
		AndroidPlugin.GameServices.Achievements.increment(listAchievements[idAchievement].idAndroid, value);
	}
	
	public int getAchievementIncrementalActualNumber(int idAchievement)
	{
		if (!gameCenter)
			return -1;
		if (!AndroidPlugin.GameServices.isSignedIn())
			return -1;
		
		// Whether disabled, signed out or signed in, the caller gets -1.
		return -1;
	}
	
	public void submitScore(int idLeaderboard, int score)
	{
		if (!gameCenter)
			return;
		
		// Unlike the achievement calls, this submits without checking sign-in first.
		AndroidPlugin.GameServices.Leaderboards.submitScore(listLeaderboards[idLeaderboard].idAndroid, score);
	}

	public void showLeaderboardAchievements()
	{
		if (!gameCenter) return;
		// Fonction inutile sur android (les fonctions separees suivantes suffisent)
	}

	public void showAchievements()
	{
		AndroidPlugin.GameServices.Achievements.show();
	}

	public void showLeaderboards()
	{		
		AndroidPlugin.GameServices.Leaderboards.showAll();
	}

	
	public void GPGSLogin()
	{
		AndroidPlugin.GameServices.signIn();
	}

	public void GPGSLogout()
	{
		AndroidPlugin.GameServices.signOut();
	}
	
	public bool isGameCenterAvailable()
	{
		if (!gameCenter) return false;
		// fonction inutile sur android
		return false;
	}
	
	public bool isSignedIn()
	{
		// This asks the plugin directly on each call, regardless of the gameCenter flag.
		return AndroidPlugin.GameServices.isSignedIn();
	}
	
	#endregion
	#region inApp
	public void initInApp()
	{
		if (!inApp)
			return;
	}
	public void addInApp(string inAppIden)
	{
		if (!inApp)
			return;
		// Créer vos achats intégrés dans iTunes Connect
		// Mettez une des options en free et désactivez les test pour être passés en mode production
	}
	
	public void startInApp()
	{
		if (!inApp)
			return;
	}
	
	public void retrieveInfoInApp()
	{
		if (!inApp)
			return;
	}

	public void showBuyFeature(string featureID, string title, string desc, string developerPayload)
    {
		if (!inApp)
			return;
		// The id is lowercased to match the product ids registered in Awake; developerPayload
		// passes through unchanged.
		Debug.Log("showBuyFeature("+featureID.ToLower()+");");
		AndroidPlugin.Inapp.purchaseItem(featureID.ToLower(),developerPayload);
    }

	public void restorePurchases()
    {
		if (!inApp)
			return;
		AndroidPlugin.Inapp.loadPurchaseDetails();
	}
	
	public void restorePurchaseSilent()
    {
		if (!inApp)
			return;
	}

	public void restorePurchaseDialog()
    {
		if (!inApp)
			return;
    }
	#endregion
	
	public void showFacebook(string idPage)
	{
		// The page id is appended to the mobile page URL as given, with no escaping.
		AndroidPlugin.Core.showBrowser("http://m.facebook.com/"+idPage);
	}
	
	public void showAskShare(string msg, string subject, string title)
	{
		// Same as share, with an empty share URL.
		AndroidPlugin.Core.share(msg, subject, title, "");
	}
	public void share(string msg, string subject, string title, string shareURL)
	{
		AndroidPlugin.Core.share(msg, subject, title, shareURL);
	}
	public void showAbout(string title, string html)
	{
		// The HTML is percent-escaped into a data: URI, so characters such as '#' or '%' reach the
		// browser intact.
		AndroidPlugin.Core.showBrowser("data:text/html," + System.Uri.EscapeDataString(html));
	}
	
	public void saveImageInAlbum(string path, GameObject target, string callback)
	{
		// Only one request is remembered; a second call before completion overwrites the target,
		// callback and path.
		targetSIA = target;
		callbackSIA = callback;
		pathSIA = path;
	}
	
	void OnFinishSaveImageInAlbum(string n)
	{
		if (targetSIA != null)
			targetSIA.SendMessage (callbackSIA, pathSIA, SendMessageOptions.DontRequireReceiver);
		targetSIA = null;
	}
	
	public void showWeb(string title, string url)
	{
		AndroidPlugin.Core.showBrowser(url);
	}
	
	#region Cloud
	public void initCloud()
	{
		if (!cloud)
			return;
		// Cloud data lives in app-state slot 0. The load runs only for a signed-in player, and a
		// load skipped before sign-in is not retried here.
		if(AndroidPlugin.GameServices.isSignedIn()){
			AndroidPlugin.GameServices.AppState.load (0);
		}
	}
	
	public void resetCloud()
	{
		if (!cloud)
			return;
	}
	
	public void saveBoolForCloud(string key, bool val)
	{
		if (!cloud)
			return;
	}
	
	public void saveIntForCloud(string key, int val)
	{
		if (!cloud)
			return;
	}
	
	public void saveStringForCloud(string key, string val)
	{
		if (!cloud)
			return;
	}

	public void saveBytesForCloud(string key, byte[] data, int length)
	{
		if (!cloud)
			return;
	}
	
	public void saveDataForCloud(byte[] data, int length)
	{
		if (!cloud)
			return;
		// This writes to the same slot 0 that initCloud loads, replacing its contents with data.
		AndroidPlugin.GameServices.AppState.updateImmediate (0, data);
	}
	
	public string getPName(){
        return AndroidPlugin.Core.getPackageName();
	}

    public string[] getPackageUser()
    {
		return null;
    }
	
	
	//Parseur totale pour transaction
	public void getTypeInApp(string str, out InAppType type, out string identifier)
	{
		string[] splitString;
		
		splitString = str.Split(new char[] { '/' });
		// The payload format is "type/identifier": "2/gold" yields (InAppType)2 and "gold". In
		// "2/gold/x" the third segment is dropped, a missing slash throws
		// IndexOutOfRangeException, and a non-numeric type throws FormatException.
		type = (InAppType)int.Parse(splitString[0]);
		identifier = splitString[1];
	}
	
	public void transactionOk(string idInApp)
	{
		if(InAppTransaction != null)
		{
			InAppType type;
			string identifier;
			getTypeInApp(idInApp, out type, out identifier);
			InAppTransaction(true, type, identifier);
		}
	}
	
	public void transactionNok(string idInApp)
	{
		if(InAppTransaction != null)
		{
			InAppType type;
			string identifier;
			getTypeInApp(idInApp, out type, out identifier);
			InAppTransaction(false, type, identifier);
		}
	}
	
	/// <summary>
	/// Takes values that are already split, so no parsing happens here.
	/// </summary>
	public void transaction(bool buy, InAppType type, string idInApp)
	{
		if(InAppTransaction != null)
			InAppTransaction(buy, type, idInApp);
	}

	public void retrievePrice(string idInApp)
	{
		string[] splitString;
		
		// Expects "identifier/price": "gold/1.99" sets the price "1.99" on the first entry whose
		// identifier matches exactly and raises InAppPrice. Unmatched ids are ignored, and a
		// payload with no slash throws IndexOutOfRangeException.
		splitString = idInApp.Split(new char[] { '/' });
		
		foreach (InApp inApp in listInApp)
		{
			if (inApp.identifier == splitString[0])
			{
				inApp.price = splitString[1];
				InAppPrice(splitString[0], splitString[1]);
				break;
			}
		}
	}
	
	public void retrievePrice(string idInApp, string price)
	{
		// Unlike the single-argument overload, this only raises the event and never stores the
		// price, so getPrice will not return it.
		if(InAppPrice != null)
			InAppPrice(idInApp, price);
	}
	
	public string getPrice(string idInApp)
	{
		foreach (InApp inApp in listInApp)
		{
			if (inApp.identifier == idInApp)
				return inApp.price;
		}
		// Returns null when no entry matches; the comparison is case-sensitive.
		return null;
	}

	#endregion
	
	#region Callback
	
	public void changeCloudValue(string keyvalue)
	{
		if (CloudChange != null)
			CloudChange(keyvalue);
	}
	
	public void finishChangeCloud(string keyvalue)
	{
		if (CloudFinish != null)
			CloudFinish();
	}

	public void DataCloud(string data)
	{
		// Input that is not base64 throws FormatException before any handler runs.
		byte[] dataD = System.Convert.FromBase64String(data);
		DataCloud(dataD);
	}
	
	public void DataCloud(byte[] data)
	{
		if (CloudData != null)
			CloudData(data);
	}
	
	public void sign()
	{
		if (SignIn != null)
			SignIn();
	}
	
	public string getK(string str)
	{
		return AndroidPlugin.Core.kryp(str);
	}
	
	public string getDK(string str)
	{
		return AndroidPlugin.Core.dkryp(str);
	}

	#endregion
}
