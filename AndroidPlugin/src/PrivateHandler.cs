using UnityEngine;
using System;

namespace AndroidPlugin
{
	/// <summary>
	/// Lives on the AndroidEventHandler object that Core.CreateEventHandler makes. The native
	/// library sends each callback to it by name with one string, JSON for the Inapp classes.
	/// </summary>
	public class PrivateHandler : MonoBehaviour
	{
		/// <summary>
		/// Set by Core.Initialize before this object exists.
		/// </summary>
		public static EventHandler handler;

		void onProductDetails(string json)
		{
			handler.onProductDetails(JsonUtility.FromJson<Inapp.ProductDetails>(json));
		}

		void onPurchase(string json)
		{
			handler.onPurchase(JsonUtility.FromJson<Inapp.PurchaseDetails>(json));
		}

		void onPurchaseFailed(string productId)
		{
			handler.onPurchaseFailed(productId);
		}

		void onSignIn(string unused)
		{
			handler.onSignIn();
		}

		void onCloudData(string data)
		{
			handler.onCloudData(data);
		}
	}
}
