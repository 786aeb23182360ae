/*
 * Sends analytics calls to static methods of the Java class up/Analytics over JNI. track and
 * trackAndDispatch pass a page string and return Java's boolean result. trackStat and trackDim
 * pass an int index with a string value and return nothing.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Analytics
	{
		private const string CN = "up/Analytics";

		/// <summary>
		/// The trailing Z in the descriptor makes this a boolean-returning call, so the result is
		/// read with CallStaticBooleanMethod.
		/// </summary>
		public static bool track(string page)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "track", "(Ljava/lang/String;)Z");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].l = AndroidJNI.NewStringUTF(page);
			return AndroidJNI.CallStaticBooleanMethod(cls, mid, jArgs);
		}

		public static bool trackAndDispatch(string page)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "trackAndDispatch", "(Ljava/lang/String;)Z");
			jvalue[] jArgs = new jvalue[1];
			jArgs[0].l = AndroidJNI.NewStringUTF(page);
			return AndroidJNI.CallStaticBooleanMethod(cls, mid, jArgs);
		}

		/// <summary>
		/// index and value are packed in descriptor order, int first and then String; trackDim
		/// below differs only in the Java method name.
		/// </summary>
		public static void trackStat(int index, string value)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "trackStat", "(ILjava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = index;
			jArgs[1].l = AndroidJNI.NewStringUTF(value);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}
		
		public static void trackDim(int index, string value)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "trackDim", "(ILjava/lang/String;)V");
			jvalue[] jArgs = new jvalue[2];
			jArgs[0].i = index;
			jArgs[1].l = AndroidJNI.NewStringUTF(value);
			AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
		}
	}
}
