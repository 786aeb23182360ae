/*
 * Lets Escape resume the game through MainScript.unPause, except while zalriviaIsOpen is set. The
 * two private handlers set that flag and call PluginScript.hidePub or showPub.
 */
using UnityEngine;

public class PauseLayout : MonoBehaviour {

  public  bool zalriviaIsOpen = false;

    void Start () {
    }

  private void ZALRIVIAListOpen(){
    PluginScript.Instance.hidePub();
    zalriviaIsOpen =true; 
  }
  
  private void ZALRIVIAListClose(){
    PluginScript.Instance.showPub();
    zalriviaIsOpen =false; 
  }

  void Update () {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      if(zalriviaIsOpen)
        return;
      Camera.main.GetComponent<MainScript>().unPause();
    }
  }
}
