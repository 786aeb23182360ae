/*
 * Once the first frame ends, sets each camera found, except those on layer 10, to a centred 16:9
 * viewport with bars filling the rest of the screen. The component also runs in the editor.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class RatioFix : MonoBehaviour
{
	Resolution[] resolutions;

	void Start()
	{
		StartCoroutine ("Do");
	}

	IEnumerator Do()
	{
		yield return new WaitForEndOfFrame ();
		resolutions = Screen.resolutions;
		float targetaspect = 16f / 9f;
		// The aspect comes from the last entry of Screen.resolutions, not from the current window
		// size.
		float windowaspect = (float)resolutions[resolutions.Length-1].width / resolutions[resolutions.Length-1].height;
		float scaleheight = windowaspect / targetaspect;

		Camera[] camArray = Object.FindObjectsOfType(typeof(Camera)) as Camera[];
		
		foreach (Camera camera in camArray)
		{ 
			if (camera.gameObject.layer != 10){
				// A 4:3 entry gives scaleheight 0.75: full width, 0.75 height, and 0.125 bars
				// above and below.
				if (scaleheight < 1.0f)
	        	{  
		          Rect rect = camera.rect;
		          rect.width = 1.0f;
		          rect.height = scaleheight;
		          rect.x = 0;
		          rect.y = (1.0f - scaleheight) / 2.0f;
		          camera.rect = rect;
		        }
		        else
		        {
		          // A 21:9 entry gives scaleheight 1.3125, a width of about 0.762 and side bars of
		          // about 0.119; exactly 16:9 also lands here, with the full rect.
		          float scalewidth = 1.0f / scaleheight;
		          Rect rect = camera.rect;
		          rect.width = scalewidth;
		          rect.height = 1.0f;
		          rect.x = (1.0f - scalewidth) / 2.0f;
		          rect.y = 0;
		          camera.rect = rect;
		        }
		    }
		}
	}
}
