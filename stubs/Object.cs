// Stand-in for Unity 3's UnityEngine object model: Object, GameObject, Component, MonoBehaviour.
// Plain and small: only what the scripts call; the life cycle itself runs in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Builds Unity's object model on plain C#: a GameObject registers itself with Host when it is
	/// built, components hang off it, and an Object that Host has destroyed compares equal to null.
	/// Instantiate copies a hierarchy through Host, relinks references into it and wakes the copy.
	/// Coroutines and InvokeRepeating only queue Routine entries, which Host.Frame advances.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal object MemberwiseCopy() { return MemberwiseClone(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Host.pending.Add(new KeyValuePair<Object, double>(obj, Host.time + t)); }
		public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).keep = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Host.Copy(source, map);
			foreach (Object o in map.Values)
				if (o is Component && !(o is Transform)) Host.Relink((Component)o, map);
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy, true);
			return map[original];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool isActive = true, prefab, keep;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool active
		{
			get { return isActive; }
			// Setting active to true here only calls Awake on components not yet woken; Unity also
			// calls OnEnable, and OnDisable when it is set to false.
			set { isActive = value; if (value) Host.Wake(this, false); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			active = state;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && isActive && !prefab) Host.Wake(this, false);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponentInChildren(Type type)
		{
			Component c = isActive ? GetComponent(type) : null;
			foreach (Transform child in transform.children)
				if (c == null) c = child.gameObject.GetComponentInChildren(type);
			return c;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		void Send(string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					int n = m.GetParameters().Length;
					if (m.Name != methodName || n > 1 || (n == 1 && !hasValue && m.GetParameters()[0].ParameterType.IsValueType)) continue;
					Host.Invoke(c, m, n == 0 ? null : new object[] { value });
					received = true;
					break;
				}
			}
			if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// Only a plain name is matched here; Unity's Find also reads a name with slashes as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.Live().Find(g => g.name == name); }
		/// <summary>
		/// Any tag string works here and gives an empty array when nothing matches; Unity throws
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().FindAll(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// Called on a copy made by Instantiate, so that it owns its state.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();
		internal List<Routine> repeats = new List<Routine>();

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { routine = routine };
			if (r.Next()) routines.Add(r);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Routine { method = methodName, due = Host.time + time, rate = repeatRate });
		}

		internal override void Cloned()
		{
			awoken = started = false;
			routines = new List<Routine>();
			repeats = new List<Routine>();
		}
	}

	// A running coroutine, or a repeating Invoke.
	internal class Routine
	{
		public IEnumerator routine;
		public string method;
		public double due;
		public float rate;
		public int frame;

		public bool Next()
		{
			if (!routine.MoveNext()) return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			due = Host.time + (wait == null ? 0 : wait.seconds);
			frame = Host.frame + 1;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
