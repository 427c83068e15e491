// Stand-in for the Unity host: the one scene, its frame loop, prefabs, destroys and level loads.
// A host program (the example, the tests) drives it: Reset, Frame or Run, Press and Release.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Holds the one scene as a list of GameObjects, the game clock, the frame count and the
	/// pending destroys. A host program calls Reset between runs, then Frame, Run, Press or
	/// Release. Frame calls Start, Update, due invokes and coroutines and LateUpdate by name
	/// through reflection on runnable MonoBehaviours, then carries out the destroys that are due.
	/// Object.cs and Engine.cs add to these lists and read this time.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> pending = new List<KeyValuePair<Object, double>>();
		internal static double time;
		internal static int frame;

		// Clears the scene, time, input, settings and assets between runs.
		public static void Reset()
		{
			objects.Clear();
			pending.Clear();
			time = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
			Input.horizontal = 0;
			Screen.width = 1024;
			Screen.height = 768;
			QualitySettings.masterTextureLimit = 0;
			QualitySettings.antiAliasing = 0;
			PlayerPrefs.DeleteAll();
			Resources.loaded.Clear();
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
			Application.openedURL = null;
			Application.quit = false;
		}

		// Makes a GameObject an asset outside the scene: it never runs and Find does not see it.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform child in go.transform.children)
			{
				bool active = child.gameObject.isActive;
				Prefab(child.gameObject).isActive = active;
			}
			go.prefab = true;
			go.isActive = true;
			objects.Remove(go);
			return go;
		}

		// One frame of the given real seconds: Start, Update, invokes and coroutines, LateUpdate, destroys.
		public static void Frame(float seconds = 0.02f)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			// Unlike Unity, a frame here never calls FixedUpdate, OnGUI, OnEnable or OnDisable.
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours())
			{
				foreach (Routine r in b.repeats.ToArray())
					if (r.due <= time && Runs(b)) { r.due += r.rate; Call(b, r.method); }
				foreach (Routine r in b.routines.ToArray())
					if (r.due <= time && r.frame <= frame && Runs(b) && !r.Next()) b.routines.Remove(r);
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Runs(b)) Call(b, "LateUpdate");
			foreach (var p in pending.ToArray())
				if (p.Value <= time) { pending.Remove(p); Kill(p.Key); }
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - step / 2; t += step) Frame(step);
		}

		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Frame();
		}

		public static void Release(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseUp = true;
			Frame();
		}

		internal static List<GameObject> Live() { return objects.FindAll(g => g.isActive && !g.destroyed); }

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in Live())
				foreach (Component c in g.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Runs(MonoBehaviour b) { return b.enabled && b.awoken && !b.destroyed && b.gameObject.isActive && !b.gameObject.destroyed; }

		internal static void Wake(GameObject go, bool children)
		{
			if (go.prefab || !go.isActive || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			}
			if (children) foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject, true);
		}

		internal static object Call(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			return m == null ? null : Invoke(c, m, null);
		}

		internal static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static void Kill(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		// Ends the scene: every object not kept by DontDestroyOnLoad, with its children, goes.
		internal static void EndScene()
		{
			foreach (GameObject g in objects.ToArray())
				if (!Kept(g)) Kill(g);
		}

		static bool Kept(GameObject g) { return g.keep || (g.transform.parent != null && Kept(g.transform.parent.gameObject)); }

		internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			// The memberwise copy takes every field, private ones too, whereas Unity's Instantiate
			// copies only serialized fields and leaves the rest at their initial values.
			GameObject go = (GameObject)source.MemberwiseCopy();
			map[source] = go;
			go.prefab = go.keep = false;
			go.components = new List<Component>();
			foreach (Component c in source.components)
			{
				Component k = (Component)c.MemberwiseCopy();
				k.gameObject = go;
				k.Cloned();
				map[c] = k;
				go.components.Add(k);
			}
			go.transform = (Transform)map[source.transform];
			go.transform.children = new List<Transform>();
			foreach (Transform child in source.transform.children)
			{
				Transform t = Copy(child.gameObject, map).transform;
				t.parentTransform = go.transform;
				go.transform.children.Add(t);
			}
			objects.Add(go);
			return go;
		}

		// Points the copy's fields that referred inside the original's hierarchy at their copies.
		internal static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object o = value as Object;
					Array array = value as Array;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(c, map[o]);
					if (array == null) continue;
					array = (Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
					{
						Object e = array.GetValue(i) as Object;
						if (!ReferenceEquals(e, null) && map.ContainsKey(e)) array.SetValue(map[e], i);
					}
					f.SetValue(c, array);
				}
		}
	}
}
