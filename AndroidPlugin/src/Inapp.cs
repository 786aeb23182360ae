/*
 * Wraps in-app purchase calls to static methods of the Java class up/Inapp over JNI. Only
 * CurrentState returns a value; the add, load, purchase and consume calls return nothing, so their
 * outcomes do not come back through this class. ProductDetails and PurchaseDetails are plain field
 * holders that no method here fills.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Inapp
	{
		private const string CN = "up/Inapp";
		
		/// <summary>
		/// No explicit numbers are given, so Uninitialized is 0, Ready 1 and NotAvailable 2;
		/// CurrentState maps Java's int directly onto these.
		/// </summary>
		public enum State 
		{
			Uninitialized,
			Ready,
			NotAvailable
		};
		
		/// <summary>
		/// Every field is a string, including price_amount_micros, so a caller must parse it before
		/// doing arithmetic.
		/// </summary>
		public class ProductDetails 
		{
			public string productId;
			public string type;
			public string price;
			public string price_amount_micros;
			public string price_currency_code;
			public string title;
			public string description;
		};
		
		public class PurchaseDetails 
		{
			public string autoRenewing;
			public string orderId;
			public string packageName;
			public string productId;
			public string purchaseTime;
			public string purchaseState;
			public string developerPayload;
			public string purchaseToken;
			/// <summary>
			/// verified is the only non-string field.
			/// </summary>
			public bool   verified;
		};
		
		/// <summary>
		/// The cast from int does no range check: a Java value of 3 yields an unnamed State that
		/// matches none of the three members, and no exception is thrown.
		/// </summary>
		public static State CurrentState 
		{
			get 
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "getState", "()I");
				return (State)AndroidJNI.CallStaticIntMethod(cls, mid, new jvalue[0]);
			}
		}
		
		public static void addProduct(string productId)
		 {
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addProduct", "(Ljava/lang/String;)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].l = AndroidJNI.NewStringUTF(productId);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}
		
		public static void loadProductDetails()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "loadProductDetails", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}
		
		public static void loadPurchaseDetails()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "loadPurchaseDetails", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}
		
		public static void purchaseItem(string productId, string developerPayload)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "purchaseItem", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Strings are packed in descriptor order, productId first and developerPayload second.
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].l = AndroidJNI.NewStringUTF(productId);
			jArgs[1].l = AndroidJNI.NewStringUTF(developerPayload);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}
		
		public static void consumePurchase(string token)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "consumePurchase", "(Ljava/lang/String;)V");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].l = AndroidJNI.NewStringUTF(token);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}
	}
}
