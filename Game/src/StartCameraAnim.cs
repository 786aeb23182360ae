/*
 * Eases the camera toward the PositionCamera object each frame. On arrival it snaps to that object
 * and sets MainScript.StartAnimationDone. Reset rearms it.
 */
using UnityEngine;

public class StartCameraAnim : MonoBehaviour {

  [HideInInspector]
  public bool animationDone;

  private int animCount;
  public float smoothTime = 0.2f;
  private float smooth = 0.1f;

  void Start () {
  }

  public void Reset()
  {
    animationDone = false;
    animCount = 0;
    smooth = 0.1f;
  }
  
  void Update () {
    if(animationDone)
      return ;
    animCount++;

    // The lerp factor is deltaTime times smooth, and smooth grows by 0.02 per frame, so the
    // approach speeds up: after 50 frames smooth is 1.1.
    transform.position = Vector3.Lerp(transform.position, GameObject.Find("PositionCamera").transform.position, Time.deltaTime * smooth);
    transform.rotation = Quaternion.Lerp(transform.rotation, GameObject.Find("PositionCamera").transform.rotation, Time.deltaTime * smooth);

    smooth += 0.02f;

    // Arrival is judged on position only, and the rotation is snapped along with it.
    if(Vector3.Distance(transform.position, GameObject.Find("PositionCamera").transform.position) < 0.01f)
    {
      animationDone = true;
      transform.position = GameObject.Find("PositionCamera").transform.position;
      transform.rotation = GameObject.Find("PositionCamera").transform.rotation;
      GetComponent<MainScript>().StartAnimationDone = true;
    }
  }
}
