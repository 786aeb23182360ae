/*
 * Thin wrappers over static methods of the Java class named by CN. Every call attaches the current
 * thread to the Java VM, looks up the class and the method ID by name and JNI descriptor, and
 * invokes the method with its arguments packed into a jvalue array. Nothing is cached, so the
 * lookups repeat on each call. The nested Achievements, Leaderboards and AppState classes use the
 * outer CN, so every call goes to the same Java class. Sign-in and state loading return nothing
 * here; their results arrive later through the EventHandler callbacks.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class GameServices
	{
		private const string CN = "up/GameServices";

		public static bool isSignedIn()
		{
			// The thread must be attached to the Java VM before any JNI call is made from it.
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "isSignedIn", "()Z");
			// The descriptor ()Z takes no arguments, so an empty jvalue array is passed.
			return AndroidJNI.CallStaticBooleanMethod(cls, mid, new jvalue[0]);
		}

		/// <summary>
		/// The result comes back later through EventHandler.onSignIn.
		/// </summary>
		public static void signIn()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "signIn", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		public static void signOut()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr cls = AndroidJNI.FindClass (CN);
			IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "signOut", "()V");
			AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
		}

		public static class Achievements
		{
			public static void unlock(string id)
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				// The Java method is named unlockAchievement, not unlock, so the lookup string and
				// the C# name must be kept apart.
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "unlockAchievement", "(Ljava/lang/String;)V");
				jvalue[] jArgs = new jvalue[1];
				jArgs[0].l = AndroidJNI.NewStringUTF(id);
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}

			public static void increment(string id, int steps)
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "incrementAchievement", "(Ljava/lang/String;I)V");
				// The jArgs order must follow the descriptor, a String and then an int; a swapped
				// slot sends the wrong type.
				jvalue[] jArgs = new jvalue[2];
				jArgs[0].l = AndroidJNI.NewStringUTF(id);
				jArgs[1].i = steps;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}

			public static void show()
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showAchievements", "()V");
				AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
			}
		}

		public static class Leaderboards
		{
			/// <summary>
			/// The score crosses as a Java long ("J").
			/// </summary>
			public static void submitScore(string id, long score)
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "submitScore", "(Ljava/lang/String;J)V");
				jvalue[] jArgs = new jvalue[2];
				jArgs[0].l = AndroidJNI.NewStringUTF(id);
				jArgs[1].j = score;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}

			public static void showAll()
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "showLeaderboards", "()V");
				AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
			}
		}

		public static class AppState
		{
			/// <summary>
			/// The slot's bytes come back later through EventHandler.onCloudData.
			/// </summary>
			public static void load(int slot)
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "loadState", "(I)V");
				jvalue[] jArgs = new jvalue[1];
				jArgs[0].i = slot;
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}

			public static void updateImmediate(int slot, byte[] data)
			{
				AndroidJNI.AttachCurrentThread ();
				IntPtr cls = AndroidJNI.FindClass (CN);
				// The Java name is updateState and [B is a Java byte array, which ToByteArray
				// builds from data.
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "updateState", "(I[B)V");
				jvalue[] jArgs = new jvalue[2];
				jArgs[0].i = slot;
				// The bytes written here come back through onCloudData as base64 text, not as a
				// byte array.
				jArgs[1].l = AndroidJNI.ToByteArray(data);
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}
		}
	}
}
