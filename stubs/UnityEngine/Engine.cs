// Stand-in for the Unity engine: the host side. The host registers scenes and prefabs, loads a
// scene and runs frames; this class runs the scripts' messages in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> Output = System.Console.WriteLine;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<GameObject> building;
		static int pendingLoad = -1;
		static float fixedTime;
		static AsyncOperation pendingAsync;

		public static IEnumerable<GameObject> Objects { get { return objects; } }
		public static void Print(string line) { Output(line); }

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
		public static void AddPrefab(string path, Func<GameObject> build) { prefabs[path] = new GameObject(path, build); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
		internal static GameObject Prefab(string path) { return prefabs.TryGetValue(path, out var p) ? p : null; }

		/// <summary>Loads a scene at once, by build index or name.</summary>
		public static void Load(string scene)
		{
			RequestLoad(int.TryParse(scene, out int i) ? i : SceneIndex(scene), scene);
			LoadPending();
		}

		/// <summary>Destroys everything and starts over, with empty prefs and a fixed random seed.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Destroy(go);
			coroutines.Clear();
			Time.time = 0;
			Time.deltaTime = 0.02f;
			fixedTime = 0;
			Input.Clear();
			PlayerPrefs.Open(null);
			Random.random = new System.Random(0);
			pendingLoad = -1;
		}

		internal static void RequestLoad(int index, string name, AsyncOperation async = null)
		{
			if (index < 0 || index >= scenes.Count) { Print("[log] Level '" + name + "' couldn't be loaded"); return; }
			pendingLoad = index;
			pendingAsync = async;
		}

		static void LoadPending()
		{
			if (pendingLoad < 0) return;
			// An asynchronous load takes four frames, its progress rising to 1.
			if (pendingAsync != null && (pendingAsync.progress += 0.25f) < 1) return;
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (var go in objects.ToArray())
				if (!go.transform.root.gameObject.keep) Destroy(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Print("[scene] " + scenes[index].name);
			Build(scenes[index].build);
			if (pendingAsync != null) pendingAsync.isDone = true;
		}

		/// <summary>Builds objects with every field in place, then wakes them.</summary>
		internal static void Build(Action build)
		{
			var outer = building;
			var made = building = new List<GameObject>();
			try { build(); }
			finally { building = outer; }
			foreach (var go in made)
				if (go.activeInHierarchy) Wake(go);
		}

		static void Destroy(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var s in go.Scripts())
			{
				if (s.awake && s.enabled && go.activeInHierarchy) Call(s, "OnDisable");
				if (s.awake) Call(s, "OnDestroy");
				s.destroyed = true;
				scripts.Remove(s);
			}
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void Created(GameObject go)
		{
			objects.Add(go);
			if (building != null) building.Add(go);
		}

		internal static void Added(Component c)
		{
			var s = c as MonoBehaviour;
			if (s == null) return;
			scripts.Add(s);
			if (building == null && c.gameObject.activeInHierarchy) Wake(s);
		}

		internal static void Wake(GameObject go)
		{
			foreach (var s in go.Scripts()) Wake(s);
		}

		static void Wake(MonoBehaviour s)
		{
			if (!s.awake) { s.awake = true; Call(s, "Awake"); }
			if (s.enabled && s.gameObject.activeInHierarchy) Call(s, "OnEnable");
		}

		internal static void Sleep(GameObject go)
		{
			foreach (var s in go.Scripts())
				if (s.awake && s.enabled) Call(s, "OnDisable");
		}

		/// <summary>Calls a script's method by name, public or private, if it has one.</summary>
		internal static void Call(object target, string name, object arg = null)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { LogException(e.InnerException, target.GetType().Name + "." + name); }
		}

		static void LogException(Exception e, string where)
		{
			Print("[log] " + e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			c.frame = Time.frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e, c.owner.GetType().Name + " coroutine"); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.wait = c.routine.Current;
			var w = c.wait as WaitForSeconds;
			if (w != null) c.until = Time.time + w.seconds - 0.0001f;
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame == Time.frameCount) return false;
			if (c.wait is WaitForSeconds) return Time.time >= c.until;
			if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).isDone;
			if (c.wait is WWW) return ((WWW)c.wait).isDone;
			// Any other yielded value, including a Coroutine, resumes on the next frame here,
			// whereas Unity waits for a yielded Coroutine to finish first.
			return true;
		}

		static bool Running(MonoBehaviour s)
		{
			return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;
		}

		/// <summary>Runs one frame of Time.deltaTime: Start, Update, LateUpdate, coroutines, a physics step each Time.fixedDeltaTime, OnWillRenderObject, then a pending load.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			for (bool more = true; more; )
			{
				more = false;
				foreach (var s in scripts.ToArray())
					if (!s.started && Running(s)) { s.started = more = true; Call(s, "Start"); }
			}
			foreach (var s in scripts.ToArray()) if (s.started && Running(s)) Call(s, "Update");
			foreach (var s in scripts.ToArray()) if (s.started && Running(s)) Call(s, "LateUpdate");
			// Coroutines resume after LateUpdate here, while Unity resumes those waiting on null,
			// WaitForSeconds or WWW after Update and before LateUpdate.
			foreach (var c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (coroutines.Contains(c) && Ready(c)) Resume(c);
			}
			// Physics steps here after Update and the coroutines, while Unity runs its fixed steps
			// before Update in each frame.
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 0.0001f; fixedTime -= Time.fixedDeltaTime) Physics.Step();
			foreach (var s in scripts.ToArray())
			{
				var r = s.gameObject.GetComponent<Renderer>();
				// Called every frame for each active script whose object has an enabled Renderer,
				// with no camera or visibility check, unlike Unity, which calls it once for each
				// camera that sees the object.
				if (!s.destroyed && s.gameObject.activeInHierarchy && r != null && r.enabled) Call(s, "OnWillRenderObject");
			}
			Input.EndFrame();
			LoadPending();
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			for (int i = 0; i < frames; i++) Step();
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
	}
}
