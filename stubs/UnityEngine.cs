// Stand-in for the Unity engine: the engine cannot run here, so this is the least of it that lets
// the game's scripts run (objects, components, the frame loop, coroutines, PlayerPrefs, Resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. As in Unity, a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool mDestroyed = false;

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || a.mDestroyed)
				return (object)b == null || b.mDestroyed;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			var go = obj as GameObject;
			if (go == null)
			{
				var c = (Component)obj;
				c.mDestroyed = true;
				c.gameObject.mComponents.Remove(c);
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Sync();
				return;
			}
			go.transform.Detach();
			go.Kill();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? ((Component)obj).gameObject;
			go.mKeep = true;
		}

		public static GameObject Instantiate(GameObject original)
		{
			var go = new GameObject(original.name + "(Clone)");
			foreach (var c in original.mComponents)
			{
				var copy = go.AddComponent(c.GetType());
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(copy, f.GetValue(c));
			}
			return go;
		}
	}

	/// <summary>
	/// An object of the scene: a name, an active flag, a transform and components.
	/// </summary>
	public class GameObject : Object
	{
		public static List<GameObject> s_roots = new List<GameObject>();

		internal List<Component> mComponents = new List<Component>();
		internal bool mKeep = false;
		bool mActive = true;
		Transform mTransform;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			s_roots.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : s_roots.Contains(this)); }
		}

		public void SetActive(bool value)
		{
			mActive = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			mComponents.Add(c);
			if (c is MonoBehaviour)
				((MonoBehaviour)c).Sync();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return mComponents.Find((c) => c is T) as T;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (var c in mComponents)
				if (c is T)
					list.Add(c as T);
			foreach (var child in transform.mChildren)
				child.gameObject.Collect(list, includeInactive);
		}

		/// <summary>
		/// Brings every behaviour below this object in line with whether it is active now.
		/// </summary>
		internal void Refresh()
		{
			foreach (var c in mComponents.ToArray())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Sync();
			foreach (var child in transform.mChildren.ToArray())
				child.gameObject.Refresh();
		}

		internal void Kill()
		{
			mDestroyed = true;
			foreach (var c in mComponents)
				c.mDestroyed = true;
			Refresh();
			foreach (var child in transform.mChildren)
				child.gameObject.Kill();
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return mGameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	/// <summary>
	/// Place in the hierarchy: the parent, the children and the local position.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent = null;

		public Vector3 localPosition;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Detach();
				mParent = value;
				if (value == null)
					GameObject.s_roots.Add(gameObject);
				else
					value.mChildren.Add(this);
				gameObject.Refresh();
			}
		}

		internal void Detach()
		{
			if (mParent == null)
				GameObject.s_roots.Remove(gameObject);
			else
				mParent.mChildren.Remove(this);
			mParent = null;
		}
	}

	/// <summary>
	/// A script. Its Awake, OnEnable, Start, Update and OnDisable are found by name and called as
	/// Unity does, and its coroutines are stepped every frame.
	/// </summary>
	public class MonoBehaviour : Component
	{
		static List<MonoBehaviour> s_enabled = new List<MonoBehaviour>();

		class Routine
		{
			public IEnumerator e;
			public int frame;
			public float wake;
		}

		List<Routine> mRoutines = new List<Routine>();
		bool mAwake = false;
		bool mEnabled = false;
		bool mStarted = false;

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine();
			r.e = routine;
			mRoutines.Add(r);
			Step(r);
		}

		void Step(Routine r)
		{
			if (!r.e.MoveNext())
			{
				mRoutines.Remove(r);
				return;
			}
			var wait = r.e.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.wake = Time.time + (wait != null ? wait.seconds : 0f);
		}

		internal void Sync()
		{
			bool on = !mDestroyed && gameObject.activeInHierarchy;
			if (on == mEnabled)
				return;
			if (on && !mAwake)
			{
				mAwake = true;
				Call("Awake");
				if (mDestroyed || !gameObject.activeInHierarchy)
					return;
			}
			mEnabled = on;
			if (on)
			{
				s_enabled.Add(this);
				Call("OnEnable");
			}
			else
			{
				s_enabled.Remove(this);
				mRoutines.Clear();
				Call("OnDisable");
			}
		}

		void Call(string method)
		{
			for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, null);
					return;
				}
			}
		}

		/// <summary>
		/// One frame of the engine: a pending scene is loaded, then Start, Update and the coroutines
		/// run for every enabled behaviour.
		/// </summary>
		public static void RunFrame()
		{
			SceneManagement.SceneManager.LoadPending();
			Time.frameCount++;
			foreach (var mb in s_enabled.ToArray())
			{
				if (mb.mEnabled && !mb.mStarted)
				{
					mb.mStarted = true;
					mb.Call("Start");
				}
			}
			foreach (var mb in s_enabled.ToArray())
				if (mb.mEnabled)
					mb.Call("Update");
			foreach (var mb in s_enabled.ToArray())
				foreach (var r in mb.mRoutines.ToArray())
					if (mb.mRoutines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.wake)
						mb.Step(r);
			Input.s_escape = false;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// Simulated time: 30 frames a second.
	/// </summary>
	public static class Time
	{
		public static int frameCount = 0;
		public static float time { get { return frameCount / 30f; } }
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		public static bool s_escape = false;

		public static bool GetKeyDown(KeyCode key)
		{
			return s_escape;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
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
		static System.Random s_random = new System.Random();

		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture2D : Object
	{
	}

	/// <summary>
	/// Loads Resources/PATH.txt from beside the program.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
				return null;
			var asset = new TextAsset();
			asset.text = File.ReadAllText(file);
			return asset;
		}
	}

	/// <summary>
	/// The save: KEY=VALUE lines in PlayerPrefs.txt in the current folder, rewritten at each set.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> s_prefs = null;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (s_prefs == null)
				{
					s_prefs = new Dictionary<string, string>();
					if (File.Exists(FILE))
					{
						foreach (var line in File.ReadAllLines(FILE))
						{
							int i = line.IndexOf('=');
							if (i > 0)
								s_prefs[line.Substring(0, i)] = line.Substring(i + 1);
						}
					}
				}
				return s_prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Prefs)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FILE, lines);
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
	}

	public enum SystemLanguage
	{
		English,
		Korean,
	}

	/// <summary>
	/// The Android build: OpenURL logs the address, and the language comes from LANG.
	/// </summary>
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English; }
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// LoadScene takes effect at the next frame: every object not kept by DontDestroyOnLoad is
	/// dropped, and sceneBuilder (the host) builds the named scene.
	/// </summary>
	public static class SceneManager
	{
		public static Action<string> sceneBuilder = null;
		static string s_next = null;

		public static void LoadScene(string sceneName)
		{
			s_next = sceneName;
		}

		internal static void LoadPending()
		{
			if (s_next == null)
				return;
			var scene = s_next;
			s_next = null;
			foreach (var go in GameObject.s_roots.ToArray())
				if (!go.mKeep)
					Object.Destroy(go);
			sceneBuilder(scene);
		}
	}
}
