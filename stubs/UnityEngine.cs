// Stand-in for the Unity 3 engine: objects, components, the frame loop, coroutines and messages.
// Only what the game calls, plus Engine, the host's handle (load the scene, run a frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		// Copies a game object with its children and components; references inside the copy point
		// to the copy, as in Unity.
		public static Object Instantiate(Object original)
		{
			// Unity's Instantiate clones any Object and appends "(Clone)" to the root copy's name.
			// This stub takes only a GameObject or a Component, and anything else fails the cast;
			// the copies keep the original names.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src.transform, null, map).gameObject;
			foreach (Object o in map.Values)
			{
				if (!(o is Component) || o is Transform)
					continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(o);
						// Only Object fields and Object[] arrays are remapped to the copy. Unity
						// also remaps references held in serialized lists, which here still point
						// to the original objects.
						if (v is Object && map.ContainsKey((Object)v))
							f.SetValue(o, map[(Object)v]);
						else if (v is Object[])
						{
							Object[] a = (Object[])((Object[])v).Clone();
							for (int i = 0; i < a.Length; i++)
								if (a[i] != null && map.ContainsKey(a[i]))
									a[i] = map[a[i]];
							f.SetValue(o, a);
						}
					}
				}
			}
			foreach (Object o in map.Values)
				if (o is GameObject && ((GameObject)o).activeSelf && Engine.loaded)
					Engine.Wake((GameObject)o);
			return original is GameObject ? (Object)copy : map[original];
		}

		static Transform CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelf = src.gameObject.activeSelf;
			go.layer = src.gameObject.layer;
			go.tag = src.gameObject.tag;
			map[src.gameObject] = go;
			map[src] = go.transform;
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			go.transform.SetParentLocal(parent);
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform)
					continue;
				// MemberwiseClone copies every field, including private and non-serialized ones,
				// and shares lists and other references; only Object[] arrays and Animation states
				// are replaced. Unity's Instantiate copies only serialized fields.
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = go;
				if (n is Behaviour)
					((Behaviour)n).awoken = ((Behaviour)n).started = false;
				if (n is Animation)
					((Animation)n).states = new Dictionary<string, AnimationState>(((Animation)n).states);
				go.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.children.ToArray())
				CopyTree(child, go.transform, map);
			return go.transform;
		}
	}

	public sealed class GameObject : Object
	{
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public int layer;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		// The object's own flag; children keep theirs (Unity 3).
		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (activeSelf == value)
					return;
				activeSelf = value;
				if (!Engine.loaded)
					return;
				if (value)
					Engine.Wake(this);
				else
					Engine.Sleep(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
			active = state;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			Add(c);
			// Wake sends OnEnable again to every enabled behaviour already on the object. Unity
			// calls Awake and OnEnable only for the component just added.
			if (activeSelf && Engine.loaded)
				Engine.Wake(this);
			return c;
		}

		internal void Add(Component c)
		{
			components.Add(c);
			if (c is Collider)
				Engine.colliders.Add((Collider)c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Message(this, methodName, value))
			{
				Engine.errors++;
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
			}
		}

		/// <summary>
		/// Matches only the exact name. Unity's Find also accepts a slash-separated path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeSelf && go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeSelf && go.tag == tag)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

	}

	public class Behaviour : Component
	{
		internal bool awoken;
		internal bool started;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeSelf)
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.routine = routine;
			c.owner = this;
			Engine.routines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.routines)
				if (c.owner == this)
					c.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// What the engine does for the host: load the scene, run frames, reach objects.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Collider> colliders = new List<Collider>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		public static bool loaded;
		public static List<string> log = new List<string>();
		public static int errors;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Forgets the scene and the clock, so a new scene can be built.
		public static void Reset()
		{
			objects.Clear();
			colliders.Clear();
			routines.Clear();
			log.Clear();
			errors = 0;
			loaded = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.acceleration = Vector3.zero;
			Input.mouseHeld = Input.mouseWasHeld = false;
		}

		// Awake and OnEnable for every active object, in creation order.
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in objects.ToArray())
				if (go.activeSelf)
					Wake(go);
		}

		/// <summary>
		/// A frame runs only Start, Update, coroutine steps and LateUpdate. Unlike Unity, there is
		/// no FixedUpdate, no physics and no trigger messages, and colliders are only kept in a
		/// list.
		/// </summary>
		public static void Tick(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			GameObject[] all = objects.ToArray();
			foreach (GameObject go in all)
				foreach (Behaviour b in Live(go))
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start", null);
					}
			foreach (GameObject go in all)
				foreach (Behaviour b in Live(go))
					if (b.started)
						Call(b, "Update", null);
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done)
					continue;
				if (!c.owner.gameObject.activeSelf)
					c.done = true;
				else if (Ready(c))
					Step(c);
			}
			routines.RemoveAll(c => c.done);
			foreach (GameObject go in all)
				foreach (Behaviour b in Live(go))
					if (b.started)
						Call(b, "LateUpdate", null);
			Input.mouseWasHeld = Input.mouseHeld;
		}

		static IEnumerable<Behaviour> Live(GameObject go)
		{
			if (!go.activeSelf)
				yield break;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.enabled && go.activeSelf)
					yield return b;
			}
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || !go.activeSelf)
					continue;
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
				if (b.enabled && go.activeSelf)
					Call(b, "OnEnable", null);
			}
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.enabled)
					Call(b, "OnDisable", null);
			}
			foreach (Coroutine c in routines)
				if (c.owner.gameObject == go)
					c.done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds)
				return Time.time >= c.until;
			if (c.wait is Coroutine)
				return ((Coroutine)c.wait).done;
			if (c.wait is WWW)
				return ((WWW)c.wait).isDone;
			return Time.frameCount > c.frame;
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Error(e);
				return;
			}
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds)
				c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
		}

		// Calls a method by name on every script of the object, whatever its access; a method
		// without a parameter is called too. Returns whether any script had it.
		public static bool Message(GameObject go, string methodName, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Call((MonoBehaviour)c, methodName, value))
					found = true;
			return found;
		}

		internal static bool Call(Behaviour b, string methodName, object value)
		{
			MethodInfo m = Find(b.GetType(), methodName, value);
			if (m == null)
				return false;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
				if (r is IEnumerator)
					((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string methodName, object value)
		{
			string key = type.FullName + "." + methodName + "/" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName)
						continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
						found = m;
					else if (p.Length == 0 && found == null)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		static void Error(Exception e)
		{
			errors++;
			Debug.LogError(e.ToString());
		}
	}
}
