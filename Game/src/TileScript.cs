/*
 * Holds one board tile: its layout coordinate with neighbour lists, its face ID, and two mesh
 * renderers whose materials show selection. isFree decides playability from which listed
 * neighbours are still in MainScript.pieces, and the SmartShuffle variant checks their e flags
 * instead. Setting TileID remaps the face's atlas UVs, and equal decides whether two tiles match.
 */
using UnityEngine;

public class TileScript : MonoBehaviour
{
  public Layout.Coord coord;
  public bool e = true;

  public bool selected = false;
  public int index;

  public MeshRenderer mr1;
  public MeshRenderer mr2;

  public GameObject CubeObj;
  public GameObject PlaneObj;

  private int _TileID = -1;

	void Start ()
  {
    mr1 = CubeObj.GetComponent<MeshRenderer>();
    mr2 = PlaneObj.GetComponent<MeshRenderer>();
	}
	
	void Update ()
  {
	}

  public void unselectMe()
  {
    selected = false;
    mr1.material = GlobalVariables.Instance.CubeBaseMat;
    mr2.material = GlobalVariables.Instance.PlaneBaseMat;
  }

  public void selectMe()
  {
    selected = true;
    mr1.material = GlobalVariables.Instance.CubeRedMat;
    mr2.material = GlobalVariables.Instance.PlaneRedMat;
  }

  public void updateMaterial()
  {
    if(selected)
    {
      mr1.material = GlobalVariables.Instance.CubeRedMat;
      mr2.material = GlobalVariables.Instance.PlaneRedMat;
    }
    else
    {
      mr1.material = GlobalVariables.Instance.CubeBaseMat;
      mr2.material = GlobalVariables.Instance.PlaneBaseMat;
    }
  }

  public bool isFree()
  {
    // Side 4 blocks on its own. Sides 0 and 2, or sides 1 and 3, block only when both are
    // occupied, so a tile covered on side 0 alone is free.
    if (hasDep(4))
      return false;
    if(hasDep(0) && hasDep(2))
      return false;
    if(hasDep(1) && hasDep(3))
      return false;
    return true;
  }

  /// <summary>
  /// True when at least one tile listed on that side is still on the board (non-null in
  /// MainScript.pieces).
  /// </summary>
  private bool hasDep(int side)
  { 
    Layout.Lock dep = coord.d[side];
    int count = dep.count;
    for(int i = 0; i < count; i++)
    { 
      if(MainScript.pieces[dep.file[i]] != null)
        return true;
    }
    return false;
  }
  #region Smart shuffle
  public bool isFreeSmartShuffle()
  {
    if (hasDepSmartShuffle(4))
      return false;
    if(hasDepSmartShuffle(0) && hasDepSmartShuffle(2))
      return false;
    if(hasDepSmartShuffle(1) && hasDepSmartShuffle(3))
      return false;
    return true;
  }

  private bool hasDepSmartShuffle(int side)
  { 
    Layout.Lock dep = coord.d[side];
    int count = dep.count;
    for(int i = 0; i < count; i++)
    { 
      if(MainScript.pieces[dep.file[i]].GetComponent<TileScript>().e == true)
        return true;
    }
    return false;
  }
  #endregion

  public void changeTileset(int num)
  { 
    // IDs map to 42 atlas cells in 6 columns and 7 rows. Out-of-range numbers are clamped to the
    // first or last cell.
    if (num < 0)
      num = 0;
    if (num > 41)
      num = 41;
    Transform child = PlaneObj.transform;
    MeshFilter meshFilter = child.GetComponent<MeshFilter>();
    Mesh mesh = meshFilter.mesh;
    float col_size = 0.16666667f, row_size = 0.14285715f;
    float left = (num % 6) * col_size;
    // Row 0 sits at the top: num 13 gives left 1/6, right 2/6, down 4/7 and up 5/7.
    float down = (6 - num / 6) * row_size;
    float right = left + col_size;
    float up = down + row_size; 
    mesh.uv = new Vector2[] { new Vector2(right, down), new Vector2(left, down), new Vector2(left, up), new Vector2(right, up) };
  }

  public int TileID
  {
    get
    {
      return _TileID;
    }
    set
    {
      // Only a real change rewrites the UVs. The value -1 means no face, and ID n uses cell n-1.
      if (value != _TileID)
      {
        _TileID = value;
        if (_TileID != -1)
          changeTileset(_TileID - 1);
      }
    }
  }

  public bool equal(TileScript b)
  {
    // IDs 35 to 38 all match one another, as do IDs 39 to 42; any other ID matches only itself.
    if (TileID == b.TileID)
      return true;
    if (TileID > 34 && TileID <= 38 && b.TileID > 34 && b.TileID <= 38)
      return true;
    if (TileID > 38 && TileID <= 42 && b.TileID > 38 && b.TileID <= 42)
      return true;
    return false;
  }
}
