// Stand-in for the Unity engine (UnityEngine): its object model, scene and frame loop, with only the
// members that the game's scripts call. Host holds the few calls that a host program needs instead of
// the Unity player: lay out a scene under a name, step one frame, press a key, reset between tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { Escape, Menu }

	public class Object
	{
		public string name;

		/// <summary>Copies the object with its children and components; references inside the copied
		/// hierarchy point at the copies. The copy is in the scene and awake at once.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			foreach (Object o in map.Values)
			{
				if (o is Component) ((Component)o).Remap(map);
			}
			copy.name = source.name + "(Clone)";
			Host.roots.Add(copy);
			if (!Host.laying) Host.Wake(copy);
			return map[original];
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.destroyQueue.Add((GameObject)obj);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.timedDestroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		/// <summary>A new object stands at the root of the scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Host.roots.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && Host.InScene(this) && !Host.laying) Host.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T) return (T)c;
			}
			return null;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy && Host.InScene(this) && !Host.laying) Host.Awaken((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Active())
			{
				if (go.name == name) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Active().FindAll(go => go.tag == tag).ToArray();
		}

		/// <summary>Calls the named method, private ones too, on each script of an active object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Missing(Deliver(methodName, value), methodName, options);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				found |= t.gameObject.Deliver(methodName, value);
			}
			Missing(found, methodName, options);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Missing(Broadcast(methodName, value), methodName, options);
		}

		bool Broadcast(string methodName, object value)
		{
			bool found = Deliver(methodName, value);
			foreach (Transform child in transform.children.ToArray())
			{
				found |= child.gameObject.Broadcast(methodName, value);
			}
			return found;
		}

		void Missing(bool found, string methodName, SendMessageOptions options)
		{
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal bool Deliver(string methodName, object value)
		{
			bool found = false;
			if (!activeInHierarchy) return false;
			foreach (Component c in components.ToArray())
			{
				found |= c is MonoBehaviour && Host.Call(c, methodName, value);
			}
			return found;
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name, false);
			copy.tag = tag;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEuler = transform.localEuler;
			copy.transform.localScale = transform.localScale;
			if (parent != null)
			{
				copy.transform.parentT = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component k = c.Clone(copy);
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, map);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessageUpwards(methodName, value, options);
		}

		/// <summary>What the engine does for this component each frame, after the scripts' Update.</summary>
		internal virtual void Tick() { }

		internal virtual Component Clone(GameObject owner)
		{
			Component k = (Component)MemberwiseClone();
			k.gameObject = owner;
			return k;
		}

		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(this) as Object;
					if (value != null && map.ContainsKey(value)) f.SetValue(this, map[value]);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override Component Clone(GameObject owner)
		{
			MonoBehaviour k = (MonoBehaviour)base.Clone(owner);
			k.awoken = false;
			k.started = false;
			return k;
		}
	}

	public static class Host
	{
		/// <summary>The scene layouts, by the names that Application.LoadLevel takes.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;
		/// <summary>What the stand-ins reported (scene loaded, URL opened, ad shown, ...), also printed.</summary>
		public static List<string> reports = new List<string>();
		/// <summary>Exceptions thrown by the scripts; Unity logs them and goes on, and so does this.</summary>
		public static List<string> errors = new List<string>();
		public static bool quit;
		public const float frameTime = 1f / 30;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static bool laying;
		internal static string pendingLevel;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static List<KeyValuePair<GameObject, float>> timedDestroys = new List<KeyValuePair<GameObject, float>>();
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static System.Random random = new System.Random();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Clears the scene, the saved prefs, time, keys and what was reported.</summary>
		public static void Reset(int seed)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			roots.Clear();
			prefs.Clear();
			keys.Clear();
			destroyQueue.Clear();
			timedDestroys.Clear();
			reports.Clear();
			errors.Clear();
			pendingLevel = null;
			sceneName = null;
			quit = false;
			Time.timeScale = 1;
			random = new System.Random(seed);
			GoogleMobileAdsPlugin.Reset();
			GameServices.Reset();
		}

		/// <summary>Objects that were built while laying out a scene and stay out of it: Find doesn't see
		/// them and they get no calls until Instantiate copies them in.</summary>
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		public static void Report(string what)
		{
			reports.Add(what);
			Console.WriteLine("* " + what);
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs()
		{
			List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>(prefs);
			list.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
			return list;
		}

		/// <summary>The active objects of the scene, parents before their children.</summary>
		public static List<GameObject> Active()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Collect(root, list);
			return list;
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			if (!go.active) return;
			list.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
		}

		/// <summary>Clears the scene but for what DontDestroyOnLoad keeps, lays out the named scene, then
		/// wakes it: Awake and OnEnable run once the whole scene is laid out.</summary>
		public static void Load(string name)
		{
			roots.RemoveAll(go => !go.kept);
			List<GameObject> before = new List<GameObject>(roots);
			sceneName = name;
			laying = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				laying = false;
			}
			foreach (GameObject go in roots.ToArray())
			{
				if (!before.Contains(go)) Wake(go);
			}
			Report("scene loaded: " + name);
		}

		/// <summary>One frame: Start for scripts that have not started, Update for all, the engine's own
		/// components, then what was put off to the end of the frame.</summary>
		public static void Step()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			List<Component> engine = new List<Component>();
			foreach (GameObject go in Active())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
					else engine.Add(c);
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.started && Live(mb)) Call(mb, "Update", null);
			}
			foreach (Component c in engine)
			{
				if (c.gameObject.activeInHierarchy) c.Tick();
			}
			keys.Clear();
			for (int i = timedDestroys.Count - 1; i >= 0; i--)
			{
				GameObject go = timedDestroys[i].Key;
				float left = timedDestroys[i].Value - Time.deltaTime;
				timedDestroys[i] = new KeyValuePair<GameObject, float>(go, left);
				if (left <= 0)
				{
					destroyQueue.Add(go);
					timedDestroys.RemoveAt(i);
				}
			}
			foreach (GameObject go in destroyQueue.ToArray())
			{
				if (go == null) continue;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				go.active = false;
			}
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static bool Live(MonoBehaviour mb)
		{
			return mb.enabled && mb.gameObject.activeInHierarchy && InScene(mb.gameObject);
		}

		internal static bool InScene(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			return roots.Contains(t.gameObject);
		}

		internal static void Wake(GameObject go)
		{
			if (!go.active) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour) Awaken((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled) Call(mb, "OnEnable", null);
		}

		/// <summary>Calls a script's method by name, with the one argument given if it takes one; an
		/// exception is logged, not thrown. False when the script has no such method.</summary>
		internal static bool Call(Component target, string methodName, object value)
		{
			MethodInfo m = Method(target.GetType(), methodName);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type type = ps[0].ParameterType;
					if (value != null && !type.IsInstanceOfType(value) && value is IConvertible)
						value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
					args = new object[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
				}
				m.Invoke(target, args);
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				string error = target.GetType().Name + "." + methodName + " on " + target.gameObject.name + ": " + inner;
				errors.Add(error);
				Console.WriteLine("! " + error);
			}
			return true;
		}

		static MethodInfo Method(Type type, string methodName)
		{
			string key = type.FullName + ":" + methodName;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == methodName && m.GetParameters().Length <= 1) found = m;
				}
			}
			methods[key] = found;
			return found;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get { return Host.frameTime * timeScale; } }
	}

	/// <summary>A key counts as pressed and released in the frame that the host presses it.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Host.Report("URL opened: " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
			Host.Report("quit");
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Host.prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Host.prefs[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Host.prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Host.prefs[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		/// <summary>From min up to max, max left out.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : Host.random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)Host.random.NextDouble() * (max - min);
		}
	}
}
