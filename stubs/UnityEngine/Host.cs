// THE HOST'S PART, not Unity's API: what the Unity player does around the scripts. It keeps the
// scene's objects, builds scenes from registered builders, runs frames (Awake, Start, Update,
// coroutines, destruction, level loading), and lets a program set the screen, press a key and tap
// an object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;

			public Routine (MonoBehaviour owner, IEnumerator body)
			{
				this.owner = owner;
				this.body = body;
			}
		}

		private static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		private static List<Routine> routines = new List<Routine> ();
		private static bool building;
		internal static string levelToLoad;
		internal static KeyCode key;
		internal static GameObject tapped;

		public static string loadedLevel;

		public static void RegisterScene (string name, Action builder)
		{
			builders [name] = builder;
		}

		/// <summary>
		/// Drops every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
		/// </summary>
		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept && (object)go.transform.parent == null)
					Remove (go);
			loadedLevel = name;
			building = true;
			builders [name] ();
			building = false;
			WakeAll ();
		}

		/// <summary>
		/// Destroys everything, kept objects too: a fresh start.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				Remove (go);
			doomed.Clear ();
			routines.Clear ();
			levelToLoad = null;
		}

		public static void Frame ()
		{
			WakeAll ();
			List<MonoBehaviour> live = StartAll ();
			foreach (MonoBehaviour b in live)
				if (b.started && Alive (b))
					Call (b, "Update");
			Resume (false);
			Resume (true);
			Time._time += Time.deltaTime;
			key = KeyCode.None;
			tapped = null;
			foreach (Object o in doomed.ToArray ())
				Remove (o);
			doomed.Clear ();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				LoadScene (level);
				StartAll ();
			}
		}

		/// <summary>
		/// Start for the scripts that have not had it; a scene loaded at the end of a frame gets it
		/// there, so nothing sees it before.
		/// </summary>
		private static List<MonoBehaviour> StartAll ()
		{
			List<MonoBehaviour> live = Behaviours ();
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive (b)) {
					b.started = true;
					Call (b, "Start");
				}
			return live;
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		public static void SetScreen (int width, int height, float dpi)
		{
			Screen._width = width;
			Screen._height = height;
			Screen._dpi = dpi;
		}

		/// <summary>
		/// Down during the next frame.
		/// </summary>
		public static void PressKey (KeyCode pressed)
		{
			key = pressed;
		}

		/// <summary>
		/// A finger down on this object during the next frame.
		/// </summary>
		public static void Tap (GameObject target)
		{
			tapped = target;
		}

		/// <summary>
		/// The active objects that are not being destroyed.
		/// </summary>
		public static List<GameObject> Live ()
		{
			List<GameObject> live = new List<GameObject> ();
			foreach (GameObject go in objects)
				if (go.active && !doomed.Contains (go))
					live.Add (go);
			return live;
		}

		internal static void Wake (MonoBehaviour b)
		{
			if ((object)b == null || building || b.awoken || !b.gameObject.active)
				return;
			b.awoken = true;
			Call (b, "Awake");
		}

		private static void WakeAll ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				Wake (b);
		}

		private static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in Live ())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						list.Add ((MonoBehaviour)c);
			return list;
		}

		private static bool Alive (MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.active && !doomed.Contains (b) && !doomed.Contains (b.gameObject);
		}

		internal static object Call (Component target, string methodName)
		{
			MethodInfo m = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : Invoke (target, m, new object[0]);
		}

		/// <summary>
		/// Lets a script's exception through as itself, not wrapped by reflection.
		/// </summary>
		internal static object Invoke (Component target, MethodInfo m, object[] args)
		{
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				return null;
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield and keeps it while it has more to do.
		/// </summary>
		internal static void Step (Routine r)
		{
			routines.Remove (r);
			if (!r.body.MoveNext ())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			if (wait != null)
				r.until = Time.time + wait.seconds;
			routines.Add (r);
		}

		private static void Resume (bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray ())
				if (r.owner.destroyed)
					routines.Remove (r);
				else if (Alive (r.owner) && (r.body.Current is WaitForEndOfFrame) == endOfFrame && (endOfFrame || Time.time >= r.until))
					Step (r);
		}

		private static void Remove (Object o)
		{
			GameObject go = o as GameObject;
			if ((object)go == null) {
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Remove (child.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
		}
	}
}
