using UnityEngine;

/// <summary>
/// Settings that live across scenes. It sits in the loading scene; when that scene loads again,
/// the new copy destroys itself and the first one stays.
/// </summary>
public class GlobalVariables : MonoBehaviour
{
  public enum enumDifficulty
  {
    Easy,
    Medium,
    Hard
  }

  public enumDifficulty currentDifficulty;
  public string TableToLoad;

  /// <summary>
  /// Scene names: scenes[0] is the loading scene, which loads scenes[currentLoadingScene].
  /// </summary>
  public string[] scenes;
  public int currentLoadingScene = 1;
  public bool HomeSelectTableDirect;

  public string androidInAppPurchaseName;
  public bool adsRemoved;
  public bool soundOn = true;

  public Material CubeBaseMat;
  public Material PlaneBaseMat;
  public Material CubeRedMat;
  public Material PlaneRedMat;
  /// <summary>
  /// The other face set, swapped in by MainScript.switchTilesMaterial; and the face of a tile
  /// greyed by MainScript.DisplayGray.
  /// </summary>
  public Material PlaneBaseMatOther;
  public Material PlaneRedMatOther;
  public Material PlaneGrayMat;

  private static GlobalVariables instance;

  public static GlobalVariables Instance
  {
    get
    {
      return instance;
    }
  }

  void Awake()
  {
    if (instance != null && instance != this)
    {
      Destroy(gameObject);
      return;
    }
    instance = this;
    DontDestroyOnLoad(gameObject);
  }

  /// <summary>
  /// Runs after every Awake, so PluginScript.Instance is there.
  /// </summary>
  void Start()
  {
    PluginScript.Instance.InAppTransaction += onTransaction;
  }

  /// <summary>
  /// The purchase of androidInAppPurchaseName removes the ads.
  /// </summary>
  private void onTransaction(bool buy, InAppType type, string idInApp)
  {
    if (buy && idInApp == androidInAppPurchaseName.ToLower())
    {
      adsRemoved = true;
      PluginScript.Instance.hidePub();
    }
  }

  /// <summary>
  /// toggle switches the sound; false only applies the current choice.
  /// </summary>
  public void changeSound(bool toggle)
  {
    if (toggle)
      soundOn = !soundOn;
    AudioListener.volume = soundOn ? 1 : 0;
  }
}
