// Stand-in for the Unity engine (UnityEngine.dll): the player loop, scenes, time, input, screen,
// application, resources, PlayerPrefs, logging and WWW. Engine is the stand-in's own driver for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public string m_strMethod;
			public float m_fTime;
			public float m_fRepeat;
			public Invocation(string strMethod, float fTime, float fRepeat) { m_strMethod = strMethod; m_fTime = fTime; m_fRepeat = fRepeat; }
		}

		static List<GameObject> s_Objects = new List<GameObject>();
		static string s_strPendingLevel;

		// The build settings' scene list: a scene name and what builds its content.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static event Action<string> levelLoaded;
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) go.DestroyTree();
			s_Objects.Clear();
			scenes.Clear();
			levelLoaded = null;
			s_strPendingLevel = null;
			Application.loadedLevelName = "";
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Resources.Reset();
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static void Unregister(GameObject go) { s_Objects.Remove(go); }
		internal static List<GameObject> Objects() { return new List<GameObject>(s_Objects); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		internal static void Report(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
			foreach (string line in (e.StackTrace ?? "").Split('\n'))
				if (!line.Contains("System.Reflection") && !line.Contains("InvokeStub_") && !line.Contains("UnityEngine.")) Console.WriteLine(line.TrimEnd());
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour) ((MonoBehaviour)c).Call("Awake");
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				if (go.active)
					foreach (Component c in go.m_Components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb != null && mb.m_bStarted) mb.Call(method);
		}

		// One frame of the player loop, at a fixed step of game time.
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb == null || mb.m_bStarted) continue;
				mb.m_bStarted = true;
				mb.Call("Start");
			}
			// FixedUpdate runs exactly once a frame here; Unity runs it once for each fixed step
			// that fits in the elapsed time, so zero or several times in a frame.
			if (Time.timeScale > 0) Each("FixedUpdate");
			Each("Update");
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb == null || !mb.m_bStarted) continue;
				foreach (Invocation inv in mb.m_Invokes.ToArray())
				{
					if (inv.m_fTime > Time.time || !mb.m_Invokes.Contains(inv)) continue;
					if (inv.m_fRepeat < 0) mb.m_Invokes.Remove(inv);
					else inv.m_fTime += Math.Max(inv.m_fRepeat, 0.0001f);
					mb.Call(inv.m_strMethod);
				}
				foreach (Coroutine co in mb.m_Coroutines.ToArray())
					if (mb.m_Coroutines.Contains(co) && co.Ready()) co.Step();
				mb.m_Coroutines.RemoveAll(co => co.m_bDone);
			}
			Each("LateUpdate");
			GUI.BeginPass();
			Each("OnGUI");
			Input.EndFrame();
			if (s_strPendingLevel != null)
			{
				string strLevel = s_strPendingLevel;
				s_strPendingLevel = null;
				Load(strLevel);
			}
		}

		internal static void LoadLevel(string name)
		{
			if (scenes.ContainsKey(name))
				s_strPendingLevel = name;
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		static void Load(string name)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_bDestroyed && go.transform.parent == null && !go.m_bKeep) go.DestroyTree();
			Application.loadedLevelName = name;
			if (levelLoaded != null) levelLoaded(name);
			scenes[name]();
		}
	}

	public class Coroutine : YieldInstruction
	{
		IEnumerator m_Routine;
		internal bool m_bDone;
		float m_fResume;
		object m_Wait;

		internal Coroutine(IEnumerator routine) { m_Routine = routine; }

		internal bool Ready()
		{
			if (m_Wait is WWW) return ((WWW)m_Wait).isDone;
			return Time.time >= m_fResume;
		}

		internal void Step()
		{
			try
			{
				if (!m_Routine.MoveNext()) { m_bDone = true; return; }
			}
			catch (Exception e)
			{
				Engine.Report(e);
				m_bDone = true;
				return;
			}
			m_Wait = m_Routine.Current;
			m_fResume = m_Wait is WaitForSeconds ? Time.time + ((WaitForSeconds)m_Wait).m_fSeconds : 0;
		}
	}

	public class YieldInstruction {}

	public class WaitForSeconds : YieldInstruction
	{
		internal float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {}

	public static class Time
	{
		public const float step = 1f / 60f;
		public static float time;
		public static float deltaTime;
		public static float fixedTime;
		public static float fixedDeltaTime = step;
		public static float timeScale = 1;

		internal static void Reset()
		{
			time = deltaTime = fixedTime = 0;
			timeScale = 1;
		}

		internal static void Advance()
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			fixedTime = time;
		}
	}

	public enum KeyCode { Space }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		/// <summary>
		/// Always 0 here, so GetTouch always throws; on a touch device Unity counts the fingers on
		/// the screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new IndexOutOfRangeException("Index out of bounds."); }

		static bool[] s_bButtons = new bool[3];
		static bool[] s_bPrevButtons = new bool[3];
		static bool[] s_bFrameButtons = new bool[3];
		static HashSet<string> s_Keys = new HashSet<string>();
		static HashSet<string> s_FrameKeys = new HashSet<string>();

		internal static void Reset()
		{
			mousePosition = acceleration = Vector3.zero;
			s_bButtons = new bool[3];
			s_bPrevButtons = new bool[3];
			s_bFrameButtons = new bool[3];
			s_Keys.Clear();
			s_FrameKeys.Clear();
		}

		// Set by the host before a frame: the pointer in screen pixels (bottom-left origin), the buttons, a key down.
		public static void SetMouse(float x, float y, bool bLeftDown)
		{
			mousePosition = new Vector3(x, y, 0);
			s_bButtons[0] = bLeftDown;
		}

		public static void PressKey(string name) { s_Keys.Add(name.ToLowerInvariant()); }

		internal static void BeginFrame()
		{
			s_FrameKeys = s_Keys;
			s_Keys = new HashSet<string>();
			s_bFrameButtons = (bool[])s_bButtons.Clone();
		}

		internal static void EndFrame()
		{
			s_bPrevButtons = (bool[])s_bFrameButtons.Clone();
		}

		public static bool GetMouseButton(int button) { return s_bFrameButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return s_bFrameButtons[button] && !s_bPrevButtons[button]; }
		public static bool GetMouseButtonUp(int button) { return !s_bFrameButtons[button] && s_bPrevButtons[button]; }

		public static bool GetKeyDown(string name) { return s_FrameKeys.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 here, while Unity reports the real window or display size in pixels.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;
	}

	public enum RuntimePlatform { Android, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Always LinuxPlayer here, whatever the device, while Unity reports the platform it runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.LoadLevel(name);
			return new AsyncOperation();
		}

		/// <summary>
		/// Does nothing here, while in a built player Unity closes the application.
		/// </summary>
		public static void Quit() {}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static class Resources
	{
		static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

		internal static void Reset() { s_Assets.Clear(); }

		public static Object Load(string path) { return Load(path, null); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance;
			Object asset;
			if (!s_Assets.TryGetValue(key, out asset))
			{
				asset = Create(path, systemTypeInstance);
				s_Assets[key] = asset;
			}
			return asset;
		}

		/// <summary>
		/// Only a path ending in '/' gives null here; any other path with no matching file still
		/// gives an asset (a new object of the asked type, or a 64 by 64 Texture2D), whereas
		/// Unity's Load returns null for a missing resource.
		/// </summary>
		static Object Create(string path, Type type)
		{
			if (path.EndsWith("/")) return null;
			string dir = Path.Combine(Engine.resourcesPath, Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			string name = Path.GetFileName(path);
			if (files.Length > 0 && files[0].EndsWith(".prefab"))
			{
				GameObject go = new GameObject(name, true);
				go.AddComponent<Animation>();
				foreach (string line in File.ReadAllLines(files[0]))
				{
					if (line.Trim().Length == 0) continue;
					GameObject part = new GameObject(line.Trim(), true);
					part.AddComponent<Renderer>();
					part.transform.parent = go.transform;
				}
				return go;
			}
			if (files.Length > 0 && files[0].EndsWith(".wav"))
				return new AudioClip() { name = name };
			if (type != null && type != typeof(Texture2D) && type != typeof(Texture) && type != typeof(Object))
			{
				Object obj = type == typeof(GameObject) ? new GameObject(name, true) : (Object)Activator.CreateInstance(type, true);
				obj.name = name;
				return obj;
			}
			return new Texture2D(64, 64) { name = path };
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values = new Dictionary<string, string>();
		static string s_strPath;

		// The file the store is written through to; set by the host, read at once.
		public static string path
		{
			get { return s_strPath; }
			set
			{
				s_strPath = value;
				s_Values.Clear();
				if (s_strPath == null || !File.Exists(s_strPath)) return;
				foreach (string line in File.ReadAllLines(s_strPath))
				{
					int i = line.IndexOf('=');
					if (i > 0) s_Values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}
		}

		static void Set(string key, string value)
		{
			s_Values[key] = value;
			// Every set writes the whole store to the file at once, while Unity keeps changes in
			// memory until Save or quit.
			Save();
		}

		public static void Save()
		{
			if (s_strPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in s_Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(s_strPath, lines);
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		/// <summary>
		/// Line breaks in the value become spaces, since the file holds one key=value per line;
		/// Unity stores the string as given.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, (value ?? "").Replace("\n", " ")); }

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int i;
			return s_Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			float f;
			return s_Values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return s_Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
	}

	public class WWW
	{
		static HttpClient s_Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

		public string url;
		public string text = "";
		public string error;
		public bool isDone { get { return true; } }

		// A real HTTP GET; done by the time the constructor returns.
		public WWW(string url)
		{
			this.url = url;
			try
			{
				// The request blocks until the response is read, so isDone is always true; Unity's
				// WWW downloads in the background and isDone turns true later.
				HttpResponseMessage res = s_Client.GetAsync(url).Result;
				text = res.Content.ReadAsStringAsync().Result;
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}
	}
}
