using UnityEngine;

/// <summary>
/// Shows one home panel at a time.
/// </summary>
public class MainHomeCamera : MonoBehaviour
{
  public enum enumPanelToDisplay
  {
    Home,
    Difficulty,
    TableSelection,
    popupAchiev,
    dialogRestorePurchases
  }

  public enumPanelToDisplay PanelToDisplay;

  /// <summary>
  /// One panel per enumPanelToDisplay value, in its order.
  /// </summary>
  public GameObject[] panels;

  /// <summary>
  /// Opens on table selection once after a won game asked for it.
  /// </summary>
  void Start()
  {
    if (GlobalVariables.Instance.HomeSelectTableDirect)
    {
      GlobalVariables.Instance.HomeSelectTableDirect = false;
      PanelToDisplay = enumPanelToDisplay.TableSelection;
    }
    switchDisplay();
  }

  public void switchDisplay()
  {
    for (int i = 0; i < panels.Length; i++)
      panels[i].SetActiveRecursively(i == (int)PanelToDisplay);
  }
}
