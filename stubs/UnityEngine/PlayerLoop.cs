// Stand-in for the Unity host: the player loop (Start, Update, coroutines, tweens, LateUpdate, destroys,
// scene loads), message calls, Instantiate's copies and the host's controls (keys, scenes, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<GameObject> sceneObjects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static bool creatingAsset;
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static List<Func<bool>> tickers = new List<Func<bool>>();
		static string pendingScene;

		/// <summary>Scene builders by scene name: the host's stand-in for the scenes' contents.</summary>
		public static Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		/// <summary>Everything the game logged, and the exceptions its scripts threw (Unity logs them and goes on).</summary>
		public static List<string> Log = new List<string>();
		public static List<Exception> Errors = new List<Exception>();
		/// <summary>Every clip that AudioSource.Play, PlayOneShot or NGUITools.PlaySound played.</summary>
		public static List<AudioClip> Played = new List<AudioClip>();
		public static bool Quiet;

		/// <summary>Clears the scene, time, input, logs and caches: a fresh start of the host.</summary>
		public static void Reset()
		{
			foreach (GameObject g in sceneObjects.ToList()) DestroyNow(g);
			sceneObjects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); tickers.Clear();
			pendingScene = null; SceneBuilders.Clear(); Log.Clear(); Errors.Clear(); Played.Clear();
			Time.Reset(); Input.Reset(); Resources.Reset(); PlayerPrefs.Reload();
			Application.loadedLevelName = "index";
		}

		/// <summary>Makes a prefab asset (not in the scene): the host's way to build what a prefab holds.</summary>
		public static GameObject NewPrefab(string name, params Type[] types)
		{
			bool was = creatingAsset;
			creatingAsset = true;
			try { return new GameObject(name, types); }
			finally { creatingAsset = was; }
		}

		/// <summary>A new scene object built inactive: the caller sets its fields, then SetActive(true) wakes it.</summary>
		public static GameObject NewInactive(string name, params Type[] types)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type t in types) go.AddComponent(t);
			return go;
		}

		public static void PressKey(KeyCode key) { Input.Press(key); }
		public static void AddTicker(Func<bool> tick) { tickers.Add(tick); }

		/// <summary>Runs frames of the given length for the given time.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / frame));
			for (int i = 0; i < n; i++) Frame(frame);
		}

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.awoken && mb.Alive && mb.m_enabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.Alive && mb.m_enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				foreach (Coroutine c in mb.coroutines.ToArray())
					if (!c.done && mb.Alive && Ready(c)) Step(c);
			}
			foreach (Func<bool> t in tickers.ToArray())
			{
				bool keep;
				try { keep = t(); } catch (Exception ex) { Report(ex); keep = false; }
				if (!keep) tickers.Remove(t);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.Alive && mb.m_enabled && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in pendingDestroy.ToArray())
				if (d.Value <= Time.time) { pendingDestroy.Remove(d); if (d.Key) DestroyNow(d.Key); }
			Input.EndFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject g in sceneObjects.ToList())
					if (g.transform.parent == null && !g.dontDestroy && !g.destroyed) DestroyNow(g);
				Application.loadedLevelName = scene;
				Action build;
				if (SceneBuilders.TryGetValue(scene, out build)) build();
			}
		}

		internal static void LoadScene(string name) { pendingScene = name; }

		internal static void Report(Exception ex)
		{
			while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			Errors.Add(ex);
			Debug.LogException(ex);
		}

		// ---------- objects ----------
		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.m_go = go;
			go.components.Add(c);
			if (c is MonoBehaviour && go.InScene) behaviours.Add((MonoBehaviour)c);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_enabled && mb.Alive && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour && c.Alive && g.activeInHierarchy) Wake((MonoBehaviour)c);
		}

		internal static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToList())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.awoken) continue;
				if (mb.m_enabled) Call(mb, "OnDisable");
				mb.StopAllCoroutines();
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = Subtree(go).ToList();
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToList()) DestroyComponent(c, g.activeInHierarchy);
				foreach (GameObject g in tree) { g.destroyed = true; sceneObjects.Remove(g); }
				if (go.transform.m_parent != null) go.transform.m_parent.children.Remove(go.transform);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform does nothing in this stub and logs nothing, unlike Unity,
				// which refuses to destroy a Transform but logs an error.
				if (comp is Transform) return;
				DestroyComponent(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed)
			{
				if (active && mb.m_enabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
				mb.StopAllCoroutines();
			}
			c.destroyed = true;
			if (mb != null) behaviours.Remove(mb);
		}

		// ---------- messages ----------
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, object arg, bool hasArg)
		{
			string key = type.FullName + ":" + name + ":" + (hasArg ? (arg == null ? "null" : arg.GetType().FullName) : "-");
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(flags).Where(m => m.Name == name).ToArray();
				if (hasArg)
					found = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
				if (found == null) found = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
				if (found == null && !hasArg) found = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].IsOptional);
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a message method on one behaviour (Awake, Start, ...); exceptions are logged as Unity does.</summary>
		public static bool Call(MonoBehaviour mb, string method, object arg = null, bool hasArg = false, bool message = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, arg, hasArg);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? new object[0] : new[] { hasArg ? arg : ps[0].DefaultValue };
				object r = m.Invoke(mb, args);
				// a message (Start, SendMessage, ...) that is a coroutine starts as one
				if (r is IEnumerator && (message || method == "Start" || method == "OnEnable" || method == "Awake")) StartCoroutine(mb, (IEnumerator)r, method);
			}
			catch (Exception ex) { Report(ex); }
			return true;
		}

		internal static void Send(GameObject go, string method, object arg, bool hasArg, SendMessageOptions options)
		{
			bool found = false;
			if (go.activeInHierarchy || !go.InScene)
				foreach (Component c in go.components.ToList())
					if (c is MonoBehaviour && c.Alive) found |= Call((MonoBehaviour)c, method, arg, hasArg, true);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static void Broadcast(GameObject go, string method, object arg, bool hasArg, SendMessageOptions options)
		{
			// The options argument is ignored, so nothing is logged when no object in the tree has
			// a receiver, unlike Unity, where RequireReceiver logs an error.
			foreach (GameObject g in Subtree(go).ToList())
				if (g.activeInHierarchy) Send(g, method, arg, hasArg, SendMessageOptions.DontRequireReceiver);
		}

		// ---------- coroutines ----------
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (mb.gameObject == null || !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb, methodName = name, routine = routine };
			c.stack.Push(routine);
			mb.coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			c.done = true;
			if (c.owner != null) c.owner.coroutines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			if (c.steppedFrame == Time.frameCount) return false;
			object w = c.waitFor;
			if (w is WaitForSeconds) return Time.time >= c.resumeAt - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).WaitDone();
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static void Step(Coroutine c)
		{
			c.steppedFrame = Time.frameCount;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { Report(ex); Stop(c); return; }
				if (c.done) return;
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { Stop(c); return; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator) { c.stack.Push((IEnumerator)cur); continue; }
				c.waitFor = cur;
				if (cur is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)cur).seconds;
				return;
			}
		}

		// ---------- Instantiate ----------
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<object, object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyTree(src, parent == null ? null : parent, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<object, object> kv in map.ToList())
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
			if (parent == null)
			{
				root.transform.localPosition = position ?? src.transform.position;
				root.transform.localRotation = rotation ?? src.transform.rotation;
			}
			else if (position.HasValue) root.transform.position = position.Value;
			root.m_active = src.m_active;
			if (root.activeInHierarchy)
				foreach (GameObject g in Subtree(root).ToList())
					if (g.activeInHierarchy) Activate(g);
			return original is Component ? (Object)map[original] : root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, parent == null ? false : parent.gameObject.isAsset);
			go.m_active = parent == null ? false : src.m_active;
			go.tag = src.tag; go.layer = src.layer;
			map[src] = go; map[src.transform] = go.transform;
			if (parent != null) { go.transform.m_parent = parent; parent.children.Add(go.transform); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || !c.Alive) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(go, nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.DeclaringType.Assembly == typeof(Object).Assembly;
		}

		internal static IEnumerable<FieldInfo> Fields(Type t)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; t != null && !engineBases.Contains(t) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags)) yield return f;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				if (!Serialized(f)) continue;
				object v = f.GetValue(from);
				if (v != null && !SerializableValue(v)) continue; // runtime state: the copy makes its own
				f.SetValue(to, Remap(v, map));
			}
		}

		// what Unity serializes: primitives, strings, enums, structs, Unity objects, arrays, lists, [Serializable] classes
		static bool SerializableValue(object v)
		{
			Type t = v.GetType();
			return t.IsValueType || v is string || v is Object || v is Array || (v is IList && t.IsGenericType)
				|| (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable) && !(v is Delegate));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Delegate) return v;
			if (v is Array)
			{
				Array a = (Array)v;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList && t.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) copy.Add(Remap(o, map));
				return copy;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
			{
				object copy = Activator.CreateInstance(t, true);
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}
	}
}
