// Stand-in for the Unity player loop: the host-side entry that loads scenes, runs 1/60 s frames, sends messages,
// feeds one finger, keys, focus and GUI clicks, and prints what a device would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal interface IWait { bool waiting { get; } }

	public static class Engine
	{
		public static Action<string> output = Console.WriteLine;
		public static int screenWidth = 1920, screenHeight = 1080;
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool quit;
		public static int errors;
		public static string webRoot = Environment.GetEnvironmentVariable("GAME_WEB_ROOT") ?? Path.Combine(AppContext.BaseDirectory, "web");

		internal static int frame;
		internal static float time;
		internal static bool building;
		static string buildingScene;
		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static List<string> loaded = new List<string>();
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();
		class Inv { public MonoBehaviour mb; public string name; public double due; public float rate; }
		static List<Inv> invokes = new List<Inv>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<double, Object>> doomed = new List<KeyValuePair<double, Object>>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Component, Component, bool)> contacts = new HashSet<(Component, Component, bool)>();

		public static void Print(string text) { output(string.Format("[{0:0.00}] {1}", time, text)); }

		public static void Reset()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); builders.Clear(); loaded.Clear(); loading.Clear(); invokes.Clear(); routines.Clear();
			doomed.Clear(); contacts.Clear();
			frame = 0; time = 0; quit = false; errors = 0; touching = pendingDown = pendingUp = false;
			key = null; click = null; pressed.Clear();
			screenWidth = 1920; screenHeight = 1080; reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// The fixed seed makes each run repeat the same Random numbers; Unity seeds its Random
			// afresh on each start.
			Random.rnd = new System.Random(1);
			Physics.gravity = new Vector3(0, -9.81f, 0);
		}

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Builds a registered scene beside the loaded ones; its objects wake after the whole scene exists.</summary>
		public static void LoadScene(string name)
		{
			building = true; buildingScene = name;
			int first = objects.Count;
			try { builders[name](); } finally { building = false; }
			loaded.Add(name);
			Print("scene " + name + " loaded");
			foreach (var go in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
				if (go.activeInHierarchy) activate(go);
		}

		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds * 60); n > 0 && !quit; n--) Step(); }

		/// <summary>One frame: Start, input, physics, Update, coroutines and Invokes, LateUpdate, OnGUI, then Destroy.</summary>
		public static void Step()
		{
			frame++; time = (float)(frame / 60.0);
			foreach (var op in loading.ToList()) op.step();
			foreach (var b in behaviours().Where(b => b.awoken && !b.started && b.enabled_ && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				if (send(b, "Start") is IEnumerator e) startCoroutine(b, e);
			}
			// No FixedUpdate message is ever sent here; Unity calls FixedUpdate on scripts at its
			// fixed time step, alongside physics.
			input();
			physics();
			foreach (var b in live()) send(b, "Update");
			runCoroutines();
			runInvokes();
			foreach (var b in live()) send(b, "LateUpdate");
			// OnGUI is sent once per frame here; Unity calls it several times a frame, once per
			// GUI event such as Layout and Repaint.
			foreach (var b in live()) send(b, "OnGUI");
			key = null; click = null;
			if (touching) { if (phase == TouchPhase.Ended) touching = false; else phase = TouchPhase.Stationary; }
			foreach (var d in doomed.Where(d => d.Key <= time + 1e-4).ToList()) { doomed.Remove(d); destroyNow(d.Value); }
		}

		// ---- objects

		internal static void register(GameObject go)
		{
			go.scene = building ? buildingScene : loaded.FirstOrDefault();
			objects.Add(go);
		}
		internal static void moveToScene(GameObject go, string scene)
		{
			go.scene = scene;
			foreach (Transform c in go.transform) moveToScene(c.gameObject, scene);
		}
		internal static void keep(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) moveToScene(go, null);
		}

		/// <summary>The host's prefab: it leaves the world (no messages, hits or Find) and stays as a template for Instantiate.</summary>
		public static void MakeAsset(GameObject go)
		{
			foreach (var g in tree(go)) objects.Remove(g);
			go.isAsset = true;
			go.transform.parent = null;
		}

		internal static IEnumerable<GameObject> tree(GameObject go)
		{
			yield return go;
			foreach (var c in go.transform.children.ToList()) foreach (var g in tree(c.gameObject)) yield return g;
		}

		static List<MonoBehaviour> behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects.ToList()) foreach (var c in go.components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
			return list;
		}
		static IEnumerable<MonoBehaviour> live() { return behaviours().Where(b => b.started && b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy); }

		public static GameObject Find(string name, bool includeInactive)
		{
			foreach (var go in objects)
				if (!go.destroyed && (includeInactive || go.activeInHierarchy) && matches(go, name)) return go;
			return null;
		}
		static bool matches(GameObject go, string path)
		{
			var parts = path.Trim('/').Split('/');
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != parts[i]) return false;
			return !path.StartsWith("/") || t == null;
		}

		internal static void activate(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToList())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) awake(mb);
			}
			foreach (var t in go.transform.children.ToList()) activate(t.gameObject);
		}
		internal static void awake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				send(mb, "Awake");
				if (mb.enabled_ && mb.gameObject.activeInHierarchy) send(mb, "OnEnable");
			}
		}
		internal static void deactivate(GameObject go)
		{
			foreach (var g in tree(go)) foreach (var c in g.components) if (c is MonoBehaviour mb) mb.StopAllCoroutines();
		}

		internal static void destroyLater(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<double, Object>(time + t, obj));
		}
		static void destroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				go.transform.parent_?.children.Remove(go.transform);
				go.transform.parent_ = null;
				// Every OnDestroy first: a script may still reach its siblings there.
				var all = tree(go).ToList();
				foreach (var g in all) foreach (var c in g.components.ToList()) destroyComponent(c);
				foreach (var g in all) { foreach (var c in g.components) c.destroyed = true; g.destroyed = true; objects.Remove(g); }
			}
			else if (obj is Component c && !(c is Transform)) { destroyComponent(c); c.destroyed = true; c.gameObject.components.Remove(c); }
			else if (!(obj is Component)) obj.destroyed = true;
		}
		static void destroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken) send(mb, "OnDestroy");
				mb.StopAllCoroutines();
				invokes.RemoveAll(i => i.mb == mb);
			}
		}

		/// <summary>Deep copy of the hierarchy: public and [SerializeField] fields of scripts, all state of engine parts,
		/// references inside the copy pointed at the copy.</summary>
		internal static Object instantiate(Object original)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var clone = cloneTree(src, null, map);
			clone.name = src.name + "(Clone)";
			Func<object, object> remap = null;
			remap = v => copyValue(v, map, remap);
			foreach (var pair in map.ToList()) if (pair.Key is Component c) ((Component)pair.Value).copyFrom(c, remap);
			foreach (var g in tree(clone)) { g.scene = loaded.FirstOrDefault(); objects.Add(g); }
			if (clone.activeInHierarchy) activate(clone);
			return (Object)map[original];
		}
		static GameObject cloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, true) { tag = src.tag, selfActive = src.selfActive };
			map[src] = go;
			foreach (var c in src.components.Where(c => !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			if (parent != null) { go.transform.parent_ = parent; parent.children.Add(go.transform); }
			foreach (var t in src.transform.children) cloneTree(t.gameObject, go.transform, map);
			return go;
		}
		static object copyValue(object v, Dictionary<object, object> map, Func<object, object> remap)
		{
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Object) return v;
			if (v is Array a)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(remap(a.GetValue(i)), i);
				return n;
			}
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) n.Add(remap(e));
				return n;
			}
			if (type.IsSerializable && type.Assembly == typeof(Engine).Assembly)
			{
				var n = Activator.CreateInstance(type);
				// Only the public fields of a nested [Serializable] class are copied here; Unity
				// also copies its [SerializeField] private fields.
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(n, remap(f.GetValue(v)));
				return n;
			}
			return v;
		}

		// ---- messages, Invoke, coroutines

		internal static MethodInfo method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message if the script has it; an exception is logged as Unity logs it and the frame goes on.</summary>
		internal static object send(MonoBehaviour mb, string name, params object[] args)
		{
			var m = method(mb.GetType(), name);
			if (m == null) return null;
			var p = m.GetParameters();
			var a = p.Select((x, i) => i < args.Length ? args[i] : x.DefaultValue).ToArray();
			try { return m.Invoke(mb, a); }
			catch (TargetInvocationException e) { logException(e.InnerException); return null; }
		}
		internal static void sendTo(GameObject go, string name, params object[] args)
		{
			foreach (var c in go.components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed) send(mb, name, args);
		}
		internal static void logException(Exception e)
		{
			errors++;
			// Only the first line of the stack trace is printed; Unity's console keeps the whole
			// trace.
			var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Print(e.GetType().Name + ": " + e.Message + (at == null ? "" : " " + at));
		}

		internal static void invoke(MonoBehaviour mb, string name, float t, float rate)
		{
			invokes.Add(new Inv { mb = mb, name = name, due = time + t, rate = rate });
		}
		internal static void cancelInvoke(MonoBehaviour mb) { invokes.RemoveAll(i => i.mb == mb); }
		static void runInvokes()
		{
			while (true)
			{
				var i = invokes.Where(x => x.due <= time + 1e-4).OrderBy(x => x.due).FirstOrDefault();
				if (i == null) return;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				if (i.mb.destroyed) { invokes.Remove(i); continue; }
				if (method(i.mb.GetType(), i.name) == null) Print("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
				else send(i.mb, i.name);
			}
		}

		internal static Coroutine startCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Print("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb };
			c.stack.Push(routine);
			mb.routines.Add(c);
			routines.Add(c);
			stepCoroutine(c);
			return c;
		}
		static void stepCoroutine(Coroutine c)
		{
			c.waitUntil = time; c.waitFor = null; c.frame = frame;
			while (!c.done)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { logException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; c.owner.routines.Remove(c); }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator e2) { c.stack.Push(e2); continue; }
				if (y is WaitForSeconds w) c.waitUntil = time + w.seconds;
				else if (y is IWait) c.waitFor = y;
				return;
			}
		}
		static void runCoroutines()
		{
			routines.RemoveAll(c => c.done);
			foreach (var c in routines.ToList())
			{
				if (c.done || c.owner.destroyed || c.frame == frame) continue;
				if (c.waitUntil > time + 1e-4) continue;
				if (c.waitFor is IWait w && w.waiting) continue;
				stepCoroutine(c);
			}
		}

		// ---- input

		static bool touching, pendingDown, pendingUp;
		static Vector2 touchPos;
		static TouchPhase phase;
		static List<GameObject> pressed = new List<GameObject>();
		internal static KeyCode? key;
		internal static string click;

		internal static Touch[] touches()
		{
			return touching ? new[] { new Touch { fingerId = 0, position = touchPos, phase = phase } } : new Touch[0];
		}
		public static void TouchDown(Vector2 screen) { touching = true; touchPos = screen; phase = TouchPhase.Began; pendingDown = true; }
		public static void TouchMove(Vector2 screen) { touchPos = screen; if (phase != TouchPhase.Began) phase = TouchPhase.Moved; }
		public static void TouchUp() { if (touching) { phase = TouchPhase.Ended; pendingUp = true; } }
		public static void KeyDown(KeyCode k) { key = k; }
		public static void Click(string label) { click = label; }
		public static void SetFocus(bool value)
		{
			foreach (var b in behaviours().Where(b => b.gameObject.activeInHierarchy)) send(b, "OnApplicationFocus", value);
		}

		static void input()
		{
			if (pendingDown)
			{
				pendingDown = false;
				Vector3 p = Camera.main.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 0));
				pressed = new List<GameObject>();
				Collider hit3 = null; Collider2D hit2 = null;
				foreach (var c in Enumerable.Reverse(colliders()))
				{
					// A press hits a collider wherever its axis-aligned bounds cover the touch
					// point in x and y, so a rotated or round collider is hit over its whole box;
					// Unity raycasts from the camera against the real shape.
					var b = c.box();
					if (p.x < b.min.x || p.x > b.max.x || p.y < b.min.y || p.y > b.max.y) continue;
					if (c is Collider c3 && (hit3 == null || b.min.z < hit3.box().min.z)) hit3 = c3;
					if (c is Collider2D c2 && (hit2 == null || c.transform.position.z < hit2.transform.position.z)) hit2 = c2;
				}
				if (hit3 != null) pressed.Add(hit3.gameObject);
				if (hit2 != null) pressed.Add(hit2.gameObject);
				foreach (var go in pressed) sendTo(go, "OnMouseDown");
			}
			if (pendingUp)
			{
				pendingUp = false;
				foreach (var go in pressed.Where(g => !g.destroyed)) sendTo(go, "OnMouseUp");
				pressed.Clear();
			}
		}

		// ---- physics: boxes only, no motion

		internal static List<Component> colliders()
		{
			var list = new List<Component>();
			foreach (var go in objects) if (go.activeInHierarchy) foreach (var c in go.components) if (c is IBox b && b.on && !c.destroyed) list.Add(c);
			return list;
		}
		static void physics()
		{
			var list = colliders().Select(c => (c, b: c.box())).OrderBy(p => p.b.min.x).ToList();
			var now = new HashSet<(Component, Component, bool)>();
			for (int i = 0; i < list.Count; i++)
			{
				Bounds a = list[i].b;
				for (int j = i + 1; j < list.Count && list[j].b.min.x <= a.max.x; j++)
				{
					Component x = list[i].c, y = list[j].c;
					// Layers and Rigidbodies are not checked, so any two enabled 2D colliders, or
					// any two 3D ones, on different objects can touch; Unity sends these messages
					// only when one of the pair has a Rigidbody and the layer collision matrix
					// allows the pair.
					if ((x is Collider2D) != (y is Collider2D) || x.gameObject == y.gameObject) continue;
					Bounds b = list[j].b;
					if (a.min.y > b.max.y || b.min.y > a.max.y) continue;
					if (x is Collider && (a.min.z > b.max.z || b.min.z > a.max.z)) continue;
					if (x.id > y.id) { var t = x; x = y; y = t; }
					now.Add((x, y, ((IBox)x).trigger || ((IBox)y).trigger));
				}
			}
			foreach (var k in now.Where(k => !contacts.Contains(k)).ToList()) contact(k, "Enter");
			foreach (var k in contacts.Where(k => !now.Contains(k)).ToList())
				if (list.Any(p => p.c == k.Item1) && list.Any(p => p.c == k.Item2) && now.All(n => n.Item1 != k.Item1 || n.Item2 != k.Item2)) contact(k, "Exit");
			contacts = now;
		}
		static void contact((Component, Component, bool) k, string what)
		{
			bool two = k.Item1 is Collider2D;
			// Without a trigger only the 3D OnCollisionEnter is sent, and no OnTriggerStay is sent
			// either; Unity also sends OnCollisionStay, OnCollisionExit and the 2D collision
			// messages.
			if (!k.Item3) { if (what == "Enter" && !two) { sendTo(k.Item1.gameObject, "OnCollisionEnter", new Collision(k.Item2)); sendTo(k.Item2.gameObject, "OnCollisionEnter", new Collision(k.Item1)); } return; }
			string msg = "OnTrigger" + what + (two ? "2D" : "");
			sendTo(k.Item1.gameObject, msg, k.Item2);
			sendTo(k.Item2.gameObject, msg, k.Item1);
		}
		static Bounds box(this Component c) { return ((IBox)c).bounds; }
	}
}
