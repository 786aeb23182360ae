using UnityEngine;

/// <summary>
/// Sits on a table button; TableName is the layout resource that the game scene loads.
/// </summary>
public class ItemGrid : MonoBehaviour
{
  public string TableName;
}
