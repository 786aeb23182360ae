using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game scene's script on the main camera: builds the board of GlobalVariables.TableToLoad,
/// deals it so that it can be solved, and plays it. A tap on a free tile selects it; a second free
/// tile equal to it removes both.
/// </summary>
public class MainScript : MonoBehaviour
{
  public enum gameStatut
  {
    playing,
    win,
    lost
  }

  /// <summary>
  /// The tiles in layout order; a removed tile leaves null. TileScript reads its neighbours here.
  /// </summary>
  public static GameObject[] pieces;

  public gameStatut gameIs = gameStatut.playing;
  public bool isPaused;
  /// <summary>
  /// Set by StartCameraAnim once the camera has arrived; no tap counts before.
  /// </summary>
  public bool StartAnimationDone;
  /// <summary>
  /// Frames left before a tap on a tile counts; it counts down by one each frame.
  /// </summary>
  public int canClickOnTile;

  public GameObject PopupHint;
  public GameObject PopupShuffle;
  public GameObject PopupNoMoreMatches;
  public GameObject PopupRemoveAds;
  public GameObject PanelGoodJob;
  public GameObject PanelGameOver;
  public GameObject PauseMenu;
  public GameObject Tutorial;

  private Layout layout;
  private TileScript selectedTile;
  private TileScript[] hint;
  /// <summary>
  /// Removed tiles, two by two in the order they went, for BackTiles.
  /// </summary>
  private List<TileScript> removed = new List<TileScript>();
  private bool displayGray;
  private bool usedShuffle, usedHint, usedBack;

  void Start()
  {
    layout = new Layout(GlobalVariables.Instance.TableToLoad);
    layout.load();
    newGame();
  }

  void Update()
  {
    if (!StartAnimationDone)
      return;
    if (canClickOnTile > 0)
    {
      canClickOnTile--;
      return;
    }
    if (!canClickOptionsButtons() || !Input.GetMouseButtonDown(0))
      return;
    RaycastHit hit;
    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
      clickTile(hit.collider.GetComponent<TileScript>());
  }

  private void clickTile(TileScript tile)
  {
    clearHint();
    if (!tile.isFree())
      return;
    TileScript before = selectedTile;
    clearSelection();
    if (before == tile)
      return;
    if (before != null && before.equal(tile))
    {
      removePair(before, tile);
      return;
    }
    tile.selectMe();
    selectedTile = tile;
  }

  private void removePair(TileScript a, TileScript b)
  {
    foreach (TileScript tile in new TileScript[] { a, b })
    {
      pieces[tile.index] = null;
      tile.gameObject.SetActiveRecursively(false);
      removed.Add(tile);
    }
    refreshGray();
    if (removed.Count == pieces.Length)
      win();
    else if (findFreePair() == null)
      PopupNoMoreMatches.SetActiveRecursively(true);
  }

  /// <summary>
  /// Achievement indices are the order of PluginScript.Awake's list.
  /// </summary>
  private void win()
  {
    gameIs = gameStatut.win;
    submitAchievements(0, 6);
    if (!usedShuffle)
      PluginScript.Instance.submitAchievement(11, 100);
    if (!usedHint)
      PluginScript.Instance.submitAchievement(12, 100);
    if (!usedBack)
      PluginScript.Instance.submitAchievement(13, 100);
    if (GlobalVariables.Instance.adsRemoved)
      showGoodJobAfterRemoveAds();
    else
      PopupRemoveAds.SetActiveRecursively(true);
  }

  public void GameLost()
  {
    gameIs = gameStatut.lost;
    PopupNoMoreMatches.SetActiveRecursively(false);
    PanelGameOver.SetActiveRecursively(true);
    submitAchievements(7, 10);
  }

  /// <summary>
  /// Unlocks the first of a series (one game won or lost) and counts one more for the others.
  /// </summary>
  private void submitAchievements(int first, int last)
  {
    PluginScript.Instance.submitAchievement(first, 100);
    for (int i = first + 1; i <= last; i++)
      PluginScript.Instance.submitAchievementAndroidIncrement(i, 1);
  }

  public void showGoodJobAfterRemoveAds()
  {
    PopupRemoveAds.SetActiveRecursively(false);
    PanelGoodJob.SetActiveRecursively(true);
  }

  public bool canClickOptionsButtons()
  {
    return StartAnimationDone && gameIs == gameStatut.playing && !isPaused && !PopupHint.active && !PopupShuffle.active;
  }

  public void Pausing()
  {
    isPaused = true;
    PauseMenu.SetActiveRecursively(true);
  }

