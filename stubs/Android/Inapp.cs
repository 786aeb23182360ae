// STAND-IN for the Java class up/Inapp of the game's Android library: a store that lists
// products but takes no payment. Every purchase is answered unpaid (onPurchaseFailed) and a
// restore finds no purchase. Answers reach the game through UnitySendMessage.
using System.Collections.Generic;
using System.Text.Json;
using com.unity3d.player;

namespace up
{
	public static class Inapp
	{
		private const string AEV = "AndroidEventHandler";

		/// <summary>
		/// 1 = Ready, as AndroidPlugin.Inapp.State numbers it.
		/// </summary>
		public static int state = 1;
		public static string price = "0.99", currency = "EUR";
		public static List<string> products = new List<string> ();

		public static int getState () { return state; }
		public static void addProduct (string productId) { products.Add (productId); }
		public static void loadPurchaseDetails () { }
		public static void consumePurchase (string token) { }

		public static void loadProductDetails ()
		{
			foreach (string id in products) {
				Dictionary<string, string> details = new Dictionary<string, string> ();
				details ["productId"] = id;
				details ["type"] = "inapp";
				details ["price"] = price + " " + currency;
				details ["price_currency_code"] = currency;
				details ["title"] = id;
				UnityPlayer.UnitySendMessage (AEV, "onProductDetails", JsonSerializer.Serialize (details));
			}
		}

		public static void purchaseItem (string productId, string developerPayload)
		{
			UnityPlayer.UnitySendMessage (AEV, "onPurchaseFailed", productId);
		}
	}
}
