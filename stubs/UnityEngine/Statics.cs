// STAND-IN for Unity's static services: screen, input, time, application, log, resources,
// physics, JSON and audio. The host (Host.cs) sets what a device would; the rest prints a line.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Screen
	{
		internal static int _width = 480, _height = 800;
		internal static float _dpi = 240;

		public static int width {
			get { return _width; }
		}

		public static int height {
			get { return _height; }
		}

		public static float dpi {
			get { return _dpi; }
		}

		public static ScreenOrientation orientation {
			get { return width > height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait; }
		}

		/// <summary>
		/// One entry: the current size.
		/// </summary>
		public static Resolution[] resolutions {
			get {
				Resolution r = new Resolution ();
				r.width = width;
				r.height = height;
				return new Resolution[] { r };
			}
		}
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return key == Host.key;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && (object)Host.tapped != null;
		}

		public static Vector3 mousePosition {
			get { return new Vector3 (Screen.width / 2, Screen.height / 2, 0); }
		}
	}

	public static class Time
	{
		public static float deltaTime {
			get { return 1f / 60f; }
		}

		internal static float _time;

		public static float time {
			get { return _time; }
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Debug.Log ("Application.OpenURL " + url);
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Debug.Log ("Application.LoadLevel " + name);
			Host.levelToLoad = name;
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("warning: " + message);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A TextAsset from the output's Resources folder; the path has no extension, as in Unity.
		/// </summary>
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles (folder))
				if (Path.GetFileNameWithoutExtension (file) == path) {
					TextAsset asset = new TextAsset ();
					asset.name = path;
					asset.bytes = File.ReadAllBytes (file);
					return asset;
				}
			return null;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// No geometry: the hit is the collider of the object the host put under the finger.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			if (Host.tapped == null || !Host.tapped.active)
				return false;
			hitInfo.collider = Host.tapped.GetComponent<Collider> ();
			return hitInfo.collider != null;
		}
	}

	public static class JsonUtility
	{
		private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, options);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
