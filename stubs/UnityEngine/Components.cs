// STAND-IN for Unity's components and assets: plain data, no rendering and no physics engine.
// Only the members that the project's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the method up to its first yield now; the host resumes it by what it yields.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			IEnumerator routine = (IEnumerator)Host.Call (this, methodName);
			Host.Step (new Host.Routine (this, routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		private Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if ((object)_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if ((object)value != null)
					value.children.Add (this);
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in Host.Live ())
					if (go.tag == "MainCamera" && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position, position);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Material : Object
	{
		public Material (string name)
		{
			this.name = name;
		}
	}

	public class Mesh : Object
	{
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		private Mesh _mesh;

		public Mesh mesh {
			get {
				if ((object)_mesh == null)
					_mesh = new Mesh ();
				return _mesh;
			}
		}
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		public string text {
			get { return System.Text.Encoding.UTF8.GetString (bytes); }
		}
	}
}
