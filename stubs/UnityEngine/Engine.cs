// Stand-in for the Unity engine's player loop: the scene list, scene loading, Awake/Start/Update,
// Destroy at the end of the frame, and the frame clock. The start (player/) drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Type, MethodInfo[]> hooks = new Dictionary<Type, MethodInfo[]>();
		static string pendingScene;
		static bool loading;

		public static float FrameStep = 1f / 30f;
		public static string ActiveScene { get; private set; } = "";
		public static int ExceptionCount { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> Log = new List<string>();
		public static Action<string> LogWriter;
		internal static event Action FrameHooks;
		// Every object of the scene and of the kept ones, in creation order.
		public static GameObject[] Objects { get { return objects.ToArray(); } }
		// The same, without a copy, for look-ups that change nothing while they run.
		internal static List<GameObject> Live { get { return objects; } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Empties the world, the clock and the input: a new run of the player.
		public static void Reset() {
			foreach (var go in objects) go.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); scenes.Clear(); Log.Clear();
			pendingScene = null; ActiveScene = ""; ExceptionCount = 0; QuitRequested = false;
			Time.Reset(); Input.Reset(); FrameHooks = null;
			Advertisements.Advertisement.Reset();
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		// A prefab: an object kept out of the scene, made only to be Instantiated.
		public static GameObject Prefab(string name) {
			var go = new GameObject(name);
			go.isAsset = true;
			return go;
		}

		internal static void Write(string line) {
			Log.Add(line);
			if (Log.Count > 5000) Log.RemoveRange(0, 1000);
			LogWriter?.Invoke(line);
		}

		internal static void RequestLoad(string name) {
			if (!scenes.ContainsKey(name)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		// Loads a scene now (the start uses this for the first scene).
		public static void LoadScene(string name) {
			RequestLoad(name);
			if (pendingScene != null) DoLoad();
		}

		static void DoLoad() {
			string name = pendingScene;
			pendingScene = null;
			foreach (var go in objects.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad) Remove(go);
			ActiveScene = name;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null) AwakeTree(go);
		}

		internal static void AwakeTree(GameObject go) {
			if (loading || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) {
					mb.awoken = true;
					Call(mb, "Awake");
				}
			foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		static void Call(MonoBehaviour mb, string method) {
			Type t = mb.GetType();
			if (!hooks.TryGetValue(t, out MethodInfo[] m)) {
				const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				m = new[] { t.GetMethod("Awake", f, null, Type.EmptyTypes, null), t.GetMethod("Start", f, null, Type.EmptyTypes, null), t.GetMethod("Update", f, null, Type.EmptyTypes, null) };
				hooks[t] = m;
			}
			MethodInfo mi = m[method == "Awake" ? 0 : method == "Start" ? 1 : 2];
			if (mi == null) return;
			try { mi.Invoke(mb, null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		// An exception thrown by a script is logged and the frame goes on, as Unity does.
		internal static void LogException(Exception e) {
			ExceptionCount++;
			Write("Exception: " + e);
		}

		// Calls a public method on the object's scripts, as a Unity button's onClick does.
		public static bool Press(GameObject go, string handler) {
			bool found = false;
			foreach (var c in go.components.ToArray()) {
				MethodInfo mi = c is MonoBehaviour ? c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) : null;
				if (mi == null) continue;
				found = true;
				try { mi.Invoke(c, null); }
				catch (TargetInvocationException e) { LogException(e.InnerException); }
			}
			return found;
		}

		internal static void Destroy(Object obj, float delay) {
			if (obj is null) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void Remove(Object obj) {
			if (obj is GameObject go) {
				foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (var c in go.components) c.destroyed = true;
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c && !(obj is Transform)) {
				c.destroyed = true;
				c.gameObject?.components.Remove(c);
			}
		}

		// One frame: Start for scripts not started yet, Update for all, then due destroys and a pending load.
		public static void Frame() {
			Time.Advance(FrameStep);
			var live = objects.ToArray();
			foreach (var go in live)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) {
						mb.started = true;
						Call(mb, "Start");
					}
			foreach (var go in live)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy)
						Call(mb, "Update");
			try { FrameHooks?.Invoke(); }
			catch (Exception e) { LogException(e); }
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); Remove(d.Key); }
			if (pendingScene != null) DoLoad();
		}
	}
}
