/*
 * Stand-in for the Unity engine's own loop, which a game's scripts never see: scenes, frames,
 * messages, coroutines, timers, clones, destruction and plain 2D physics. Its public calls are the
 * host's (example/ and the tests): register scenes, run frames, set the input of a frame, make
 * prefabs. They are not Unity's API.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, repeat;
		}

		const float FixedStep = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static bool loading;
		internal static int level = -1;
		static int nextLevel = -1;
		static int frameCount;
		static float fixedTime;
		static bool inGUI;

		// The input of the frame being run.
		internal static string click;
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool fire1Up;
		static Vector2? guiClick;

		// Set when the game calls Application.Quit.
		public static bool quit { get; internal set; }

		// The scenes, in build order, each with the code that builds its objects.
		public static void Register(string scene, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(scene, build));
		}

		// Forgets every object, scene, value and time: a new run of the program.
		public static void Reset() {
			foreach (GameObject g in objects.ToList()) DestroyNow(g);
			scenes.Clear();
			timers.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			level = nextLevel = -1;
			quit = false;
		}

		// An object outside the scene: never updated or found, only cloned by Instantiate.
		public static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name);
			prefab.prefab = true;
			return prefab;
		}

		// Loads a scene now, as the start of the program does with the first one.
		public static void Load(string scene) {
			Application.LoadLevel(scene);
			if (nextLevel >= 0) LoadNow();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) Frame();
		}

		// A mouse click on the active object of that name; "Fire1" is released in that frame.
		public static void Click(string name) {
			click = name;
			fire1Up = true;
			Frame();
		}

		// A one-finger tap at screen pixels, origin bottom left: a frame with phase Began, then one
		// with Ended, in which a GUI.Button under the point is pressed.
		public static void Tap(float x, float y) {
			Vector2 point = new Vector2(x, y);
			touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
			Frame();
			touches = new[] { new Touch { position = point, phase = TouchPhase.Ended } };
			fire1Up = true;
			guiClick = point;
			Frame();
		}

		public static void Key(KeyCode key) {
			keys.Add(key);
			Frame();
		}

		// One frame at 60 frames a second.
		public static void Frame() {
			frameCount++;
			float frameTime = 1f / 60 * Time.timeScale;
			Time.deltaTime = frameTime;
			Time.time += frameTime;

			foreach (MonoBehaviour b in Behaviours()) StartOnce(b);

			for (fixedTime += frameTime; fixedTime >= FixedStep; fixedTime -= FixedStep) {
				Time.deltaTime = FixedStep;
				foreach (MonoBehaviour b in Behaviours()) if (Alive(b)) Call(b, "FixedUpdate", null);
				Physics();
			}
			Time.deltaTime = frameTime;

			if (click != null) {
				GameObject target = GameObject.Find(click);
				if (target) Send(target, "OnMouseDown", null);
				else Debug.LogError("no active object " + click);
			}

			foreach (MonoBehaviour b in Behaviours()) {
				StartOnce(b);
				if (Alive(b)) Call(b, "Update", null);
			}

			foreach (Timer t in timers.ToList()) {
				if (!t.owner) { timers.Remove(t); continue; }
				if (Time.time < t.at) continue;
				if (t.repeat > 0) t.at += t.repeat;
				else timers.Remove(t);
				Call(t.owner, t.method, null);
			}

			foreach (Coroutine r in routines.ToList()) {
				if (!r.owner) routines.Remove(r);
				else if (frameCount >= r.frame && Time.time >= r.at) Step(r);
			}

			inGUI = true;
			foreach (MonoBehaviour b in Behaviours()) if (Alive(b)) Call(b, "OnGUI", null);
			inGUI = false;

			DestroyDue();
			if (nextLevel >= 0) LoadNow();

			click = null;
			touches = new Touch[0];
			keys.Clear();
			fire1Up = false;
			guiClick = null;
		}

		internal static bool Pressed(Rect rect) {
			// GUI rectangles are counted from the top of the screen.
			return inGUI && guiClick.HasValue && rect.Contains(new Vector2(guiClick.Value.x, Screen.height - guiClick.Value.y));
		}

		internal static void LoadLevel(int index, string name) {
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			nextLevel = index;
		}

		internal static int SceneIndex(string name) {
			return scenes.FindIndex(s => s.Key == name);
		}

		public static string SceneName() {
			return level < 0 ? null : scenes[level].Key;
		}

		static void LoadNow() {
			foreach (GameObject g in objects.ToList()) if (!g.transform.root.gameObject.kept) DestroyNow(g);
			level = nextLevel;
			nextLevel = -1;
			int first = objects.Count;
			loading = true;
			try { scenes[level].Value(); }
			finally { loading = false; }
			Enable(objects.Skip(first).Where(g => g.inScene && g.activeInHierarchy));
			DestroyDue();
		}

		static void DestroyDue() {
			foreach (KeyValuePair<Object, float> d in doomed.ToList()) {
				if (d.Value > Time.time) continue;
				doomed.Remove(d);
				if (d.Key is GameObject) DestroyNow((GameObject)d.Key);
				else if (d.Key) { d.Key.destroyed = true; ((Component)d.Key).gameObject.components.Remove((Component)d.Key); }
			}
		}

		internal static IEnumerable<GameObject> SceneObjects() {
			return objects.Where(g => g.inScene);
		}

		static List<MonoBehaviour> Behaviours() {
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Alive(MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void StartOnce(MonoBehaviour b) {
			if (!Alive(b) || b.started) return;
			b.started = true;
			Call(b, "Start", null);
		}

		// Awake once, then OnEnable, on each script of these objects that is still active.
		internal static void Enable(IEnumerable<GameObject> gameObjects) {
			foreach (GameObject g in gameObjects.ToList())
				foreach (Component c in g.components.ToList()) Enable(c);
		}

		internal static void Enable(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (Alive(b)) Call(b, "OnEnable", null);
		}

		internal static void Disable(IEnumerable<GameObject> gameObjects) {
			foreach (GameObject g in gameObjects)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) {
					routines.RemoveAll(r => r.owner == b);
					if (b.awoken && b.enabled) Call(b, "OnDisable", null);
				}
		}

		// A message method, found as Unity finds it: public or private, on the class or a base class.
		internal static MethodInfo Method(Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[key] = found;
		}

		// Calls the method on the script if it has one; an exception is logged, and the game goes on.
		internal static bool Call(MonoBehaviour b, string name, object argument) {
			MethodInfo method = Method(b.GetType(), name);
			if (method == null) return false;
			try {
				object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator) StartRoutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e) {
				Debug.LogError(b.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static bool Send(GameObject g, string name, object argument) {
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				received |= Call(b, name, argument);
			return received;
		}

		// Runs at once to the first yield, as Unity does.
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r) {
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) {
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + e);
				more = false;
			}
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.frame = frameCount + 1;
			r.at = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static void Destroy(Object obj, float delay) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(GameObject g) {
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (GameObject part in g.transform.Tree().ToList()) {
				part.destroyed = true;
				foreach (Component c in part.components) c.destroyed = true;
				objects.Remove(part);
			}
		}

		// Clones the whole tree, with each component's field values; fields that point into the tree
		// point at the clones.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<MonoBehaviour>())
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(c) as Object;
						Object cloned;
						if (!ReferenceEquals(value, null) && map.TryGetValue(value, out cloned)) f.SetValue(c, cloned);
					}
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = position.HasValue ? rotation : source.transform.rotation;
			if (!loading && copy.activeInHierarchy) Enable(copy.transform.Tree());
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.activeSelf };
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Moves each body by its velocity, then tells colliders that begin to overlap.
		static void Physics() {
			List<GameObject> active = SceneObjects().Where(g => g.activeInHierarchy).ToList();
			foreach (Rigidbody2D body in active.Select(g => g.rigidbody2D).Where(b => b)) {
				body.velocity = (body.velocity + body.force * (FixedStep / body.mass)) * (1f / (1f + body.drag * FixedStep));
				body.force = Vector2.zero;
				body.transform.position = body.transform.position + (Vector3)(body.velocity * FixedStep);
			}
			List<Collider2D> colliders = active.Select(g => g.GetComponent<Collider2D>()).Where(c => c && c.enabled).ToList();
			touching.RemoveWhere(p => !p.Item1 || !p.Item2);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!a.rigidbody2D && !b.rigidbody2D) continue;
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
					bool overlap = Vector3.Distance((Vector2)a.transform.position, (Vector2)b.transform.position) <= a.radius + b.radius;
					if (!overlap) { touching.Remove(pair); continue; }
					if (!touching.Add(pair)) continue;
					if (a.isTrigger || b.isTrigger) {
						Send(a.gameObject, "OnTriggerEnter2D", b);
						Send(b.gameObject, "OnTriggerEnter2D", a);
					}
					else {
						Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
						Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
					}
				}
		}
	}
}
