/*
 * Forwards each plugin callback to the PluginScript singleton: product details become one
 * "productId/price" string, a purchase passes its verified flag and a failed one passes false,
 * both as NonConsumable, while sign-in and cloud data pass on unchanged.
 */
using UnityEngine;

/// <summary>
/// The game's receiver for the plugin's callbacks; each goes on to PluginScript.
/// </summary>
public class MyEventHandler : AndroidPlugin.EventHandler
{
	public override void onProductDetails(AndroidPlugin.Inapp.ProductDetails details)
	{
		PluginScript.Instance.retrievePrice(details.productId + "/" + details.price);
	}

	public override void onPurchase(AndroidPlugin.Inapp.PurchaseDetails details)
	{
		PluginScript.Instance.transaction(details.verified, InAppType.NonConsumable, details.productId);
	}

	public override void onPurchaseFailed(string productId)
	{
		PluginScript.Instance.transaction(false, InAppType.NonConsumable, productId);
	}

	public override void onSignIn()
	{
		PluginScript.Instance.sign();
	}

	public override void onCloudData(string data)
	{
		PluginScript.Instance.DataCloud(data);
	}
}
