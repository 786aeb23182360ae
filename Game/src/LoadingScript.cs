using UnityEngine;

/// <summary>
/// The loading scene's only script: it goes on to scenes[currentLoadingScene], the home scene at
/// start and the game after a table is chosen.
/// </summary>
public class LoadingScript : MonoBehaviour
{
  void Start()
  {
    Application.LoadLevel(GlobalVariables.Instance.scenes[GlobalVariables.Instance.currentLoadingScene]);
  }
}
