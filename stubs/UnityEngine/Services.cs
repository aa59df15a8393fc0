// Stand-in for Unity's services (UnityEngine): Time, Input, Screen, Application, PlayerPrefs, Debug, Resources and its
// blank placeholders, assets, Camera, AudioSource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// In this stub it advances by the simulated frame length, not by the wall clock as in
		/// Unity, so it stands still between frames.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { time = 0; deltaTime = 0; unscaledDeltaTime = 0; realtimeSinceStartup = 0; timeScale = 1f; frameCount = 0; }
	}

	public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0 }

	public static class Input
	{
		static HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		internal static void Press(KeyCode k) { queued.Add(k); }
		internal static void BeginFrame() { down = queued; queued = new HashSet<KeyCode>(); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { queued.Clear(); down.Clear(); mousePosition = Vector3.zero; }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return b == 0 && down.Contains(KeyCode.Mouse0); }
		/// <summary>
		/// GetMouseButtonUp and GetMouseButton report the same one-frame press as
		/// GetMouseButtonDown, unlike Unity, where Up is true on the release frame and
		/// GetMouseButton on every frame the button is held.
		/// </summary>
		public static bool GetMouseButtonUp(int b) { return b == 0 && down.Contains(KeyCode.Mouse0); }
		public static bool GetMouseButton(int b) { return b == 0 && down.Contains(KeyCode.Mouse0); }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static int touchCount { get { return 0; } }
	}

	public struct Resolution { public int width, height, refreshRate; }

	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;
		public static bool fullScreen;
		/// <summary>
		/// A fixed 1920x1080 at 60 Hz in this stub, where Unity reports the real display.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean, Russian, Spanish, Unknown }

	public static class Application
	{
		public static string loadedLevelName = "index";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate;
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static List<string> openedURLs = new List<string>();
		/// <summary>The save folder: the environment variable TTL_DATA_PATH, else a folder under the temp folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				// Unity gives a fixed platform folder instead; this stub reads an environment
				// variable and creates the folder.
				string p = Environment.GetEnvironmentVariable("TTL_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "TapTapLegions");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static void LoadLevel(string name) { PlayerLoop.LoadScene(name); }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
		public static bool isWebPlayer { get { return false; } }
		public static string webSecurityHostUrl { get { return ""; } }
		public static void ExternalEval(string script) { openedURLs.Add(script); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Reload() { data = null; }
		static Dictionary<string, object> Data
		{
			get
			{
				if (data == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();
				}
				return data;
			}
		}
		/// <summary>
		/// Every Set writes the whole file at once, unlike Unity, which writes to disk only on Save
		/// or when the application quits.
		/// </summary>
		static void Set(string key, object v) { Data[key] = v; Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data)); }
		public static void SetString(string key, string v) { Set(key, v); }
		public static void SetInt(string key, int v) { Set(key, (long)v); }
		public static void SetFloat(string key, float v) { Set(key, (double)v); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { object v; return Data.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { object v; return Data.TryGetValue(key, out v) && v is long ? (int)(long)v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def) { object v; return Data.TryGetValue(key, out v) && v is double ? (float)(double)v : def; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteAll() { Data.Clear(); Save(); }
	}

	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			PlayerLoop.Log.Add(line);
			if (!PlayerLoop.Quiet) Console.WriteLine(line);
		}
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception ex) { Write("Exception: ", ex); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color c, float duration) { }
	}

	// ---------- assets ----------
	public class AudioClip : Object { public float length = 1f; }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { width = w; height = h; } }
	public class Sprite : Object { }
	public class Font : Object { }
	public class TextAsset : Object { public string text = ""; }
	/// <summary>
	/// Find never gives null here, even for a name that no shader has, unlike Unity.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Material() { }
		public Material(Shader s) { shader = s; }
		public Material(Material m) { shader = m.shader; color = m.color; }
		public void SetFloat(string n, float v) { }
	}

	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();
		internal static void Reset() { registered.Clear(); placeholders.Clear(); }

		/// <summary>The host's prefab or asset under a path; without one, Load makes a blank placeholder.</summary>
		public static void Register(string path, Object asset) { registered[path] = asset; }

		public static Object Load(string path)
		{
			Object o;
			if (registered.TryGetValue(path, out o)) return o;
			// An unregistered path gives a placeholder prefab, and a non-component asset type gets
			// a new blank asset, where Unity returns null.
			return Placeholder(path);
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			if (type.IsInstanceOfType(o)) return o;
			GameObject go = o as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = Path.GetFileName(path);
				return asset;
			}
			return null;
		}

		static GameObject Placeholder(string path)
		{
			GameObject go;
			if (placeholders.TryGetValue(path, out go)) return go;
			string last = path.Split('/').Last();
			go = PlayerLoop.NewPrefab(last);
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			IEnumerable<Type> types;
			if (File.Exists(file))
				types = File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => Placeholders.FindType(l, false)).Where(t => t != null);
			else
				types = new[] { Placeholders.FindType(last, true) }.Where(t => t != null);
			foreach (Type t in types) if (go.GetComponent(t) == null) go.AddComponent(t);
			Placeholders.Fill(go);
			placeholders[path] = go;
			return go;
		}
	}

	/// <summary>Blank placeholders for missing art and prefab data: fills the null serialized references of a tree.</summary>
	public static class Placeholders
	{
		internal static Type FindType(string name, bool ignoreCase)
		{
			StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] ts;
				try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in ts)
					if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && string.Equals(t.Name, name, cmp) && t.Namespace == null) return t;
			}
			return null;
		}

		public static void Fill(GameObject root)
		{
			Queue<GameObject> todo = new Queue<GameObject>(PlayerLoop.Subtree(root));
			while (todo.Count > 0)
			{
				GameObject go = todo.Dequeue();
				foreach (Component c in go.components.ToList())
				{
					if (c is Transform) continue;
					foreach (FieldInfo f in PlayerLoop.Fields(c.GetType()))
					{
						if (!PlayerLoop.Serialized(f) || f.IsDefined(typeof(HideInInspector), false)) continue;
						if (f.DeclaringType.Assembly == typeof(Object).Assembly && !f.IsPublic) continue;
						object v = f.GetValue(c);
						if (v is Object && (Object)v != null) continue;
						if (v != null && !(v is Object)) continue;
						object filled = Blank(f.FieldType, f.Name, go, todo);
						if (filled != null) f.SetValue(c, filled);
					}
				}
			}
		}

		static object Blank(Type t, string name, GameObject owner, Queue<GameObject> todo)
		{
			if (t == typeof(GameObject)) return Child(owner, name, todo);
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.IsAbstract) return null;
				if (t != typeof(Transform))
					for (Transform p = owner.transform; p != null; p = p.parent)
					{
						Component found = p.gameObject.GetComponent(t);
						if (found != null) return found;
					}
				GameObject child = Child(owner, name, todo);
				return t == typeof(Transform) ? child.transform : child.AddComponent(t);
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (t.IsAbstract) return null;
				Object asset = (Object)Activator.CreateInstance(t, true);
				asset.name = name;
				return asset;
			}
			if (t.IsArray)
			{
				Type e = t.GetElementType();
				// assets and prefabs (arrays of GameObjects are effect prefabs): eight blanks; components: none
				bool asset = typeof(Object).IsAssignableFrom(e) && !typeof(Component).IsAssignableFrom(e) && !e.IsAbstract;
				Array arr = Array.CreateInstance(e, asset ? 8 : 0);
				for (int i = 0; i < arr.Length; i++) arr.SetValue(e == typeof(GameObject) ? PlayerLoop.NewPrefab(name + i) : Blank(e, name + i, owner, todo), i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			return null;
		}

		static GameObject Child(GameObject owner, string name, Queue<GameObject> todo)
		{
			GameObject child = new GameObject(name, owner.isAsset);
			child.transform.m_parent = owner.transform;
			owner.transform.children.Add(child.transform);
			todo.Enqueue(child);
			return child;
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
		public float orthographicSize = 5f;
		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		/// <summary>
		/// Both conversions treat the camera as orthographic and unrotated, unlike Unity, which
		/// handles perspective and rotation.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class AudioListener : Behaviour { public static float volume = 1f; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, even after a clip that does not loop ends, unlike
		/// Unity, where it turns false when the clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; PlayerLoop.Played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { PlayerLoop.Played.Add(c); }
		public void PlayOneShot(AudioClip c, float v) { PlayerLoop.Played.Add(c); }
	}
}

namespace UnityEngine
{
	public enum CursorMode { Auto, ForceSoftware }

	public class GUIText : Behaviour { public string text = ""; }

	public static class GUILayout
	{
		public static void Label(string text) { }
		public static bool Button(string text) { return false; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class Social
	{
		public static void ShowAchievementsUI() { }
	}
}

// Global.cs names this namespace in a using line only.
namespace UnityEngine.UI { public class Graphic { } }

namespace UnityEngine
{
	/// <summary>A particle emitter: plays and stops; its particles are art and not simulated.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool enableEmission = true;
		public Color startColor = Color.white;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
	}

	public class Rigidbody : Component { }
}
