using System;
using System.Collections.Generic;
using UnityEngine;
using com.unity3d.player;

/// <summary>
/// The host's part: starts the game on the loading scene, then runs one typed command and one
/// frame at a time (see README.md).
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// A fresh start: the loading scene, then the home scene after its first frame.
	/// </summary>
	public static void Start ()
	{
		Host.Reset ();
		Scenes.Register ();
		Host.LoadScene ("Loading");
		Host.Frame ();
	}

	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (new char[] { ' ' }, 4);
		switch (words [0]) {
		case "click":
			GameObject button = GameObject.Find (words [1]);
			if (button == null) {
				Console.WriteLine ("no active object " + words [1]);
				return;
			}
			button.SendMessage ("OnClick", null, SendMessageOptions.DontRequireReceiver);
			break;
		case "tap":
			Host.Tap (MainScript.pieces [int.Parse (words [1])]);
			break;
		case "key":
			Host.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), words [1]));
			break;
		case "send":
			// Only the store answers a purchase, and the store stand-in answers unpaid.
			if (words.Length > 2 && words [2] == "onPurchase") {
				Console.WriteLine ("onPurchase comes from the store alone: not sent");
				return;
			}
			UnityPlayer.UnitySendMessage (words [1], words [2], words.Length > 3 ? words [3] : "");
			break;
		case "screen":
			Host.SetScreen (int.Parse (words [1]), int.Parse (words [2]), float.Parse (words [3]));
			break;
		case "frames":
			Host.Frames (int.Parse (words [1]) - 1);
			break;
		case "show":
			Show ();
			return;
		default:
			Console.WriteLine ("commands: click NAME, tap N, key NAME, send OBJECT METHOD [TEXT], screen W H DPI, frames N, show, quit");
			return;
		}
		Host.Frame ();
	}

	/// <summary>
	/// The scene, its active objects but the tiles, then in the game each tile left.
	/// </summary>
	private static void Show ()
	{
		List<string> names = new List<string> ();
		foreach (GameObject go in Host.Live ())
			if (go.GetComponent<TileScript> () == null && (go.transform.parent == null || go.transform.parent.GetComponent<TileScript> () == null))
				names.Add (go.name);
		Console.WriteLine ("scene " + Host.loadedLevel);
		Console.WriteLine ("active: " + string.Join (", ", names));
		if (Host.loadedLevel != "Game")
			return;
		foreach (GameObject piece in MainScript.pieces)
			if (piece != null) {
				TileScript tile = piece.GetComponent<TileScript> ();
				Console.WriteLine ("tile " + tile.index + ": id " + tile.TileID + (tile.isFree () ? ", free" : "") + (tile.selected ? ", selected" : ""));
			}
	}
}
