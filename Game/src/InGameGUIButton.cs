/*
 * Handles UI button clicks for both the menu flow on MainHomeCamera and the game on MainScript.
 * Each button instance carries a buttonType, and OnClick switches on it to change home panels,
 * drive game actions, page the tutorial through TutoManager.instance, load scenes from
 * GlobalVariables.scenes, and make store, sharing, sign-in and tracking calls on PluginScript.
 * Most cases reach their component through Camera.main, so a button works only in a scene whose
 * main camera carries the component its case uses. Otherwise GetComponent yields null and the call
 * throws.
 */
using UnityEngine;

public class InGameGUIButton : MonoBehaviour
{
  /// <summary>
  /// OnClick has a case for every value here; None falls to default and does nothing.
  /// </summary>
  public enum enumButtonType
  {
    None,
    Play,
    ReShuffle,
    AskHint,
    DisplayGray,
    UseHintYes,
    UseHintNo,
    UseShuffleYes,
    UseShuffleNo,
    TableSelection,
    MoreGames,
    Pause,
    Zoom,
    UnZoom,
    ResumeGame,
    RestartGame,
    OtherGames,
    MainMenu,
    BackInHome,
    BackInGame,
    GameWinRetry,
    GameWinSelectTable,
    DiffucultyEasy,
    DiffucultyMedium,
    DiffucultyHard,
    NoMoreMatchesEndGame,
    SwitchTiles,
    QuitGameYes,
    QuitGameNo,
    TutoNext,
    TutoPrevious,
    TutoClose,
    DisplayTutorial,
    HomeFacebook,
    HomeZALRIVIANews,
    HomeGameCenter,
    RateTheGame,
    HomeShare,
    RemoveAds,
    RestorePurchase,
    AndroidAchievments,
    AndroidLeaderboard,
    RemoveAdsYes,
    RemoveAdsNo,
    SoundButton,
    PromoButton,
    RestoreYes
  }

  private int loaddingIndex;

  /// <summary>
  /// Both are indexes into GlobalVariables.Instance.scenes. MainMenu and GameWinSelectTable load
  /// homeIndex. gameIndex is only stored in currentLoadingScene by TableSelection.
  /// </summary>
  private int homeIndex = 1;
  private int gameIndex = 2;

  /// <summary>
  /// HomeShare substitutes these short links for %2s. googlClassroom is used when getPName matches
  /// the alternate package id, and googl in every other case.
  /// </summary>
  public static string googl = "http://goo.gl/47pA1";
  public static string googlClassroom = "http://goo.gl/N2wPJl";

  /// <summary>
  /// This is public, so Unity serializes it per object, and each button in a scene carries its own
  /// action.
  /// </summary>
  public enumButtonType buttonType;

  void Start()
  {
  }

