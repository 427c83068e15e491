// Stand-in for Unity's engine services: Time, Input, Screen, Application, PlayerPrefs, Resources, Physics.
// Values that a device or the player gives are plain fields that the host sets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)Host.time; } }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static float horizontal;
		// True for the one frame of a press, a release or a key.
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768, sleepTimeout;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit, antiAliasing;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static string openedURL;
		public static bool quit;
		static List<string> levels = new List<string>();

		// Scenes are engine data: the new scene starts empty but for what DontDestroyOnLoad kept.
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			LoadLevel(levels.IndexOf(name));
		}

		public static void LoadLevel(int index)
		{
			Host.EndScene();
			loadedLevel = index;
			loadedLevelName = index < levels.Count ? levels[index] : null;
			Console.WriteLine("Loaded level " + loadedLevelName);
		}

		public static void OpenURL(string url) { openedURL = url; Console.WriteLine("Open URL " + url); }
		public static void Quit() { quit = true; Console.WriteLine("Quit"); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// Loads the placeholders under Resources/ beside the program: .png a Texture2D, .wav an AudioClip,
	// .prefab a template GameObject holding the components whose type names the file lists.
	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png")) asset = new Texture2D();
			else if (File.Exists(file + ".wav")) asset = new AudioClip();
			else if (File.Exists(file + ".prefab"))
			{
				GameObject go = new GameObject();
				go.active = false;
				foreach (string line in File.ReadAllLines(file + ".prefab"))
					if (line.Trim() != "") go.AddComponent(FindType(line.Trim()));
				asset = Host.Prefab(go);
			}
			else return null;
			asset.name = Path.GetFileName(path);
			return loaded[path] = asset;
		}

		static Type FindType(string name)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No component type " + name);
		}

		public static void UnloadUnusedAssets() { }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest active object with a Collider on a layer in the mask whose sphere the ray meets.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject g in Host.Live())
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null || (layerMask & (1 << g.layer)) == 0) continue;
				Vector3 oc = g.transform.position - origin;
				float along = Vector3.Dot(oc, d), miss = Vector3.Dot(oc, oc) - along * along;
				if (miss > c.radius * c.radius) continue;
				float half = (float)Math.Sqrt(c.radius * c.radius - miss);
				float t = along - half >= 0 ? along - half : along + half;
				if (t < 0 || t > nearest) continue;
				nearest = t;
				hitInfo.transform = g.transform;
			}
			return hitInfo.transform != null;
		}
	}
}
