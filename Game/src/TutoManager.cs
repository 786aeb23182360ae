/*
 * Runs a paged tutorial overlay. step selects which texture and which of the Previous and Next
 * buttons are shown. NextTuto and PreviousTuto move step along a fixed order and call switchTuto
 * to redraw, and CloseTuto deactivates the whole object. The first instance to start becomes the
 * static instance that the UI buttons use. Each frame, Update also fits the UIRoot height to the
 * orientation and swaps the tile arrow when the screen shape changes.
 */
using UnityEngine;

public class TutoManager : MonoBehaviour
{
  public enum enumStep
  {
    None,
    Tuto1FingerMove,
    Tuto2FingersHorizontal,
    Tuto2FingersVertical,
    Tuto2FingersPinch,
    TutoTiles,
    NoMore
  }

  public GameObject Texture1FingerMove;
  public GameObject Texture2FingersHorizontal;
  public GameObject Texture2FingersVertical;
  public GameObject Texture2FingersPinch;
  public GameObject TextureTiles;
  public GameObject TextureTilesArrowPortrait;
  public GameObject TextureTilesArrowLandscape;

  /// <summary>
  /// Start draws whatever value this holds, so an inspector value shows that page first; initTuto
  /// restarts at the first page.
  /// </summary>
  public enumStep step;

  public Camera CameraTuto;
  public GameObject ButtonPreviousTuto;
  public GameObject ButtonNextTuto;

  private static TutoManager _instance;
  public static TutoManager instance
  {
    get
    {
      return _instance;
    }
    set
    {
      _instance = value;
    }
  }

  private float ratio;

  /// <summary>
  /// Ratio is first stored here; Update stores each new screen shape, so the arrow is swapped at
  /// every rotation.
  /// </summary>
  void Start()
  {
    // Only the first TutoManager to start registers; later ones still run but cannot be reached
    // through instance.
    if (_instance == null)
      _instance = this;
    ratio = Screen.width / (float)Screen.height;
    switchTuto();
  }

  void Update()
  {
    // This runs every frame: landscape uses a manual height of 480, and portrait or square uses
    // 800.
    if (Screen.width > Screen.height)
      GetComponent<UIRoot>().manualHeight = 480;
    else
      GetComponent<UIRoot>().manualHeight = 800;

    float ratioTMP = Screen.width / (float)Screen.height;
    if (ratio != ratioTMP)
    {
      ratio = ratioTMP;
      // Outside TutoTiles, a shape change only updates ratio; switchTuto picks the arrow when that
      // step is entered.
      if (step == enumStep.TutoTiles)
      {
        if (Screen.width > Screen.height)
        {
          TextureTilesArrowLandscape.SetActiveRecursively(true);
          TextureTilesArrowPortrait.SetActiveRecursively(false);
        }
        else
        {
          TextureTilesArrowLandscape.SetActiveRecursively(false);
          TextureTilesArrowPortrait.SetActiveRecursively(true);
        }
      }
    }
   }

  public void initTuto()
  {
    step = enumStep.Tuto1FingerMove;
    switchTuto();
  }

  public void NextTuto()
  {
    switch (step)
    {
      // None and Tuto1FingerMove both lead to the horizontal page. TutoTiles goes to NoMore, which
      // has no case, so a further Next leaves it there.
      case enumStep.None:
      case enumStep.Tuto1FingerMove:
        step = enumStep.Tuto2FingersHorizontal;
        break;
      case enumStep.Tuto2FingersHorizontal:
        step = enumStep.Tuto2FingersVertical;
        break;
      case enumStep.Tuto2FingersVertical:
        step = enumStep.Tuto2FingersPinch;
        break;
      case enumStep.Tuto2FingersPinch:
        step = enumStep.TutoTiles;
        break;
      case enumStep.TutoTiles:
        step = enumStep.NoMore;
        break;
    }
    switchTuto();
  }

  public void PreviousTuto()
  {
    switch (step)
    {
      // Going back from the first page lands on None, which switchTuto draws exactly like the
      // first page.
      case enumStep.None:
      case enumStep.Tuto1FingerMove:
        step = enumStep.None;
        break;
      case enumStep.Tuto2FingersHorizontal:
        step = enumStep.Tuto1FingerMove;
        break;
      case enumStep.Tuto2FingersVertical:
        step = enumStep.Tuto2FingersHorizontal;
        break;
      case enumStep.Tuto2FingersPinch:
        step = enumStep.Tuto2FingersVertical;
        break;
      case enumStep.TutoTiles:
        step = enumStep.Tuto2FingersPinch;
        break;
    }
    switchTuto();
  }

  public void switchTuto()
  {
    // All seven textures are hidden first, so only one page and at most one arrow show. The two
    // buttons are not reset here; each named step sets both of them.
    Texture1FingerMove.SetActiveRecursively(false);
    Texture2FingersHorizontal.SetActiveRecursively(false);
    Texture2FingersVertical.SetActiveRecursively(false);
    Texture2FingersPinch.SetActiveRecursively(false);
    TextureTiles.SetActiveRecursively(false);
    TextureTilesArrowPortrait.SetActiveRecursively(false);
    TextureTilesArrowLandscape.SetActiveRecursively(false);
    switch (step)
    {
      case enumStep.None:
      case enumStep.Tuto1FingerMove:
        Texture1FingerMove.SetActiveRecursively(true);
        ButtonPreviousTuto.SetActiveRecursively(false);
        ButtonNextTuto.SetActiveRecursively(true);
        break;
      case enumStep.Tuto2FingersHorizontal:
        Texture2FingersHorizontal.SetActiveRecursively(true);
        ButtonPreviousTuto.SetActiveRecursively(true);
        ButtonNextTuto.SetActiveRecursively(true);
        break;
      case enumStep.Tuto2FingersVertical:
        Texture2FingersVertical.SetActiveRecursively(true);
        ButtonPreviousTuto.SetActiveRecursively(true);
        ButtonNextTuto.SetActiveRecursively(true);
        break;
      case enumStep.Tuto2FingersPinch:
        Texture2FingersPinch.SetActiveRecursively(true);
        ButtonPreviousTuto.SetActiveRecursively(true);
        ButtonNextTuto.SetActiveRecursively(true);
        break;
      case enumStep.TutoTiles:
      // NoMore draws the TutoTiles page too, with Next hidden, so forward paging ends on this
      // page.
      case enumStep.NoMore:
        TextureTiles.SetActiveRecursively(true);
        ButtonPreviousTuto.SetActiveRecursively(true);
        ButtonNextTuto.SetActiveRecursively(false);
        if (Screen.width > Screen.height)
        {
          TextureTilesArrowLandscape.SetActiveRecursively(true);
        }
        else
        {
          TextureTilesArrowPortrait.SetActiveRecursively(true);
        }
        break;
      default:
        break;
    }
  }

  public void CloseTuto()
  {
    // Deactivating the object also stops its Update from running.
    gameObject.SetActiveRecursively(false);
  }
}
