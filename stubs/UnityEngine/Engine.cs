// Stand-in for the Unity engine's player loop, scenes, coroutines, PlayerPrefs, Time, Application,
// Input, Debug, Resources and WWW. The host (the example or a test) registers a builder for each
// scene name, loads the first scene and calls Frame; what the player would notice (logs, URLs,
// quit, sounds, ads) goes to Report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<string> Report = new List<string>();
		public static bool QuitRequested;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string sceneName, pendingScene;
		internal static int sceneHandle;
		internal static AsyncOperation pendingAsync;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool building;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator e;
			public float until;
			public int frame;
			public bool stopped;
		}

		/// <summary>Ends every object, kept ones too, and forgets PlayerPrefs, time and the report.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			routines.Clear();
			destroys.Clear();
			keys.Clear();
			Report.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
			AudioListener.volume = 1;
			QuitRequested = false;
			pendingScene = null;
			pendingAsync = null;
			Physics.touching.Clear();
		}

		/// <summary>Takes a GameObject and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void PressKey(KeyCode key) { keys.Add(key); }

		public static void LoadScene(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build))
			{
				Report.Add("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					DestroyNow(go);
			sceneName = name;
			sceneHandle++;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					Awaken(go);
			StartPending();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Time.frameCount++;
			StartPending();
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once per frame while timeScale is above 0. Unity
				// instead runs it on its own fixed step, zero or more times per frame.
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			routines.RemoveAll(r => r.stopped || !r.owner || !r.owner.gameObject.activeInHierarchy);
			foreach (Routine r in routines.ToArray())
				if (!r.stopped && r.owner && Ready(r))
					Step(r);
			Each("LateUpdate");
			keys.Clear();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
			else if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadScene(op.scene);
				op.isDone = true;
			}
		}

		/// <summary>Calls OnDrawGizmos on every script, as the editor's scene view does.</summary>
		public static void DrawGizmos() { Each("OnDrawGizmos"); }

		static bool Live(MonoBehaviour b) { return b && b.enabled && !b.gameObject.doomed && b.gameObject.activeInHierarchy; }

		static void StartPending()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
					if (b.awoken && !b.started && Live(b))
					{
						b.started = again = true;
						Send(b, "Start");
					}
			}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b.started && Live(b))
					Send(b, method);
		}

		internal static void Send(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report.Add(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")"); }
		}

		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
					if (b.enabled)
						Send(b, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, name = name, e = e };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.name == name)
					r.stopped = true;
		}

		static bool Ready(Routine r)
		{
			if (r.frame >= Time.frameCount)
				return false;
			object wait = r.e.Current;
			if (wait is WaitForSeconds)
				return Time.time >= r.until;
			// Only WaitForSeconds and AsyncOperation are waited on. Any other yielded value, such
			// as a started coroutine, resumes on the next frame, where Unity would wait for that
			// coroutine to end.
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			return true;
		}

		static void Step(Routine r)
		{
			r.frame = Time.frameCount;
			bool more = false;
			try { more = r.e.MoveNext(); }
			catch (Exception e) { Report.Add(e.GetType().Name + ": " + e.Message); }
			if (!more)
				r.stopped = true;
			else if (r.e.Current is WaitForSeconds)
				r.until = Time.time + ((WaitForSeconds)r.e.Current).seconds;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (t <= 0 && obj is GameObject)
				Doom((GameObject)obj);
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Doom(GameObject go)
		{
			go.doomed = true;
			foreach (Transform child in go.transform.children)
				Doom(child.gameObject);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					DestroyNow(c);
				go.transform.parent = null;
				objects.Remove(go);
			}
			else
			{
				MonoBehaviour b = obj as MonoBehaviour;
				if (b && b.awoken)
					Send(b, "OnDestroy");
				Component c = (Component)obj;
				if (!(c is Transform))
					c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyTree(original, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only public instance fields declared below Component are copied. Private fields
			// marked SerializeField, which Unity's Instantiate also copies, keep their defaults on
			// the copy.
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			building = wasBuilding;
			Awaken(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					copy.Attach(n);
					map[c] = n;
				}
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null))
				return map.TryGetValue(o, out mapped) ? mapped : o;
			Array a = value as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Map(a.GetValue(i), map), i);
				return n;
			}
			IList l = value as IList;
			if (l != null)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l)
					n.Add(Map(e, map));
				return n;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		public static int frameCount;
		/// <summary>
		/// A fixed sixtieth of a second scaled by timeScale, where Unity measures the real time of
		/// each frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		/// <summary>
		/// The scene loads whole at the end of the first frame that allows activation. Unity loads
		/// it in the background over several frames and reports progress.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingAsync = new AsyncOperation { scene = name };
			return Engine.pendingAsync;
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				Engine.Send(b, "OnApplicationQuit");
			Engine.QuitRequested = true;
			Engine.Report.Add("quit");
		}

		public static void OpenURL(string url) { Engine.Report.Add("open URL " + url); }
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Opens no connection: every request ends at once with an error.</summary>
	public class WWW
	{
		public readonly string error;
		public WWW(string url) { error = "no connection to " + url; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug
	{
		/// <summary>
		/// Messages go to Report, the host's output, instead of to Unity's console log.
		/// </summary>
		public static void Log(object message) { Engine.Report.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>Finds Resources/NAME.prefab beside the program; each stands in as a blank GameObject.</summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (!loaded.TryGetValue(path, out prefab) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
				loaded[path] = prefab = Engine.Prefab(new GameObject(path));
			return prefab;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int handle;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName, handle = Engine.sceneHandle }; }
	}
}
