/*
 * Five parameterless calls into the Java class named by CN. Each one attaches the thread, resolves
 * the static method of the same name with descriptor ()V, and invokes it with an empty argument
 * array. No value comes back and no state is kept on this side.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Mmusia
	{
		private const string CN = "up/Mmusia";

		public static void showMoreGames()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			// The name string must match the Java method exactly, because a mismatch only shows up
			// at run time.
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showMoreGames", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		public static void showOtherGames()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showOtherGames", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		public static void showNews()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showNews", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		/// <summary>
		/// Counts this start toward the native ask-for-rate prompt.
		/// </summary>
		public static void startAsk4Rate()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			// Only the method name differs from the other calls here.
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "startAsk4Rate", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		public static void showAsk4Rate()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showAsk4Rate", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}
	}
}
