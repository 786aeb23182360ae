// STAND-IN for Unity's AndroidJNI and jvalue. A class "up/Core" is the stand-in class up.Core
// (stubs/Android); a method is the public static method of that name whose C# signature gives the
// same JNI descriptor. Each call converts its arguments by the descriptor and prints one line.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's jvalue, whose fields overlap in one slot, each field here is separate and
	/// only z, i, j, f and l exist.
	/// </summary>
	public struct jvalue
	{
		public bool z;
		public int i;
		public long j;
		public float f;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		/// <summary>
		/// What the handles stand for: classes, methods, strings and byte arrays.
		/// </summary>
		private static List<object> refs = new List<object> ();

		/// <summary>
		/// Returns 0 and attaches nothing, while Unity attaches the current thread to the Java VM
		/// and returns 0 on success.
		/// </summary>
		public static int AttachCurrentThread ()
		{
			return 0;
		}

		public static IntPtr FindClass (string name)
		{
			Type type = typeof(AndroidJNI).Assembly.GetType (name.Replace ('/', '.'));
			if (type == null)
				throw new Exception ("java.lang.NoClassDefFoundError: " + name);
			return Ref (type);
		}

		public static IntPtr GetStaticMethodID (IntPtr clazz, string name, string sig)
		{
			Type type = (Type)refs [(int)clazz - 1];
			foreach (MethodInfo m in type.GetMethods (BindingFlags.Public | BindingFlags.Static))
				if (m.Name == name && Descriptor (m) == sig)
					return Ref (m);
			throw new Exception ("java.lang.NoSuchMethodError: " + type.FullName + "." + name + sig);
		}

		public static IntPtr NewStringUTF (string bytes)
		{
			return bytes == null ? IntPtr.Zero : Ref (bytes);
		}

		/// <summary>
		/// A copy, as JNI makes a new Java array.
		/// </summary>
		public static IntPtr ToByteArray (byte[] array)
		{
			return array == null ? IntPtr.Zero : Ref (array.Clone ());
		}

		/// <summary>
		/// clazz is ignored by every CallStatic method here, since the method handle alone picks
		/// what runs, and each call is printed through Debug.Log.
		/// </summary>
		public static bool CallStaticBooleanMethod (IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			return (bool)Call (methodID, args);
		}

		public static int CallStaticIntMethod (IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			return (int)Call (methodID, args);
		}

		public static float CallStaticFloatMethod (IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			return (float)Call (methodID, args);
		}

		public static string CallStaticStringMethod (IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			return (string)Call (methodID, args);
		}

		public static void CallStaticVoidMethod (IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			Call (methodID, args);
		}

		private static IntPtr Ref (object value)
		{
			refs.Add (value);
			return new IntPtr (refs.Count);
		}

		private static string Code (Type t)
		{
			if (t == typeof(int))
				return "I";
			if (t == typeof(long))
				return "J";
			if (t == typeof(bool))
				return "Z";
			if (t == typeof(float))
				return "F";
			if (t == typeof(string))
				return "Ljava/lang/String;";
			if (t == typeof(byte[]))
				return "[B";
			if (t == typeof(void))
				return "V";
			throw new Exception ("no JNI type for " + t);
		}

		private static string Descriptor (MethodInfo m)
		{
			StringBuilder sig = new StringBuilder ("(");
			foreach (ParameterInfo p in m.GetParameters ())
				sig.Append (Code (p.ParameterType));
			return sig.Append (")").Append (Code (m.ReturnType)).ToString ();
		}

		private static object Call (IntPtr methodID, jvalue[] args)
		{
			MethodInfo m = (MethodInfo)refs [(int)methodID - 1];
			ParameterInfo[] ps = m.GetParameters ();
			object[] values = new object[ps.Length];
			string[] shown = new string[ps.Length];
			for (int k = 0; k < ps.Length; k++) {
				Type t = ps [k].ParameterType;
				if (t == typeof(int))
					values [k] = args [k].i;
				else if (t == typeof(long))
					values [k] = args [k].j;
				else if (t == typeof(bool))
					values [k] = args [k].z;
				else if (t == typeof(float))
					values [k] = args [k].f;
				else if (args [k].l != IntPtr.Zero)
					values [k] = refs [(int)args [k].l - 1];
				byte[] bytes = values [k] as byte[];
				shown [k] = bytes != null ? "byte[" + bytes.Length + "]" : values [k] is string ? "\"" + values [k] + "\"" : Convert.ToString (values [k]);
			}
			object result = null;
			try {
				result = m.Invoke (null, values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			Debug.Log ("JNI " + m.DeclaringType.Name + "." + m.Name + "(" + string.Join (", ", shown) + ")" + (m.ReturnType == typeof(void) ? "" : " = " + result));
			return result;
		}
	}
}
