using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a user would: its start, its typed commands, and what they print.
/// </summary>
public static class Play
{
	/// <summary>
	/// The Android stand-in's records emptied, then the example's start (home scene).
	/// </summary>
	public static void Start()
	{
		up.Adskit.views.Clear();
		up.Inapp.products.Clear();
		up.GameServices.signedIn = false;
		up.GameServices.unlocked.Clear();
		up.GameServices.steps.Clear();
		Host.SetScreen(480, 800, 240);
		Program.Start();
	}

	/// <summary>
	/// Runs the commands, one frame each, and returns what they printed.
	/// </summary>
	public static string Output(params string[] commands)
	{
		return Output(delegate {
			foreach (string command in commands)
				Program.Run(command);
		});
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// From home to a table's game, the camera arrived.
	/// </summary>
	public static MainScript Game(string table)
	{
		Start();
		Output("click Play", "click DiffucultyEasy", "click " + table, "frames 240");
		return Main;
	}

	public static MainScript Main {
		get { return Camera.main.GetComponent<MainScript>(); }
	}

	public static TileScript Tile(int index)
	{
		return MainScript.pieces[index].GetComponent<TileScript>();
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Two free tiles left that match, or null.
	/// </summary>
	public static int[] FreePair()
	{
		List<TileScript> free = new List<TileScript>();
		foreach (GameObject piece in MainScript.pieces)
			if (piece != null && piece.GetComponent<TileScript>().isFree())
				free.Add(piece.GetComponent<TileScript>());
		foreach (TileScript a in free)
			foreach (TileScript b in free)
				if (a != b && a.equal(b))
					return new int[] { a.index, b.index };
		return null;
	}

	public static int[] TapPair()
	{
		int[] pair = FreePair();
		Output("tap " + pair[0], "tap " + pair[1]);
		return pair;
	}
}
