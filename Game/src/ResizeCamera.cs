/*
 * Checks the screen aspect ratio each frame. When it changes, setOrientation stores the new ratio,
 * divides the camera height by it and asks TBDragOrbitNix to reapply its zoom.
 */
using UnityEngine;

public class ResizeCamera : MonoBehaviour {

  private float ratioScreen;

  void Start () {
    ratioScreen = Screen.width / (float)Screen.height;
  }
  
  void Update () {
    if(ratioScreen != Screen.width / (float)Screen.height)
    {
      setOrientation();
    }
  }

  private void setOrientation()
  {
    ratioScreen = Screen.width / (float)Screen.height;

    // Changes compound: a height of 10 at a new ratio of 0.5 becomes 20.
    if(Screen.width < Screen.height)
      transform.position = new Vector3(transform.position.x, transform.position.y / ratioScreen , transform.position.z);
    else 
      transform.position = new Vector3(transform.position.x,  transform.position.y / ratioScreen, transform.position.z);

    GetComponent<TBDragOrbitNix>().setZoom();
  }
}