  /// <summary>
  /// Gated cases return before cantclickTile when their guard fails, so a refused click leaves
  /// canClickOnTile unchanged.
  /// </summary>
  void OnClick()
  {
    switch (buttonType)
    {
      // Every panel change in this method sets PanelToDisplay first and then calls switchDisplay.
      case enumButtonType.Play:
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Difficulty;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        break;
      case enumButtonType.MoreGames:
				PluginScript.Instance.showMoreGames();
        PluginScript.Instance.track("MoreGames");
        break;
      // Each difficulty is stored in GlobalVariables before the table list is shown, so the later
      // table pick and the retry tracking string both see the chosen value.
      case enumButtonType.DiffucultyEasy:
        GlobalVariables.Instance.currentDifficulty = GlobalVariables.enumDifficulty.Easy;
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.TableSelection;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        PluginScript.Instance.track("Mode/Easy");
        break;
      case enumButtonType.DiffucultyMedium:
        GlobalVariables.Instance.currentDifficulty = GlobalVariables.enumDifficulty.Medium;
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.TableSelection;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        PluginScript.Instance.track("Mode/Medium");
        break;
      case enumButtonType.DiffucultyHard:
        GlobalVariables.Instance.currentDifficulty = GlobalVariables.enumDifficulty.Hard;
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.TableSelection;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        PluginScript.Instance.track("Mode/Hard");
        break;
      // Steps one panel back: TableSelection goes to Difficulty, and Difficulty or popupAchiev
      // goes to Home. Any other panel is left unchanged, but switchDisplay still runs.
      case enumButtonType.BackInHome:
        switch (Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay)
        {
          case MainHomeCamera.enumPanelToDisplay.TableSelection:
            Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Difficulty;
            break;
          case MainHomeCamera.enumPanelToDisplay.Difficulty:
            Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Home;
            break;
          case MainHomeCamera.enumPanelToDisplay.popupAchiev:
            Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Home;
            break;
        }
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        break;
      case enumButtonType.ReShuffle:
        // ReShuffle, AskHint, DisplayGray, Zoom and UnZoom are ignored whenever
        // canClickOptionsButtons returns false.
        if (!Camera.main.GetComponent<MainScript>().canClickOptionsButtons())
          return;
        Camera.main.GetComponent<MainScript>().askReShuffle();
        cantclickTile();
        break;
      // The confirm and cancel buttons for shuffle and hint call the matching valid or cancel
      // method on MainScript. Only the confirming clicks are tracked.
      case enumButtonType.UseShuffleYes:
        Camera.main.GetComponent<MainScript>().validReShuffle();
        PluginScript.Instance.track("Game/Reshuffle");
        break;
      case enumButtonType.UseShuffleNo:
        Camera.main.GetComponent<MainScript>().cancelReShuffle();
        break;
      case enumButtonType.NoMoreMatchesEndGame:
        Camera.main.GetComponent<MainScript>().GameLost();
        PluginScript.Instance.track("GameOver/EndGame");
        break;
      case enumButtonType.AskHint:
        if (!Camera.main.GetComponent<MainScript>().canClickOptionsButtons())
          return;
        Camera.main.GetComponent<MainScript>().askHint();
        cantclickTile();
        break;
      case enumButtonType.UseHintYes:
        Camera.main.GetComponent<MainScript>().validAskHint();
        PluginScript.Instance.track("Game/HintGiven");
        break;
      case enumButtonType.UseHintNo:
        Camera.main.GetComponent<MainScript>().cancelAskHint();
        break;
      case enumButtonType.DisplayGray:
        if (!Camera.main.GetComponent<MainScript>().canClickOptionsButtons())
          return;
        // Toggles the flag by reading DisplayGray and writing back its negation.
        Camera.main.GetComponent<MainScript>().DisplayGray = !Camera.main.GetComponent<MainScript>().DisplayGray;
        cantclickTile();
        break;
      case enumButtonType.TableSelection:
        // The table name comes from the ItemGrid on this same object, so a TableSelection button
        // must also carry that component.
        GlobalVariables.Instance.TableToLoad = transform.GetComponent<ItemGrid>().TableName;
        GlobalVariables.Instance.currentLoadingScene = gameIndex;
        // loaddingIndex is never assigned, so this loads scenes[0], while currentLoadingScene
        // holds gameIndex (2).
        Application.LoadLevel(GlobalVariables.Instance.scenes[loaddingIndex]);
        break;
      case enumButtonType.Pause:
        // Pause reacts only while gameIs equals playing, and it toggles between unPause and
        // Pausing according to isPaused.
        if (Camera.main.GetComponent<MainScript>().gameIs != MainScript.gameStatut.playing)
          return;
        if (Camera.main.GetComponent<MainScript>().isPaused)
        {
          Camera.main.GetComponent<MainScript>().unPause();
        }
        else
        {
          Camera.main.GetComponent<MainScript>().Pausing();
        }
        cantclickTile();
        break;
      case enumButtonType.SwitchTiles:
        // Unlike the other board controls, this is not gated by canClickOptionsButtons.
        Camera.main.GetComponent<MainScript>().switchTilesMaterial(true, true);
        cantclickTile();
        break;
      case enumButtonType.Zoom:
        if (!Camera.main.GetComponent<MainScript>().canClickOptionsButtons())
          return;
        // Zoom and UnZoom pass the same amount, 5, to TBDragOrbitNix.
        Camera.main.GetComponent<TBDragOrbitNix>().Zoom(5);
        cantclickTile();
        break;
      case enumButtonType.UnZoom:
        if (!Camera.main.GetComponent<MainScript>().canClickOptionsButtons())
          return;
        Camera.main.GetComponent<TBDragOrbitNix>().UnZoom(5);
        cantclickTile();
        break;
      case enumButtonType.ResumeGame:
        Camera.main.GetComponent<MainScript>().unPause();
        cantclickTile();
        break;
      case enumButtonType.RestartGame:
        // RestartGame runs before unPause. GameWinRetry repeats this pair and adds tracking, but
        // it does not call cantclickTile.
        Camera.main.GetComponent<MainScript>().RestartGame();
        Camera.main.GetComponent<MainScript>().unPause();
        cantclickTile();
        break;
      case enumButtonType.OtherGames:
				PluginScript.Instance.showOtherGames();
        PluginScript.Instance.track("OtherGames");
        break;
      case enumButtonType.MainMenu:
        Application.LoadLevel(GlobalVariables.Instance.scenes[homeIndex]);
        break;
      case enumButtonType.BackInGame:
        Camera.main.GetComponent<MainScript>().BackTiles();
        break;
      case enumButtonType.GameWinSelectTable:
        // The flag is set in GlobalVariables before loading scenes[homeIndex], the same scene
        // MainMenu loads.
        GlobalVariables.Instance.HomeSelectTableDirect = true;
        Application.LoadLevel(GlobalVariables.Instance.scenes[homeIndex]);
        break;
      case enumButtonType.GameWinRetry:
        Camera.main.GetComponent<MainScript>().RestartGame();
        Camera.main.GetComponent<MainScript>().unPause();
        // The event name joins the enum name and the table name; for example, Hard with
        // TableToLoad X gives Game/Retry/Hard/X.
        PluginScript.Instance.track("Game/Retry/" + GlobalVariables.Instance.currentDifficulty.ToString() + "/" + GlobalVariables.Instance.TableToLoad);
        break;
      case enumButtonType.QuitGameYes:
        Application.Quit();
        break;
      case enumButtonType.QuitGameNo:
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Home;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        break;
      case enumButtonType.TutoNext:
        // The tutorial buttons go through the static TutoManager.instance, which a TutoManager
        // sets in its Start, so one must have started before these are clicked.
        TutoManager.instance.NextTuto();
        break;
      case enumButtonType.TutoPrevious:
        TutoManager.instance.PreviousTuto();
        break;
      case enumButtonType.TutoClose:
        TutoManager.instance.CloseTuto();
        break;
      case enumButtonType.DisplayTutorial:
        Camera.main.GetComponent<MainScript>().displayTuto();
        break;
      case enumButtonType.HomeFacebook:
        // Opens a fixed page in the external browser and then tracks the click.
        Application.OpenURL("https://m.facebook.com/ExampleGameStudio");
        PluginScript.Instance.track("Home/FaceBookButton");
        break;
      case enumButtonType.HomeZALRIVIANews:
				PluginScript.Instance.showNews();
        PluginScript.Instance.track("Home/NewsButton");
        break;
      case enumButtonType.HomeGameCenter:
				
				// When the player is not signed in, the click only tracks and starts the login.
				// The popupAchiev panel opens on a later click, once isSignedIn returns true.
				if(!PluginScript.Instance.isSignedIn())
				{
					PluginScript.Instance.track("Home/GameCenterButton/loggin");
					PluginScript.Instance.GPGSLogin();
				}
				else
				{
        	Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.popupAchiev;
        	Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
				}
        break;
			case enumButtonType.RateTheGame:
				string gpRegular = "market://details?id=com.renrivan.game.Mahjong2";
				string gpClass = "market://details?id=com.renrivan.game.Mahjong2.ClassRoom";
				// The store listing is chosen by comparing getPName with the alternate package id.
				// Any other package name gets the regular listing.
				if(PluginScript.Instance.getPName() == "com.renrivan.game.Mahjong2.ClassRoom")
				{
					Application.OpenURL(gpClass);
				}
				else
				{
					Application.OpenURL(gpRegular);
				}
				
				break;
      case enumButtonType.HomeShare:
        // The share text is filled in from the localized Share template. %1s becomes the localized
        // game name and %2s one of the two short links. app_name is passed for two arguments, and
        // a fixed page link for the last.
        string msg = TextManager.GetText("Share");
        msg = msg.Replace("%1s", TextManager.GetText("Mahjong 2"));
        if(PluginScript.Instance.getPName() == "com.renrivan.game.Mahjong2.ClassRoom")
				{
          msg = msg.Replace("%2s", googlClassroom);
				}
				else
				{
          msg = msg.Replace("%2s", googl);
				}
        PluginScript.Instance.share(msg, TextManager.GetText("app_name"), TextManager.GetText("app_name"), "http://m.gamestudio.example/Mahjong2Classroom");
        PluginScript.Instance.track("Home/Share");
        break;
      case enumButtonType.RemoveAds:
				// RemoveAds and RemoveAdsYes call showBuyFeature with the same purchase name and
				// three empty strings. RemoveAdsYes first calls showGoodJobAfterRemoveAds, and
				// RemoveAdsNo calls only that.
				PluginScript.Instance.showBuyFeature(GlobalVariables.Instance.androidInAppPurchaseName, string.Empty, string.Empty, string.Empty);
        PluginScript.Instance.track("InApp/Open");
        break;
      case enumButtonType.RestorePurchase:
        // Only opens the confirmation panel; restorePurchases itself runs from RestoreYes.
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.dialogRestorePurchases;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        break;
      case enumButtonType.AndroidAchievments:
        PluginScript.Instance.showAchievements();
        break;
      case enumButtonType.AndroidLeaderboard:
        PluginScript.Instance.showLeaderboards();
        break;
      case enumButtonType.RemoveAdsYes:
        Camera.main.GetComponent<MainScript>().showGoodJobAfterRemoveAds();
        PluginScript.Instance.showBuyFeature(GlobalVariables.Instance.androidInAppPurchaseName, string.Empty, string.Empty, string.Empty);
        PluginScript.Instance.track("InAppPopup/Open");
        break;
      case enumButtonType.RemoveAdsNo:
        Camera.main.GetComponent<MainScript>().showGoodJobAfterRemoveAds();
        break;
      case enumButtonType.SoundButton:
        GlobalVariables.Instance.changeSound(true);
        break;
      case enumButtonType.PromoButton:
        PluginScript.Instance.track("Home/OpenPromo");
        // Each build opens the store page of the other package id, and each link carries its own
        // referrer query.
        if(PluginScript.Instance.getPName() == "com.renrivan.game.Mahjong2.ClassRoom")
        {
          Application.OpenURL("market://details?id=com.renrivan.game.Mahjong2&referrer=utm_source%3DHOMEPAGE%26utm_medium%3DMahjong2ClassroomHome%26utm_campaign%3DMahjong2ClassroomHome");
        }
        else
        {
          Application.OpenURL("market://details?id=com.renrivan.game.Mahjong2.ClassRoom&referrer=utm_source%3DHOMEPAGE%26utm_medium%3DMahjong2Home%26utm_campaign%3DMahjong2Home");
        }
        break;
      // Returns home before the restore so the dialog does not stay open while it runs.
      case enumButtonType.RestoreYes:
        Camera.main.GetComponent<MainHomeCamera>().PanelToDisplay = MainHomeCamera.enumPanelToDisplay.Home;
        Camera.main.GetComponent<MainHomeCamera>().switchDisplay();
        PluginScript.Instance.track("Restore/yes");
        PluginScript.Instance.restorePurchases();
        break;
      default:
        break;
    }
  }

  private void cantclickTile()
  {
    // Writes 20 into the main camera's MainScript; every caller is a game-scene action, so that
    // component must be present.
    Camera.main.GetComponent<MainScript>().canClickOnTile = 20;
  }

  void Update()
  {

  }
}
