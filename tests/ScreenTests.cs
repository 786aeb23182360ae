/*
 * Plays the tile game through Play's typed commands and checks panels, materials, the camera and
 * the static MainScript.pieces board. The commands click a named button, tap a tile index, run
 * frames, resize the screen, press a key or send a message. Removed tiles become null on that
 * board. Play.Start opens Home, Play.Game opens a named table for play, and Play.TapPair removes
 * one matching pair. Several tests rewrite tile faces through TileID to force a board state before
 * tapping. Solvable searches removal orders on the live board to prove a deal can be cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using com.unity3d.player;
using Xunit;

/// <summary>
/// The game's screens through the example's typed commands.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Removed tiles are null in MainScript.pieces, so only the non-null entries count as left.
	/// </summary>
	static List<TileScript> Left()
	{
		List<TileScript> tiles = new List<TileScript>();
		foreach (GameObject piece in MainScript.pieces)
			if (piece != null)
				tiles.Add(piece.GetComponent<TileScript>());
		return tiles;
	}

	/// <summary>
	/// Sorted so two boards holding the same faces in different places compare equal, as a shuffle
	/// should leave them.
	/// </summary>
	static List<int> IdsLeft()
	{
		List<int> ids = new List<int>();
		foreach (TileScript tile in Left())
			ids.Add(tile.TileID);
		ids.Sort();
		return ids;
	}

	/// <summary>
	/// Rounds each field to four decimals so float results can be compared with short literals such
	/// as 0.3313.
	/// </summary>
	static double[] Rounded(Rect rect)
	{
		return new double[] { System.Math.Round(rect.x, 4), System.Math.Round(rect.y, 4), System.Math.Round(rect.width, 4), System.Math.Round(rect.height, 4) };
	}

	/// <summary>
	/// Whether the tiles left (all but those gone) can all be removed, trying every order; dead
	/// remembers the boards that can't, by the tiles gone.
	/// </summary>
	static bool Solvable(GameObject[] all, int gone, HashSet<int> dead)
	{
		// gone is a bit mask over indices into all, which limits a board to 31 tiles. All bits set
		// means every tile has been removed.
		if (gone == (1 << all.Length) - 1)
			return true;
		// dead holds the masks already proven unsolvable. Faces stay put during one search, so the
		// mask alone identifies a board state.
		if (dead.Contains(gone))
			return false;
		for (int i = 0; i < all.Length; i++)
			for (int j = i + 1; j < all.Length; j++) {
				// Skips pairs where either tile is already gone.
				if ((gone & (1 << i | 1 << j)) != 0)
					continue;
				TileScript a = all[i].GetComponent<TileScript>(), b = all[j].GetComponent<TileScript>();
				// isFree follows MainScript.pieces: nulling entries frees tiles, as the neighbour
				// test shows. A pair therefore qualifies only when both tiles are unblocked on the
				// board as it now stands and their faces match.
				if (!a.isFree() || !b.isFree() || !a.equal(b))
					continue;
				// The pair is nulled on the live board so the recursive isFree checks see it
				// removed. It is put back from all before the result is used, leaving the board as
				// found whether or not the search succeeds.
				MainScript.pieces[i] = MainScript.pieces[j] = null;
				bool solved = Solvable(all, gone | 1 << i | 1 << j, dead);
				MainScript.pieces[i] = all[i];
				MainScript.pieces[j] = all[j];
				if (solved)
					return true;
			}
		// Every pair was tried from this mask, so the mask is recorded as dead. For example,
		// starting with tiles 12 and 13 gone gives the mask 4096 + 8192 = 12288.
		dead.Add(gone);
		return false;
	}

	[Fact]
	public void StartGoesHomeAndKeepsTheSingletonsAcrossScenes()
	{
		// Play.Start loads Home. The clicks then pick a difficulty and a table, and two frames let
		// the Game scene load.
		Play.Start();
		Assert.Equal("Home", Host.loadedLevel);
		PluginScript plugin = PluginScript.Instance;
		GlobalVariables globals = GlobalVariables.Instance;
		Play.Output("click Play", "click DiffucultyEasy", "click Table1", "frames 2");
		Assert.Equal("Game", Host.loadedLevel);
		// Both singletons must be the same objects after the scene change, and no second
		// GlobalVariables may appear.
		Assert.Same(plugin, PluginScript.Instance);
		Assert.Same(globals, GlobalVariables.Instance);
		Assert.Single(Object.FindObjectsOfType(typeof(GlobalVariables)));
	}

	[Fact]
	public void HomeStepsToATableAndBackAndReopensOnTableSelection()
	{
		Play.Start();
		Play.Output("click Play");
		Assert.True(Play.Active("PanelDifficulty") && !Play.Active("PanelHome"));
		// Choosing a difficulty stores it and moves on to table selection. BackInHome steps back
		// one panel per click.
		Play.Output("click DiffucultyMedium");
		Assert.Equal(GlobalVariables.enumDifficulty.Medium, GlobalVariables.Instance.currentDifficulty);
		Assert.True(Play.Active("PanelTableSelection"));
		Play.Output("click BackInHome");
		Assert.True(Play.Active("PanelDifficulty"));
		Play.Output("click BackInHome");
		Assert.True(Play.Active("PanelHome"));
		Play.Output("click Play", "click DiffucultyHard", "click Table2", "frames 2");
		Assert.Equal("Table2", GlobalVariables.Instance.TableToLoad);
		Assert.Equal(16, MainScript.pieces.Length);
		// After a loss, GameWinSelectTable returns to Home with table selection already open.
		// HomeSelectTableDirect is false once that has happened.
		Play.Main.GameLost();
		Play.Output("click GameWinSelectTable", "frames 1");
		Assert.True(Play.Active("PanelTableSelection") && !Play.Active("PanelHome"));
		Assert.False(GlobalVariables.Instance.HomeSelectTableDirect);
	}

	[Fact]
	public void HomeButtonsReachTheirServices()
	{
		Play.Start();
		// The SoundButton click mutes the listener, and RestorePurchase leaves its dialog open.
		// QuitGameYes shows up as a printed Application.Quit line.
		string printed = Play.Output("click MoreGames", "click OtherGames", "click HomeFacebook", "click HomeZALRIVIANews", "click RateTheGame",
			"click HomeShare", "click RemoveAds", "click PromoButton", "click QuitGameYes", "click SoundButton", "click RestorePurchase");
		Assert.True(Play.Active("DialogRestorePurchases"));
		Assert.Equal(0f, AudioListener.volume);
		printed += Play.Output("click QuitGameNo");
		Assert.True(Play.Active("PanelHome"));
		// Confirming the restore asks for purchase details, and a second SoundButton click sets
		// the volume back to 1.
		printed += Play.Output("click RestorePurchase", "click RestoreYes", "click SoundButton");
		Assert.True(Play.Active("PanelHome"));
		Assert.Equal(1f, AudioListener.volume);
		foreach (string line in new string[] { "Mmusia.showMoreGames()", "Mmusia.showOtherGames()", "OpenURL https://m.facebook.com/", "Mmusia.showNews()",
			"OpenURL market://details?id=", "with me: http://goo.gl/47pA1\", \"Tiles\", \"Tiles\"", "Inapp.purchaseItem(\"remove_ads\"", "ClassRoom&referrer",
			"Application.Quit", "Inapp.loadPurchaseDetails()" })
			Assert.Contains(line, printed);
		// Clicking RemoveAds only starts a purchase, so adsRemoved stays false.
		Assert.False(GlobalVariables.Instance.adsRemoved);
	}

	[Fact]
	public void GameCenterSignsInThenOpensAchievements()
	{
		Play.Start();
		UISprite sprite = GameObject.Find("HomeGameCenter").GetComponent<UISprite>();
		Assert.Equal("Btn_GooglePlayGame_Disabled", sprite.spriteName);
		// The first click signs in and swaps the sprite while staying on Home. Once signed in, the
		// same button opens the achievements popup.
		Play.Output("click HomeGameCenter");
		Assert.True(up.GameServices.signedIn && Play.Active("PanelHome"));
		Assert.Equal("Btn_GooglePlayGame_Enabled", sprite.spriteName);
		string printed = Play.Output("click HomeGameCenter", "click AndroidAchievments", "click AndroidLeaderboard");
		Assert.True(Play.Active("PopupAchiev"));
		Assert.Contains("showAchievements()", printed);
		Assert.Contains("showLeaderboards()", printed);
	}

	[Fact]
	public void TapsCountOnceTheCameraArrivesAndOnlyOnFreeTiles()
	{
		Play.Start();
		// A tap right after the scene loads is ignored. 240 frames let the camera arrive, and taps
		// count after that.
		Play.Output("click Play", "click DiffucultyEasy", "click Table1", "frames 2", "tap 6");
		Assert.False(Play.Tile(6).selected);
		// Tile 0 is blocked until tiles 6 and 7 are gone, so tapping it selects nothing.
		Play.Output("frames 240", "tap 0");
		Assert.False(Play.Tile(0).selected);
		Play.Output("tap 6");
		Assert.True(Play.Tile(6).selected);
		// Tapping a selected tile deselects it. Tapping 6 then 7 removes both.
		Play.Output("tap 6");
		Assert.False(Play.Tile(6).selected);
		Play.Output("tap 6", "tap 7");
		Assert.Null(MainScript.pieces[6]);
		Assert.Null(MainScript.pieces[7]);
		// With 6 and 7 gone, tile 0 is free. Giving tiles 0 and 2 different faces makes the second
		// tap move the selection to tile 2 instead of removing a pair.
		Play.Tile(0).TileID = 1;
		Play.Tile(2).TileID = 2;
		Play.Output("tap 0", "tap 2");
		Assert.True(Play.Tile(2).selected && !Play.Tile(0).selected);
	}

	[Fact]
	public void WholeTableWinsWithAchievementsThenRemoveAdsAndRetry()
	{
		// Table1 holds 8 tiles, so four pairs clear it. Signing in first lets the win record
		// achievements.
		Play.Game("Table1");
		PluginScript.Instance.GPGSLogin();
		for (int i = 0; i < 4; i++)
			Play.TapPair();
		Assert.Equal(MainScript.gameStatut.win, Play.Main.gameIs);
		List<Achievement> list = PluginScript.Instance.listAchievements;
		// Entries are picked by position in PluginScript's achievement list, so reordering that
		// list changes what these checks expect.
		Assert.Equal(new string[] { list[0].idAndroid, list[11].idAndroid, list[12].idAndroid, list[13].idAndroid }, up.GameServices.unlocked);
		Assert.Equal(1, up.GameServices.steps[list[6].idAndroid]);
		// With ads not removed, the win shows PopupRemoveAds. Accepting starts the purchase and
		// leaves the GoodJob panel showing.
		Assert.True(Play.Active("PopupRemoveAds"));
		Assert.Contains("Inapp.purchaseItem(\"remove_ads\"", Play.Output("click RemoveAdsYes"));
		Assert.True(Play.Active("PanelGoodJob") && !Play.Active("PopupRemoveAds"));
		// Retry deals the table again with all 8 tiles.
		Play.Output("click GameWinRetry");
		Assert.Equal(MainScript.gameStatut.playing, Play.Main.gameIs);
		Assert.Equal(8, Left().Count);
	}

	[Fact]
	public void BoughtRemoveAdsHidesTheBannerAndSkipsThePopup()
	{
		Play.Game("Table1");
		string paid = "{\"productId\":\"remove_ads\",\"verified\":true}";
		// The typed send command reports this message as not sent, so the following messages go
		// through UnitySendMessage directly.
		Assert.Contains("not sent", Play.Output("send AndroidEventHandler onPurchase " + paid));
		// A purchase without verified changes nothing: the banner stays shown and adsRemoved stays
		// false.
		UnityPlayer.UnitySendMessage("AndroidEventHandler", "onPurchase", "{\"productId\":\"remove_ads\"}");
		Assert.True(up.Adskit.views[0].visible && !GlobalVariables.Instance.adsRemoved);
		// The paid answer that the store stand-in never gives.
		UnityPlayer.UnitySendMessage("AndroidEventHandler", "onPurchase", paid);
		// The verified purchase hides banner 0. On the next win, PopupRemoveAds is skipped.
		Assert.False(up.Adskit.views[0].visible);
		for (int i = 0; i < 4; i++)
			Play.TapPair();
		Assert.True(Play.Active("PanelGoodJob") && !Play.Active("PopupRemoveAds"));
	}

	[Fact]
	public void NoMoreMatchesEndsInALoss()
	{
		Play.Game("Table1");
		PluginScript.Instance.GPGSLogin();
		// Tiles 0 to 5 get faces 1 to 6, and tiles 6 and 7 share face 7. Once that pair goes, no
		// two remaining tiles match, which raises PopupNoMoreMatches.
		for (int i = 0; i < 8; i++)
			Play.Tile(i).TileID = i < 6 ? i + 1 : 7;
		Play.Output("tap 6", "tap 7");
		Assert.True(Play.Active("PopupNoMoreMatches"));
		// Ending from the popup counts as a loss: it unlocks entry 7 and adds one step to entry
		// 10.
		Play.Output("click NoMoreMatchesEndGame");
		Assert.Equal(MainScript.gameStatut.lost, Play.Main.gameIs);
		Assert.True(Play.Active("PanelGameOver") && !Play.Active("PopupNoMoreMatches"));
		List<Achievement> list = PluginScript.Instance.listAchievements;
		Assert.Equal(new string[] { list[7].idAndroid }, up.GameServices.unlocked);
		Assert.Equal(1, up.GameServices.steps[list[10].idAndroid]);
	}

	[Fact]
	public void HintMarksAFreeEqualPair()
	{
		Play.Game("Table2");
		// Declining the hint selects nothing. Accepting marks two free tiles with matching faces
		// in the red material.
		Play.Output("click AskHint");
		Assert.True(Play.Active("PopupHint"));
		Play.Output("click UseHintNo");
		Assert.False(Play.Active("PopupHint"));
		Assert.DoesNotContain(Left(), delegate(TileScript tile) { return tile.selected; });
		Play.Output("click AskHint", "click UseHintYes");
		List<TileScript> marked = Left().FindAll(delegate(TileScript tile) { return tile.selected; });
		Assert.Equal(2, marked.Count);
		Assert.True(marked[0].equal(marked[1]) && marked[0].isFree() && marked[1].isFree());
		Assert.Equal("TilesARed", marked[0].mr2.material.name);
	}

	[Fact]
	public void ReshuffleDealsTheFacesLeftSoTheBoardClears()
	{
		Play.Game("Table2");
		// Each face on two tiles; once 12 and 13 go, the free tiles 0, 3, 14 and 15 all differ.
		int[] faces = { 3, 3, 4, 4, 5, 5, 6, 6, 1, 7, 7, 2, 8, 8, 1, 2 };
		for (int i = 0; i < faces.Length; i++)
			Play.Tile(i).TileID = faces[i];
		Play.Output("tap 12", "tap 13");
		Assert.True(Play.Active("PopupNoMoreMatches"));
		// before holds the sorted faces of the 14 tiles left, for comparison after each shuffle.
		List<int> before = IdsLeft();
		Play.Output("click ReShuffle");
		Assert.True(Play.Active("PopupShuffle"));
		Play.Output("click UseShuffleNo");
		// Ten rounds follow. After 20 frames, each shuffle must have closed both popups and kept
		// the same faces. Solvable must also prove the new board can be cleared with 12 and 13
		// already gone.
		for (int shuffle = 0; shuffle < 10; shuffle++) {
			Play.Output("click ReShuffle", "click UseShuffleYes", "frames 20");
			Assert.False(Play.Active("PopupShuffle") || Play.Active("PopupNoMoreMatches"));
			Assert.Equal(before, IdsLeft());
			Assert.True(Solvable((GameObject[])MainScript.pieces.Clone(), 1 << 12 | 1 << 13, new HashSet<int>()));
		}
		// 14 tiles remain, so seven pairs finish the game.
		for (int i = 0; i < 7; i++)
			Play.TapPair();
		Assert.Equal(MainScript.gameStatut.win, Play.Main.gameIs);
	}

	[Fact]
	public void BackPutsTheLastPairBack()
	{
		Play.Game("Table1");
		// TapPair returns the indices of the removed pair. BackInGame after a shuffle puts that
		// pair back as free tiles and the count back to 8.
		int[] pair = Play.TapPair();
		Play.Output("click ReShuffle", "click UseShuffleYes", "click BackInGame");
		Assert.True(Play.Tile(pair[0]).isFree() && Play.Tile(pair[1]).isFree());
		Assert.Equal(8, Left().Count);
	}

	[Fact]
	public void DisplayGrayGreysTheBlockedTilesAsTheBoardChanges()
	{
		Play.Game("Table1");
		// DisplayGray paints blocked tiles gray. Tile 0 sits under 6 and 7, and tile 6 is free.
		Play.Output("click DisplayGray");
		Assert.Equal(new string[] { "TilesGray", "TilesA" }, new string[] { Play.Tile(0).mr2.material.name, Play.Tile(6).mr2.material.name });
		// Removing 6 and 7 frees tile 0 and leaves tile 1 blocked by it, and the colours follow. A
		// second click turns gray off.
		Play.Output("frames 20", "tap 6", "tap 7");
		Assert.Equal(new string[] { "TilesA", "TilesGray" }, new string[] { Play.Tile(0).mr2.material.name, Play.Tile(1).mr2.material.name });
		Play.Output("click DisplayGray");
		Assert.Equal("TilesA", Play.Tile(1).mr2.material.name);
	}

	[Fact]
	public void SwitchTilesChangesTheFaceSet()
	{
		Play.Game("Table1");
		// Each click toggles the face set between TilesA and TilesB.
		Play.Output("click SwitchTiles");
		Assert.Equal("TilesB", Play.Tile(0).mr2.material.name);
		Play.Output("click SwitchTiles");
		Assert.Equal("TilesA", Play.Tile(0).mr2.material.name);
	}

	[Fact]
	public void PauseResumesRestartsAndLeaves()
	{
		Play.Game("Table1");
		Play.Output("click Pause");
		Assert.True(Play.Main.isPaused && Play.Active("PauseMenu"));
		// Escape resumes from the pause menu.
		Play.Output("key Escape");
		Assert.False(Play.Main.isPaused);
		// While the list is open, Escape does not resume and the banner is hidden. Closing the
		// list and resuming shows the banner again after 20 frames.
		Play.Output("click Pause", "send PauseMenu ZALRIVIAListOpen", "key Escape");
		Assert.True(Play.Main.isPaused);
		Assert.False(up.Adskit.views[0].visible);
		Play.Output("send PauseMenu ZALRIVIAListClose", "click ResumeGame", "frames 20");
		Assert.True(up.Adskit.views[0].visible);
		Assert.False(Play.Main.isPaused);
		Play.TapPair();
		// RestartGame deals all 8 tiles again and unpauses. MainMenu then loads Home.
		Play.Output("click Pause", "click RestartGame");
		Assert.Equal(8, Left().Count);
		Assert.False(Play.Main.isPaused);
		Play.Output("click Pause", "click MainMenu");
		Assert.Equal("Home", Host.loadedLevel);
	}

	[Fact]
	public void ZoomStaysWithinLimitsAndRotationMovesTheCamera()
	{
		Play.Game("Table1");
		Transform camera = Camera.main.transform;
		TBDragOrbitNix orbit = camera.GetComponent<TBDragOrbitNix>();
		float start = Vector3.Distance(camera.position, orbit.target);
		// One Zoom click moves the camera 5 units closer. Ten UnZoom clicks stop at 1.5 times the
		// starting distance.
		Play.Output("click Zoom");
		Assert.Equal(start - 5, Vector3.Distance(camera.position, orbit.target), 3);
		for (int i = 0; i < 10; i++)
			Play.Output("click UnZoom");
		Assert.Equal(start * 1.5f, Vector3.Distance(camera.position, orbit.target), 3);
		float y = camera.position.y;
		// Turning to 800×480 divides the camera height by the aspect 800/480 ≈ 1.667. It also
		// resets maxDistance to 1.5 times the new distance.
		Play.Output("screen 800 480 240", "frames 2");
		Assert.Equal(y / (800 / 480f), camera.position.y, 3);
		Assert.Equal(Vector3.Distance(camera.position, orbit.target) * 1.5f, orbit.maxDistance, 3);
	}

	[Fact]
	public void TutorialStepsAndTurnsItsArrowWithTheScreen()
	{
		Play.Game("Table1");
		// The tutorial opens on its first page with no Previous button. Four Next clicks reach the
		// last page, where Next is hidden.
		Play.Output("click DisplayTutorial");
		Assert.True(Play.Active("Texture1FingerMove") && !Play.Active("TutoPrevious"));
		Play.Output("click TutoNext", "click TutoNext", "click TutoNext", "click TutoNext");
		Assert.True(Play.Active("TextureTiles") && Play.Active("TextureTilesArrowPortrait") && !Play.Active("TutoNext"));
		// Landscape swaps the arrow and sets the UIRoot manualHeight to the screen height, 480.
		Play.Output("screen 800 480 240");
		Assert.True(Play.Active("TextureTilesArrowLandscape") && !Play.Active("TextureTilesArrowPortrait"));
		Assert.Equal(480, GameObject.Find("Tutorial").GetComponent<UIRoot>().manualHeight);
		// Back to the start's shape: the portrait arrow comes back.
		Play.Output("screen 480 800 240");
		Assert.True(Play.Active("TextureTilesArrowPortrait") && !Play.Active("TextureTilesArrowLandscape"));
		// Previous steps back one page from the last.
		Play.Output("click TutoPrevious");
		Assert.True(Play.Active("Texture2FingersPinch"));
		Play.Output("click TutoClose");
		Assert.False(Play.Active("Tutorial"));
	}

	[Fact]
	public void OrientationPicksTheGuiAndRatioFixBoxesTheCameras()
	{
		Play.Game("Table1");
		Assert.True(Play.Active("GUIBasePortrait") && !Play.Active("GUIBaseLandscape"));
		// At 480×800 the camera is boxed to 16:9. Its height is 0.3375 × 800 = 270 px for the full
		// 480 px width, centred at y = (1 − 0.3375) / 2 ≈ 0.3313.
		Assert.Equal(new double[] { 0, 0.3313, 1, 0.3375 }, Rounded(Camera.main.rect));
		Play.Output("screen 1280 480 160", "frames 2");
		Assert.True(Play.Active("GUIBaseLandscape") && !Play.Active("GUIBasePortrait"));
		// The rect is checked after reloading the table at 1280×480. A width of 0.6667 × 1280 ≈
		// 853 px over 480 px is again 16:9, centred at x = (1 − 0.6667) / 2 ≈ 0.1667.
		Play.Output("click Pause", "click MainMenu", "click Play", "click DiffucultyEasy", "click Table1", "frames 3");
		Assert.Equal(new double[] { 0.1667, 0, 0.6667, 1 }, Rounded(Camera.main.rect));
	}

	[Fact]
	public void PubChooserClassesDevicesByScreenAndTheStartAddsTheirBanner()
	{
		int[][] screens = { new int[] { 480, 800, 240 }, new int[] { 600, 1024, 160 }, new int[] { 800, 1280, 160 } };
		List<PubChooser.DeviceType> types = new List<PubChooser.DeviceType>();
		List<string> banners = new List<string>();
		// Each screen size gets an empty view list and a new Program.Start, which must add exactly
		// one banner matching the device type.
		foreach (int[] screen in screens) {
			up.Adskit.views.Clear();
			Host.SetScreen(screen[0], screen[1], screen[2]);
			Program.Start();
			types.Add(PubChooser.getDeviceType());
			banners.Add(Assert.Single(up.Adskit.views).id);
		}
		// The default 480×800 screen is put back for later tests.
		Host.SetScreen(480, 800, 240);
		Assert.Equal(new PubChooser.DeviceType[] { PubChooser.DeviceType.Phone, PubChooser.DeviceType.SmallTablet, PubChooser.DeviceType.BigTablet }, types);
		Assert.Equal(new string[] { "banner", "leaderboard", "smartbanner" }, banners);
	}

	[Fact]
	public void LayoutLoadsAShippedBigEndianTable()
	{
		Layout layout = new Layout("Table1");
		layout.load();
		Assert.Equal(8, layout.coords.Length);
		Layout.Coord top = layout.coords[6];
		Assert.Equal(new float[] { 26 / 40f * 2.1f - 15, -1.1f, 19 / 50f * 3.1f - 20 }, new float[] { top.x, top.y, top.z });
		Assert.Equal(new int[] { 6 }, layout.coords[0].d[4].file);
		Assert.Equal(new int[] { 7 }, top.d[2].file);
		// Each swap reverses byte order: 0x0102 becomes 0x0201, and the short 0xFEFF (−257)
		// becomes 0xFFFE, which is −2.
		Assert.Equal(new object[] { (ushort)0x0201, 0x04030201u, (short)-2 }, new object[] { Endian.SwapUInt16(0x0102), Endian.SwapUInt32(0x01020304), Endian.SwapInt16(unchecked((short)0xFEFF)) });
	}

	[Fact]
	public void TilesAreFreeByTheirNeighboursAndMatchByGroup()
	{
		Play.Game("Table1");
		// Tile 0 is freed only once both 6 and 7 are gone, and tile 1 only once 0 is gone.
		Assert.False(Play.Tile(0).isFree());
		MainScript.pieces[6] = MainScript.pieces[7] = null;
		Assert.True(Play.Tile(0).isFree());
		Assert.False(Play.Tile(1).isFree());
		MainScript.pieces[0] = null;
		Assert.True(Play.Tile(1).isFree());
		TileScript a = Play.Tile(1), b = Play.Tile(2);
		// Each row holds two IDs and whether they should match. Equal IDs match, and some distinct
		// IDs such as 35 and 38, or 42 and 39, match too, while 38 and 39 do not.
		int[][] pairs = { new int[] { 5, 5, 1 }, new int[] { 5, 6, 0 }, new int[] { 35, 38, 1 }, new int[] { 38, 39, 0 }, new int[] { 42, 39, 1 } };
		foreach (int[] pair in pairs) {
			a.TileID = pair[0];
			b.TileID = pair[1];
			Assert.Equal(pair[2] == 1, a.equal(b));
		}
		// The cell's bottom-left corner in the 6 by 7 atlas: the first ID top left, the last bottom right.
		a.TileID = 1;
		Vector2 first = a.PlaneObj.GetComponent<MeshFilter>().mesh.uv[1];
		a.TileID = 42;
		Vector2 last = a.PlaneObj.GetComponent<MeshFilter>().mesh.uv[1];
		// ID 1's cell has its bottom edge at 6/7 ≈ 0.8571 from the atlas foot, and ID 42's cell
		// has its left edge at 5/6 ≈ 0.8333 across. The Rect is built only to reuse Rounded on the
		// four values.
		Assert.Equal(new double[] { 0, 0.8571, 0.8333, 0 }, Rounded(new Rect(first.x, first.y, last.x, last.y)));
	}

	[Fact]
	public void EveryDealCanBeSolved()
	{
		Play.Game("Table2");
		// Twenty restarts of Table2 follow, each deal checked from an empty mask. Each Solvable
		// call gets a fresh dead set because the faces change between deals.
		for (int deal = 0; deal < 20; deal++) {
			Assert.True(Solvable((GameObject[])MainScript.pieces.Clone(), 0, new HashSet<int>()));
			Play.Main.RestartGame();
		}
	}
}
