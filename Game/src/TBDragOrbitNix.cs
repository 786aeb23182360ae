using UnityEngine;

/// <summary>
/// Moves the game camera nearer to or farther from the board along its line of sight.
/// </summary>
public class TBDragOrbitNix : MonoBehaviour
{
  public Vector3 target;
  public float minDistance;
  public float maxDistance;

  /// <summary>
  /// From the current distance: half of it at the nearest, half again at the farthest.
  /// </summary>
  public void setZoom()
  {
    float distance = Vector3.Distance(transform.position, target);
    minDistance = distance * 0.5f;
    maxDistance = distance * 1.5f;
  }

  public void Zoom(float amount)
  {
    moveBy(-amount);
  }

  public void UnZoom(float amount)
  {
    moveBy(amount);
  }

  /// <summary>
  /// The limits are set on first use, once the camera stands where the game starts.
  /// </summary>
  private void moveBy(float change)
  {
    if (maxDistance == 0)
      setZoom();
    float current = Vector3.Distance(transform.position, target);
    float distance = Mathf.Clamp(current + change, minDistance, maxDistance);
    transform.position = target + (transform.position - target) * (distance / current);
  }
}
