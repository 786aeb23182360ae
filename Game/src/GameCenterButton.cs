/*
 * Shows the disabled sprite at start and swaps to the enabled one once PluginScript reports
 * sign-in; it never reverts.
 */
using UnityEngine;

public class GameCenterButton : MonoBehaviour
{
  public UISprite sprite;

  void Start()
  {
		sprite.spriteName = "Btn_GooglePlayGame_Disabled";
  }

  void Update()
  {
		if(sprite.spriteName == "Btn_GooglePlayGame_Disabled")
		{
			if(PluginScript.Instance.isSignedIn())
			{
    		sprite.spriteName = "Btn_GooglePlayGame_Enabled";
			}
		}
  }
}
