using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Mmusia
	{
		private const string CN = "up/Mmusia";

		public static void showMoreGames()
		{
			Native.CallVoid(CN, "showMoreGames");
		}

		public static void showOtherGames()
		{
			Native.CallVoid(CN, "showOtherGames");
		}

		public static void showNews()
		{
			Native.CallVoid(CN, "showNews");
		}

		/// <summary>
		/// Counts this start toward the native ask-for-rate prompt.
		/// </summary>
		public static void startAsk4Rate()
		{
			Native.CallVoid(CN, "startAsk4Rate");
		}

		public static void showAsk4Rate()
		{
			Native.CallVoid(CN, "showAsk4Rate");
		}
	}
}