  public void unPause()
  {
    isPaused = false;
    PauseMenu.SetActiveRecursively(false);
  }

  public void askHint()
  {
    PopupHint.SetActiveRecursively(true);
  }

  /// <summary>
  /// Marks a free pair in red until the next tap.
  /// </summary>
  public void validAskHint()
  {
    PopupHint.SetActiveRecursively(false);
    clearSelection();
    hint = findFreePair();
    if (hint == null)
      return;
    usedHint = true;
    hint[0].selectMe();
    hint[1].selectMe();
  }

  public void cancelAskHint()
  {
    PopupHint.SetActiveRecursively(false);
  }

  public void askReShuffle()
  {
    PopupShuffle.SetActiveRecursively(true);
  }

  /// <summary>
  /// The faces of the tiles left are dealt again over them with the smart shuffle, so the board
  /// can still be cleared; the same faces stay on the board.
  /// </summary>
  public void validReShuffle()
  {
    PopupShuffle.SetActiveRecursively(false);
    PopupNoMoreMatches.SetActiveRecursively(false);
    clearSelection();
    usedShuffle = true;
    List<TileScript> tiles = tilesLeft();
    List<int> faces = new List<int>();
    foreach (TileScript tile in tiles)
      faces.Add(tile.TileID);
    // Tiles go and come back in matching pairs, so each ID, and each group of IDs that match, counts
    // an even number of tiles left: sorted, the faces go two by two in matching pairs.
    faces.Sort();
    deal(tiles, faces);
    refreshGray();
    if (findFreePair() == null)
      PopupNoMoreMatches.SetActiveRecursively(true);
  }

  public void cancelReShuffle()
  {
    PopupShuffle.SetActiveRecursively(false);
  }

  /// <summary>
  /// Puts the last removed pair back.
  /// </summary>
  public void BackTiles()
  {
    if (gameIs != gameStatut.playing || removed.Count == 0)
      return;
    clearSelection();
    usedBack = true;
    for (int i = 0; i < 2; i++)
    {
      TileScript tile = removed[removed.Count - 1];
      removed.RemoveAt(removed.Count - 1);
      tile.gameObject.SetActiveRecursively(true);
      pieces[tile.index] = tile.gameObject;
    }
    PopupNoMoreMatches.SetActiveRecursively(false);
    refreshGray();
  }

  /// <summary>
  /// On, the tiles that are not free show the grey face.
  /// </summary>
  public bool DisplayGray
  {
    get
    {
      return displayGray;
    }
    set
    {
      displayGray = value;
      refreshGray();
    }
  }

  private void refreshGray()
  {
    foreach (TileScript tile in tilesLeft())
    {
      tile.updateMaterial();
      if (displayGray && !tile.isFree())
        tile.mr2.material = GlobalVariables.Instance.PlaneGrayMat;
    }
  }

  /// <summary>
  /// switchSet swaps in the other face set that GlobalVariables holds; updateTiles redraws the
  /// tiles with it.
  /// </summary>
  public void switchTilesMaterial(bool switchSet, bool updateTiles)
  {
    GlobalVariables globals = GlobalVariables.Instance;
    if (switchSet)
    {
      Material face = globals.PlaneBaseMat;
      globals.PlaneBaseMat = globals.PlaneBaseMatOther;
      globals.PlaneBaseMatOther = face;
      face = globals.PlaneRedMat;
      globals.PlaneRedMat = globals.PlaneRedMatOther;
      globals.PlaneRedMatOther = face;
    }
    if (updateTiles)
      refreshGray();
  }

  /// <summary>
  /// A new deal of the same table.
  /// </summary>
  public void RestartGame()
  {
    foreach (TileScript tile in tilesLeft())
      Destroy(tile.gameObject);
    foreach (TileScript tile in removed)
      Destroy(tile.gameObject);
    newGame();
  }

  public void displayTuto()
  {
    Tutorial.SetActiveRecursively(true);
    Tutorial.GetComponent<TutoManager>().initTuto();
  }

  private void newGame()
  {
    pieces = new GameObject[layout.coords.Length];
    foreach (Layout.Coord coord in layout.coords)
      pieces[coord.i] = createTile(coord);
    removed.Clear();
    selectedTile = null;
    hint = null;
    usedShuffle = false;
    usedHint = false;
    usedBack = false;
    gameIs = gameStatut.playing;
    foreach (GameObject popup in new GameObject[] { PopupHint, PopupShuffle, PopupNoMoreMatches, PopupRemoveAds, PanelGoodJob, PanelGameOver })
      popup.SetActiveRecursively(false);
    List<int> faces = new List<int>();
    while (faces.Count < pieces.Length)
    {
      // Kinds 0 to 33 are two tiles of one ID; 34 to 37 two IDs of a group that match each other.
      int kind = Random.Range(0, 38);
      int id = kind < 34 ? kind + 1 : 35 + (kind - 34) * 2;
      faces.Add(id);
      faces.Add(kind < 34 ? id : id + 1);
    }
    deal(tilesLeft(), faces);
    refreshGray();
  }

