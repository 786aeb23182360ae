using System;

namespace AndroidPlugin
{
	/// <summary>
	/// Receives the native library's callbacks. The game subclasses it and hands an instance to
	/// Core.Initialize; PrivateHandler calls it on Unity's main thread.
	/// </summary>
	public abstract class EventHandler
	{
		/// <summary>
		/// One call per product that Inapp.loadProductDetails found.
		/// </summary>
		public abstract void onProductDetails(Inapp.ProductDetails details);

		/// <summary>
		/// A purchase made, or found again by Inapp.loadPurchaseDetails.
		/// </summary>
		public abstract void onPurchase(Inapp.PurchaseDetails details);

		public abstract void onPurchaseFailed(string productId);

		public abstract void onSignIn();

		/// <summary>
		/// The bytes of a cloud slot that GameServices.AppState.load asked for, in base64.
		/// </summary>
		public abstract void onCloudData(string data);
	}
}
