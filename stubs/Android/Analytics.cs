// STAND-IN for the Java class up/Analytics of the game's Android library: records what is
// tracked instead of sending it.
using System.Collections.Generic;

namespace up
{
	public static class Analytics
	{
		public static List<string> pages = new List<string> ();
		public static int dispatches;
		public static Dictionary<int, string> stats = new Dictionary<int, string> ();
		public static Dictionary<int, string> dims = new Dictionary<int, string> ();

		public static bool track (string page)
		{
			pages.Add (page);
			return true;
		}

		public static bool trackAndDispatch (string page)
		{
			dispatches++;
			return track (page);
		}

		public static void trackStat (int index, string value) { stats [index] = value; }
		public static void trackDim (int index, string value) { dims [index] = value; }
	}
}