  private GameObject createTile(Layout.Coord coord)
  {
    GameObject tile = new GameObject("Tile" + coord.i);
    tile.transform.position = new Vector3(coord.x, coord.y, coord.z);
    tile.AddComponent<BoxCollider>();
    TileScript script = tile.AddComponent<TileScript>();
    script.coord = coord;
    script.index = coord.i;
    script.CubeObj = createPart("CubeObj", tile);
    script.PlaneObj = createPart("PlaneObj", tile);
    script.mr1 = script.CubeObj.GetComponent<MeshRenderer>();
    script.mr2 = script.PlaneObj.GetComponent<MeshRenderer>();
    return tile;
  }

  private GameObject createPart(string name, GameObject tile)
  {
    GameObject part = new GameObject(name);
    part.transform.parent = tile.transform;
    part.AddComponent<MeshFilter>();
    part.AddComponent<MeshRenderer>();
    return part;
  }

  /// <summary>
  /// The smart shuffle: faces, two by two a matching pair, go in a random order to pairs of tiles
  /// that are free once the pairs dealt before them are gone (e false), so taking the pairs in the
  /// order dealt clears the board. After 100 orders that run out of free tiles, the tiles keep
  /// their faces.
  /// </summary>
  private void deal(List<TileScript> tiles, List<int> faces)
  {
    // isFreeSmartShuffle reads each neighbour through pieces: the removed tiles stand there, gone,
    // while the order is found.
    foreach (TileScript tile in removed)
    {
      tile.e = false;
      pieces[tile.index] = tile.gameObject;
    }
    List<TileScript> order = new List<TileScript>();
    for (int tries = 0; tries < 100 && order.Count < tiles.Count; tries++)
      order = freeOrder(tiles);
    foreach (TileScript tile in removed)
      pieces[tile.index] = null;
    if (order.Count < tiles.Count)
      return;
    List<int> pairs = new List<int>(faces);
    for (int i = 0; i < order.Count; i += 2)
    {
      int k = Random.Range(0, pairs.Count / 2) * 2;
      order[i].TileID = pairs[k];
      order[i + 1].TileID = pairs[k + 1];
      pairs.RemoveRange(k, 2);
    }
  }

  /// <summary>
  /// The tiles two by two, each pair free once the pairs before it are gone; it stops short where
  /// fewer than two tiles are free.
  /// </summary>
  private List<TileScript> freeOrder(List<TileScript> tiles)
  {
    List<TileScript> left = new List<TileScript>(tiles);
    List<TileScript> order = new List<TileScript>();
    foreach (TileScript tile in left)
      tile.e = true;
    while (left.Count > 0)
    {
      List<TileScript> free = new List<TileScript>();
      foreach (TileScript tile in left)
        if (tile.isFreeSmartShuffle())
          free.Add(tile);
      if (free.Count < 2)
        return order;
      for (int n = 0; n < 2; n++)
      {
        TileScript tile = free[Random.Range(0, free.Count)];
        free.Remove(tile);
        left.Remove(tile);
        tile.e = false;
        order.Add(tile);
      }
    }
    return order;
  }

  private TileScript[] findFreePair()
  {
    List<TileScript> free = new List<TileScript>();
    foreach (TileScript tile in tilesLeft())
      if (tile.isFree())
        free.Add(tile);
    for (int i = 0; i < free.Count; i++)
      for (int j = i + 1; j < free.Count; j++)
        if (free[i].equal(free[j]))
          return new TileScript[] { free[i], free[j] };
    return null;
  }

  private List<TileScript> tilesLeft()
  {
    List<TileScript> tiles = new List<TileScript>();
    foreach (GameObject piece in pieces)
      if (piece != null)
        tiles.Add(piece.GetComponent<TileScript>());
    return tiles;
  }

  private void clearSelection()
  {
    clearHint();
    if (selectedTile != null)
      selectedTile.unselectMe();
    selectedTile = null;
  }

  private void clearHint()
  {
    if (hint == null)
      return;
    hint[0].unselectMe();
    hint[1].unselectMe();
    hint = null;
  }
}
