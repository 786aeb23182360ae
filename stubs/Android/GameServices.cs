// STAND-IN for the Java class up/GameServices of the game's Android library (the sign-in
// service): sign-in always succeeds and calls back; achievements, scores and cloud slots are kept
// here; its screens only print.
using System;
using System.Collections.Generic;
using com.unity3d.player;

namespace up
{
	public static class GameServices
	{
		private const string AEV = "AndroidEventHandler";

		public static bool signedIn;
		public static List<string> unlocked = new List<string> ();
		public static Dictionary<string, int> steps = new Dictionary<string, int> ();
		public static Dictionary<string, long> scores = new Dictionary<string, long> ();
		public static Dictionary<int, byte[]> slots = new Dictionary<int, byte[]> ();

		public static bool isSignedIn () { return signedIn; }
		public static void signOut () { signedIn = false; }
		public static void showAchievements () { }
		public static void showLeaderboards () { }
		public static void updateState (int slot, byte[] data) { slots [slot] = data; }

		public static void signIn ()
		{
			signedIn = true;
			UnityPlayer.UnitySendMessage (AEV, "onSignIn", "");
		}

		public static void unlockAchievement (string id)
		{
			if (!unlocked.Contains (id))
				unlocked.Add (id);
		}

		public static void incrementAchievement (string id, int count)
		{
			int done;
			steps.TryGetValue (id, out done);
			steps [id] = done + count;
		}

		/// <summary>
		/// A board keeps the best score.
		/// </summary>
		public static void submitScore (string id, long score)
		{
			long best;
			if (!scores.TryGetValue (id, out best) || score > best)
				scores [id] = score;
		}

		/// <summary>
		/// Calls back with the slot's bytes in base64, empty for a slot never written.
		/// </summary>
		public static void loadState (int slot)
		{
			byte[] data;
			slots.TryGetValue (slot, out data);
			UnityPlayer.UnitySendMessage (AEV, "onCloudData", Convert.ToBase64String (data ?? new byte[0]));
		}
	}
}
