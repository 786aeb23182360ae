using UnityEngine;
using System;

namespace AndroidPlugin
{
	/// <summary>
	/// The plain call of a native static method that takes no argument and returns nothing ("()V").
	/// </summary>
	internal static class Native
	{
		internal static void CallVoid(string className, string method)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (className);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, method, "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}
	}
}
