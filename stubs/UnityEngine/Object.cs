// STAND-IN for Unity's UnityEngine.Object and GameObject: plain objects kept in the host's list
// (see Host.cs), no rendering. Only the members that the project's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Takes effect at the end of the frame; a component or a whole object with its children.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Host.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null)
				go = ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// The array's element type is the type asked for, so "as Camera[]" works.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = new List<Component> ();
			foreach (GameObject go in Host.Live ())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c))
						found.Add (c);
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			found.ToArray ().CopyTo (result, 0);
			return result;
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		/// <summary>
		/// Awake runs at once, unless a scene is being built (then when the builder returns) or the
		/// object is inactive (then when it is first active).
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Host.Wake (component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Host.Live ())
				if (go.name == name)
					return go;
			return null;
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively (state);
		}

		/// <summary>
		/// Calls the method of that name, private too, on every script of an active object.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (active)
				foreach (Component c in components.ToArray ())
					foreach (MethodInfo m in c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						ParameterInfo[] p = m.GetParameters ();
						if (m.Name != methodName || p.Length > 1 || (p.Length == 1 && value != null && !p [0].ParameterType.IsInstanceOfType (value)))
							continue;
						Host.Invoke (c, m, p.Length == 0 ? new object[0] : new object[] { value });
						received = true;
						break;
					}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}
