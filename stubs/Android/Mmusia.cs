// STAND-IN for the Java class up/Mmusia of the game's Android library: its screens (more games,
// other games, news, ask for a rating) only print, through the JNI stand-in's line.
namespace up
{
	public static class Mmusia
	{
		public static void showMoreGames () { }
		public static void showOtherGames () { }
		public static void showNews () { }
		public static void startAsk4Rate () { }
		public static void showAsk4Rate () { }
	}
}
