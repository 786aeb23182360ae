/*
 * Forwards alert calls to static methods of the Java class up/Core over JNI: add sends one alert,
 * while clear and load take no arguments. currentTimeMillis supplies a millisecond Unix timestamp
 * that can be passed as time.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	  public static class Alerts
	  {
		   	private const string CN = "up/Core";

			public class Alert
			{
				public long time;
				public string title;
				public string content;
				public string trackPage;
			}

			/// <summary>
			/// Counts milliseconds since the Unix epoch in UTC, the same count as Java's
			/// System.currentTimeMillis; the cast to long drops any fractional millisecond.
			/// </summary>
			public static long currentTimeMillis()
			{
				DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				return (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
			}

			public static void add(long time, string title, string content, string trackPage)
			{
				AndroidJNI.AttachCurrentThread();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "addAlert", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				jvalue[] jArgs = new jvalue[4];
				// time goes in the j slot as a Java long (J in the descriptor), keeping its full
				// 64-bit range.
				jArgs[0].j = time;
				jArgs[1].l = AndroidJNI.NewStringUTF(title);
				jArgs[2].l = AndroidJNI.NewStringUTF(content);
				jArgs[3].l = AndroidJNI.NewStringUTF(trackPage);
				AndroidJNI.CallStaticVoidMethod(cls, mid, jArgs);
			}

			public static void clear()
			{
				AndroidJNI.AttachCurrentThread();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "clearAlerts", "()V");
				AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
			}

			public static void load()
			{
				AndroidJNI.AttachCurrentThread();
				IntPtr cls = AndroidJNI.FindClass (CN);
				IntPtr mid = AndroidJNI.GetStaticMethodID(cls, "loadAlerts", "()V");
				AndroidJNI.CallStaticVoidMethod(cls, mid, new jvalue[0]);
			}
	  }	
}
