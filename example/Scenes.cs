/*
 * Builds each scene by code for the host: Register hands the three scene names and their builder
 * methods to Host. Loading makes the PluginScript and GlobalVariables objects with their fields
 * filled in, then adds LoadingScript. Home and Game each make a tagged main camera, add their
 * scripts and build the button panels those scripts hold. Panel, the two Child overloads and
 * Hidden do the building: every button is a child named after its InGameGUIButton type, so
 * GameObject.Find and Program's click command reach it by that name. Hidden deactivates a panel
 * only after the panel and its references are set up.
 */
using UnityEngine;
using AndroidPlugin;
using Button = InGameGUIButton.enumButtonType;

/// <summary>
/// The host's part: what Unity's saved scenes would hold, built by code with the Inspector fields
/// set. Popups and panels that a scene keeps hidden are made inactive.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.RegisterScene ("Loading", Loading);
		Host.RegisterScene ("Home", Home);
		Host.RegisterScene ("Game", Game);
	}

	/// <summary>
	/// scenes[0]: the two objects that live across scenes, and the script that moves on.
	/// </summary>
	public static void Loading ()
	{
		PluginScript plugin = new GameObject ("PluginScript").AddComponent<PluginScript> ();
		plugin.mmusia = plugin.inApp = plugin.tracker = plugin.gameCenter = plugin.pub = plugin.cloud = true;
		plugin.idApp = "1";
		InApp product = new InApp ();
		product.identifier = "remove_ads";
		// Lower case, the same text as globals.androidInAppPurchaseName below, so both refer to
		// one product.
		plugin.listInApp.Add (product);
		// One banner per device class that PluginScript.initPub takes: phone, small and big tablet.
		foreach (Adskit.AdType type in new Adskit.AdType[] { Adskit.AdType.BANNER, Adskit.AdType.LEADERBOARD, Adskit.AdType.SMARTBANNER }) {
			PubAndroid banner = new PubAndroid ();
			// The type name in lower case gives the identifiers "banner", "leaderboard" and
			// "smartbanner".
			banner.identifier = type.ToString ().ToLower ();
			banner.provider = Adskit.AdProvider.ADMOBMEDIATION;
			banner.type = type;
			banner.posX = Adskit.AdPos.CENTER_HORIZONTAL;
			banner.posY = Adskit.AdPos.BOTTOM;
			plugin.listPubAndroid.Add (banner);
		}

		GlobalVariables globals = new GameObject ("GlobalVariables").AddComponent<GlobalVariables> ();
		// Same order as the Register calls, so index 0 is "Loading", 1 "Home", 2 "Game".
		globals.scenes = new string[] { "Loading", "Home", "Game" };
		globals.androidInAppPurchaseName = "remove_ads";
		globals.CubeBaseMat = new Material ("CubeBase");
		globals.CubeRedMat = new Material ("CubeRed");
		globals.PlaneBaseMat = new Material ("TilesA");
		globals.PlaneRedMat = new Material ("TilesARed");
		globals.PlaneBaseMatOther = new Material ("TilesB");
		globals.PlaneRedMatOther = new Material ("TilesBRed");
		globals.PlaneGrayMat = new Material ("TilesGray");

		// Created after PluginScript and GlobalVariables, so both objects already exist when
		// LoadingScript is added.
		new GameObject ("Loading").AddComponent<LoadingScript> ();
	}

	public static void Home ()
	{
		MainHomeCamera home = MainCamera ().AddComponent<MainHomeCamera> ();
		// Built before the panels array because its table buttons are added below; each is a
		// TableSelection button renamed to its table, since Child alone would name both
		// "TableSelection".
		GameObject tables = Panel ("PanelTableSelection", Button.BackInHome);
		foreach (string table in new string[] { "Table1", "Table2" }) {
			GameObject tableButton = Child (Button.TableSelection, tables);
			tableButton.name = table;
			tableButton.AddComponent<ItemGrid> ().TableName = table;
		}
		home.panels = new GameObject[] {
			Panel ("PanelHome", Button.Play, Button.MoreGames, Button.OtherGames, Button.HomeFacebook, Button.HomeZALRIVIANews,
				Button.HomeGameCenter, Button.RateTheGame, Button.HomeShare, Button.RemoveAds, Button.RestorePurchase,
				Button.SoundButton, Button.PromoButton, Button.QuitGameYes, Button.QuitGameNo),
			Panel ("PanelDifficulty", Button.DiffucultyEasy, Button.DiffucultyMedium, Button.DiffucultyHard, Button.BackInHome),
			tables,
			Panel ("PopupAchiev", Button.AndroidAchievments, Button.AndroidLeaderboard, Button.BackInHome),
			Panel ("DialogRestorePurchases", Button.RestoreYes, Button.QuitGameNo)
		};
		// Finds the object Panel made for Button.HomeGameCenter by its type name; this only works
		// after PanelHome is built and while it is active, otherwise Find gives null and the next
		// line throws.
		GameObject gameCenter = GameObject.Find ("HomeGameCenter");
		// Both components go on the same object, and the GameCenterButton's sprite field points at
		// that UISprite.
		gameCenter.AddComponent<GameCenterButton> ().sprite = gameCenter.AddComponent<UISprite> ();
	}

	public static void Game ()
	{
		GameObject camera = MainCamera ();
		// The target set below is (-12, 0, -17), so the camera starts sqrt(60² + 40²) ≈ 72.1 away;
		// if it is still here at the first zoom, TBDragOrbitNix sets its limits to about 36.1 and
		// 108.2.
		camera.transform.position = new Vector3 (-12, 60, -57);
		MainScript main = camera.AddComponent<MainScript> ();
		camera.AddComponent<StartCameraAnim> ();
		camera.AddComponent<TBDragOrbitNix> ().target = new Vector3 (-12, 0, -17);
		camera.AddComponent<ResizeCamera> ();
		camera.AddComponent<RatioFix> ();
		new GameObject ("PositionCamera").transform.position = new Vector3 (-12, 30, -27);

		// The HUD stays active, unlike the popups below.
		Panel ("HUD", Button.Pause, Button.AskHint, Button.ReShuffle, Button.DisplayGray, Button.SwitchTiles,
			Button.Zoom, Button.UnZoom, Button.BackInGame, Button.DisplayTutorial);
		// Hidden returns its argument, so each popup is stored in MainScript and deactivated,
		// children included, in one step.
		main.PopupHint = Hidden (Panel ("PopupHint", Button.UseHintYes, Button.UseHintNo));
		main.PopupShuffle = Hidden (Panel ("PopupShuffle", Button.UseShuffleYes, Button.UseShuffleNo));
		main.PopupNoMoreMatches = Hidden (Panel ("PopupNoMoreMatches", Button.NoMoreMatchesEndGame));
		main.PopupRemoveAds = Hidden (Panel ("PopupRemoveAds", Button.RemoveAdsYes, Button.RemoveAdsNo));
		main.PanelGoodJob = Hidden (Panel ("PanelGoodJob", Button.GameWinRetry, Button.GameWinSelectTable));
		main.PanelGameOver = Hidden (Panel ("PanelGameOver", Button.GameWinRetry, Button.GameWinSelectTable));
		// Stored and given PauseLayout first, then hidden with all its buttons, the same end state
		// as the popups above.
		main.PauseMenu = Panel ("PauseMenu", Button.ResumeGame, Button.RestartGame, Button.MainMenu);
		main.PauseMenu.AddComponent<PauseLayout> ();
		Hidden (main.PauseMenu);

		GameObject tutorial = Panel ("Tutorial", Button.TutoClose);
		tutorial.AddComponent<UIRoot> ();
		TutoManager tuto = tutorial.AddComponent<TutoManager> ();
		tuto.Texture1FingerMove = Child ("Texture1FingerMove", tutorial);
		tuto.Texture2FingersHorizontal = Child ("Texture2FingersHorizontal", tutorial);
		tuto.Texture2FingersVertical = Child ("Texture2FingersVertical", tutorial);
		tuto.Texture2FingersPinch = Child ("Texture2FingersPinch", tutorial);
		tuto.TextureTiles = Child ("TextureTiles", tutorial);
		tuto.TextureTilesArrowPortrait = Child ("TextureTilesArrowPortrait", tutorial);
		tuto.TextureTilesArrowLandscape = Child ("TextureTilesArrowLandscape", tutorial);
		tuto.ButtonPreviousTuto = Child (Button.TutoPrevious, tutorial);
		tuto.ButtonNextTuto = Child (Button.TutoNext, tutorial);
		// The tutorial camera is a child of the tutorial panel on layer 10, so Hidden below
		// deactivates it with the panel.
		GameObject tutoCamera = Child ("CameraTuto", tutorial);
		tutoCamera.layer = 10;
		tuto.CameraTuto = tutoCamera.AddComponent<Camera> ();
		// Runs after every TutoManager field is set, so its textures, buttons and camera all end
		// inactive along with the panel.
		main.Tutorial = Hidden (tutorial);

		GameObject gui = new GameObject ("GUI");
		// The GUI object and both layout roots stay active; neither root is hidden here.
		GameOrientationManager orientation = gui.AddComponent<GameOrientationManager> ();
		orientation.GUIBaseLandscape = Child ("GUIBaseLandscape", gui);
		orientation.GUIBasePortrait = Child ("GUIBasePortrait", gui);
	}

	private static GameObject MainCamera ()
	{
		GameObject camera = new GameObject ("Main Camera");
		// The MainCamera tag is what Unity's Camera.main looks for.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	/// <summary>
	/// A panel holding one button object per type, each named after its type.
	/// </summary>
	private static GameObject Panel (string name, params Button[] buttons)
	{
		// Each type gives one child, e.g. Button.Play makes an object "Play" holding an
		// InGameGUIButton whose buttonType is Play.
		GameObject panel = new GameObject (name);
		foreach (Button type in buttons)
			Child (type, panel);
		return panel;
	}

	private static GameObject Child (Button type, GameObject parent)
	{
		GameObject button = Child (type.ToString (), parent);
		button.AddComponent<InGameGUIButton> ().buttonType = type;
		return button;
	}

	private static GameObject Child (string name, GameObject parent)
	{
		GameObject child = new GameObject (name);
		// Parenting is what lets SetActiveRecursively in Hidden reach this child.
		child.transform.parent = parent.transform;
		return child;
	}

	private static GameObject Hidden (GameObject panel)
	{
		// Deactivates the panel and every descendant; inactive objects are not found by
		// GameObject.Find, so Program's click command cannot reach these buttons while they are
		// hidden.
		panel.SetActiveRecursively (false);
		return panel;
	}
}
