// Host: the one non-Unity type of the engine stand-in. It does what the Unity player does around the
// scripts: the build list and scene loading, the frame loop, the life-cycle, coroutines, Instantiate
// and Destroy, the "renderer" (OnRenderImage on cameras), and the device input. Public members:
//   step                       seconds per frame (default 1/30); Time.deltaTime = step * Time.timeScale
//   prefsPath                  PlayerPrefs file (key TAB type TAB value lines); null keeps prefs in memory only
//   resourcesPath              folder of Resources.Load TextAssets (<name>.json); default <app dir>/Resources
//   AddScene(name, build)      appends a scene to the build list (index = order); build creates its objects
//   Start(index)               loads that scene now, runs Awake/OnEnable, then Start
//   Frame() / Frames(n)        one frame: time, Start, FixedUpdate, Update, coroutines, LateUpdate, image
//                              effects, OnGUI, destroys, a pending level load, end-of-frame input reset
//   Prefab(go)                 makes go's hierarchy an asset: not in the scene, no life-cycle, kept on loads
//   RegisterResource(name, o)  Resources.Load(name) gives o (a TextAsset file of that name comes first)
//   Objects()                  the live scene GameObjects in creation order (inactive ones too)
//   Reset()                    clears scenes, objects, prefabs, prefs in memory, time, input, records, and puts
//                              step, paths, Screen, SystemInfo and quality back to their defaults
//   Quit()                     OnApplicationQuit on every script, then PlayerPrefs.Save
//   KeyDown(key)               key down for one frame; Hold(key, held) holds/releases a key
//   MouseButton(b, held)       holds/releases a mouse button; MouseMove(dx, dy) sets "Mouse X"/"Mouse Y" for a frame
//   Axis(name, value)          sets any other Input.GetAxis value until changed
//   touchCount, acceleration, mousePosition   the device's input state
//   GuiClick(text)             the next GUI.Button with that caption returns true (dropped at frame end)
//   DrawGizmos()               calls OnDrawGizmos on the scene scripts, as the editor would; returns gizmos
//   Prefs()                    every PlayerPrefs key and value
//   blits (Graphics.Blit of the last frame, with the camera drawing), gizmos (Gizmos.Draw*), oneShots
//                              (AudioSource.PlayOneShot), ignoredCollisions (Physics.IgnoreCollision), exceptions
//                              (thrown by scripts: logged, kept, frame goes on)
// While a scene builder runs, Awake/OnEnable wait until it returns, so builders may wire fields after AddComponent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static float step = 1f / 30f;
		public static string prefsPath;
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static readonly List<(Texture source, RenderTexture dest, Material mat, Camera camera)> blits = new List<(Texture, RenderTexture, Material, Camera)>();
		public static readonly List<(string shape, Vector3 from, Vector3 to, float radius, Color color)> gizmos = new List<(string, Vector3, Vector3, float, Color)>();
		public static readonly List<(AudioSource source, AudioClip clip)> oneShots = new List<(AudioSource, AudioClip)>();
		public static readonly List<(Collider a, Collider b)> ignoredCollisions = new List<(Collider, Collider)>();
		public static readonly List<Exception> exceptions = new List<Exception>();

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		internal static List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		internal static List<Coroutine> cos = new List<Coroutine>();
		internal static List<string> guiClicks = new List<string>();
		internal static int building, pendingLoad = -1;
		internal static Camera drawing;
		internal static List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		internal static bool inFixed;
		static double fixedAcc;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static void RegisterResource(string name, Object o) => resources[name] = o;
		public static List<GameObject> Objects() => scene.ToList();
		public static IEnumerable<KeyValuePair<string, object>> Prefs() => PlayerPrefs.All().ToList();
		public static GameObject Prefab(GameObject go) {
			go.asset = true;
			scene.Remove(go);
			foreach (Transform t in go.transform) Prefab(t.gameObject);
			return go;
		}
		public static void Start(int index) { Time.dt = Time.smooth = step * Time.timeScale; Load(index); RunStarts(); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Frame() {
			Time.frameCount++;
			Time.dt = step * Time.timeScale;
			Time.smooth += (Time.dt - Time.smooth) * 0.2f;
			Time.t += Time.dt;
			Time.real += step;
			RunStarts();
			inFixed = true;
			for (fixedAcc += Time.dt; fixedAcc >= Time.fixedDeltaTime - 1e-6; fixedAcc -= Time.fixedDeltaTime) Each("FixedUpdate");
			inFixed = false;
			Each("Update");
			StepCoroutines();
			Each("LateUpdate");
			Render();
			Each("OnGUI");
			foreach (var d in destroyQueue.ToArray())
				if (d.at <= Time.time + 1e-5f) { destroyQueue.Remove(d); Kill(d.obj); }
			if (pendingLoad >= 0) {
				int i = pendingLoad;
				var ops = pendingOps.ToArray();
				pendingLoad = -1; pendingOps.Clear();
				Load(i);
				foreach (var op in ops) op.isDone = true;
			}
			Input.EndFrame();
			guiClicks.Clear();
		}

		public static void Reset() {
			scene.Clear(); scenes.Clear(); resources.Clear(); shaders.Clear(); destroyQueue.Clear(); cos.Clear(); guiClicks.Clear();
			pendingOps.Clear(); pendingLoad = -1; building = 0; fixedAcc = 0; inFixed = false;
			blits.Clear(); gizmos.Clear(); oneShots.Clear(); ignoredCollisions.Clear(); exceptions.Clear();
			step = 1f / 30f; prefsPath = null; resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
			Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); QualitySettings.Reset(); SystemInfo.Reset(); Screen.Reset();
			Application.loadedLevel = -1; Application.loadedLevelName = ""; Application.targetFrameRate = -1;
			AudioListener.pause = false; AudioListener.volume = 1f; Gizmos.color = Color.white;
		}

		public static void Quit() {
			foreach (var m in Scripts()) if (m.go.activeInHierarchy) Call(m, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static List<(string shape, Vector3 from, Vector3 to, float radius, Color color)> DrawGizmos() {
			gizmos.Clear();
			foreach (var m in Scripts()) if (m.go.activeInHierarchy && m.enabled) Call(m, "OnDrawGizmos");
			return gizmos;
		}

		// input, as the device would give it
		public static int touchCount { get => Input.touchCount; set => Input.touchCount = value; }
		public static Vector3 acceleration { get => Input.acceleration; set => Input.acceleration = value; }
		public static Vector3 mousePosition { get => Input.mousePosition; set => Input.mousePosition = value; }
		public static void KeyDown(KeyCode key) { Input.held.Add(key); Input.down.Add(key); Input.tapped.Add(key); }
		public static void Hold(KeyCode key, bool held) {
			if (held) { if (Input.held.Add(key)) Input.down.Add(key); }
			else if (Input.held.Remove(key)) Input.up.Add(key);
		}
		public static void MouseButton(int button, bool held) {
			if (held && !Input.mHeld[button]) Input.mDown[button] = true;
			if (!held && Input.mHeld[button]) Input.mUp[button] = true;
			Input.mHeld[button] = held;
		}
		public static void MouseMove(float dx, float dy) { Input.axes["Mouse X"] = dx; Input.axes["Mouse Y"] = dy; }
		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void GuiClick(string text) => guiClicks.Add(text);

		// ---- scene loading
		internal static AsyncOperation RequestLoad(int index, string name = null) {
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation();
			}
			var op = new AsyncOperation();
			pendingLoad = index;
			pendingOps.Add(op);
			return op;
		}
		static void Load(int index) {
			foreach (var g in scene.ToArray()) if (!g.dead && g.transform.parent == null && !g.keep) Kill(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Time.levelStart = Time.t;
			building++;
			try { scenes[index].build(); } finally { building--; }
			foreach (var g in scene.ToArray()) if (g.transform.parent == null) Sync(g);
		}

		// ---- life-cycle
		static IEnumerable<MonoBehaviour> Scripts() {
			foreach (var g in scene.ToArray())
				foreach (var c in g.comps.ToArray())
					if (c is MonoBehaviour m && !m.dead) yield return m;
		}
		static void Each(string method) {
			foreach (var m in Scripts()) if (m.enabledCalled && m.started && !m.dead) Call(m, method);
		}
		static void RunStarts() {
			for (bool any = true; any;) {
				any = false;
				foreach (var m in Scripts())
					if (m.enabledCalled && !m.started && !m.dead) {
						m.started = any = true;
						if (Call(m, "Start") is IEnumerator e) StartCo(m, e, "Start");
					}
			}
		}
		// brings one component's Awake/OnEnable/OnDisable in line with its object's state
		internal static void Life(Component c) {
			if (building > 0 || !(c is MonoBehaviour m) || m.dead || m.go.asset) return;
			bool act = m.go.activeInHierarchy;
			if (act && !m.awoken) { m.awoken = true; Call(m, "Awake"); act = m.go.activeInHierarchy; }
			bool on = act && m.on && !m.dead;
			if (on && !m.enabledCalled) { m.enabledCalled = true; Call(m, "OnEnable"); }
			else if (!on && m.enabledCalled) { m.enabledCalled = false; Call(m, "OnDisable"); }
		}
		internal static void Sync(GameObject g) {
			if (building > 0 || g.asset) return;
			foreach (var c in g.comps.ToArray()) Life(c);
			foreach (var t in g.transform.kids.ToArray()) Sync(t.go);
		}
		internal static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out var mi)) return mi;
			for (var t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = mi;
		}
		internal static object Call(MonoBehaviour m, string name, params object[] args) {
			var mi = Method(m.GetType(), name);
			if (mi == null) return null;
			var a = new object[mi.GetParameters().Length];
			if (args != null) Array.Copy(args, a, Math.Min(args.Length, a.Length));
			try { return mi.Invoke(m, a); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}
		static void Report(Exception e) {
			exceptions.Add(e);
			Console.WriteLine("[Exception] " + e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
		}

		// ---- the renderer stand-in: image effects on enabled cameras
		static void Render() {
			blits.Clear();
			foreach (var g in scene.ToArray()) {
				var cam = drawing = g.GetComponent<Camera>();
				if (cam == null || !cam.enabled || !g.activeInHierarchy) continue;
				var fx = g.comps.OfType<MonoBehaviour>().Where(m => m.enabledCalled && Method(m.GetType(), "OnRenderImage") != null).ToList();
				var src = new RenderTexture(Screen.width, Screen.height, 24);
				for (int i = 0; i < fx.Count; i++) {
					var dst = i == fx.Count - 1 ? null : new RenderTexture(Screen.width, Screen.height, 24);
					Call(fx[i], "OnRenderImage", src, dst);
					src = dst;
				}
			}
			drawing = null;
		}

		// ---- coroutines
		internal static Coroutine StartCo(MonoBehaviour m, IEnumerator routine, string name) {
			if (!m.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!"); return null; }
			var c = new Coroutine { owner = m, name = name, routine = routine };
			cos.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c) {
			c.frame = Time.frameCount;
			try {
				if (c.stopped || !c.routine.MoveNext() || c.stopped) { c.done = true; return; }
			} catch (Exception e) { Report(e); c.done = true; return; }
			var y = c.routine.Current;
			if (y is IEnumerator e2) y = StartCo(c.owner, e2, null);
			c.wait = y;
			if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
		}
		static void StepCoroutines() {
			foreach (var c in cos.ToArray()) {
				if (!c.done && (c.stopped || c.owner.dead || !c.owner.go.activeInHierarchy)) c.done = true;
				if (!c.done && c.frame < Time.frameCount) {
					bool ready = c.wait is WaitForSeconds ? Time.time >= c.until - 1e-5f
						: c.wait is AsyncOperation op ? op.isDone
						: c.wait is Coroutine k ? k.done : true;
					if (ready) Advance(c);
				}
				if (c.done) cos.Remove(c);
			}
		}

		// ---- Instantiate and Destroy
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
			if (original is Material mat) return new Material(mat) { name = mat.name + "(Clone)" };
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { var o = original.Copy(); o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var v in map.Values.ToArray())
				if (v is Component k && !(k is Transform)) DeepFields(k, map);
			root.transform.lp = position ?? src.transform.position;
			root.transform.lr = position.HasValue ? rotation : src.transform.rotation;
			Sync(root);
			return (Object)map[original];
		}
		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<object, object> map) {
			var n = (GameObject)g.Copy();
			n.comps = new List<Component>();
			n.asset = n.keep = false;
			scene.Add(n);
			map[g] = n;
			foreach (var c in g.comps) {
				if (c.dead) continue;
				var k = (Component)c.Copy();
				k.go = n;
				if (k is MonoBehaviour m) m.awoken = m.started = m.enabledCalled = false;
				n.comps.Add(k);
				map[c] = k;
			}
			var tr = n.transform;
			tr.kids = new List<Transform>();
			tr.par = parent;
			parent?.kids.Add(tr);
			foreach (var ch in g.transform.kids) CopyTree(ch.go, tr, map);
			return n;
		}
		// the copy a serialising clone makes: references into the copied hierarchy point at the copy,
		// arrays, lists and [Serializable] classes are copied, assets and outside objects are shared
		static object Deep(object v, Dictionary<object, object> map) {
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
			if (v is Array a && a.Rank == 1) {
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Deep(a.GetValue(i), map), i);
				return b;
			}
			var type = v.GetType();
			if (v is IList l && type.IsGenericType) {
				var b = (IList)Activator.CreateInstance(type);
				foreach (var e in l) b.Add(Deep(e, map));
				return b;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !(v is Delegate)) {
				var k = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				DeepFields(k, map);
				return k;
			}
			return v;
		}
		// Deep for each field that the copy's own classes declare (the engine's base classes hold none to copy)
		static void DeepFields(object k, Dictionary<object, object> map) {
			for (var t = k.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(k, Deep(f.GetValue(k), map));
		}
		internal static void Kill(Object o) {
			if (o == null) return;
			if (o is GameObject g) {
				var all = new List<GameObject>();
				void Collect(GameObject x) { all.Add(x); foreach (var t in x.transform.kids) Collect(t.go); }
				Collect(g);
				foreach (var x in all) foreach (var c in x.comps.ToArray())
					if (c is MonoBehaviour m && m.enabledCalled) { m.enabledCalled = false; Call(m, "OnDisable"); }
				foreach (var x in all) foreach (var c in x.comps.ToArray())
					if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
				g.transform.par?.kids.Remove(g.transform);
				foreach (var x in all) { x.dead = true; foreach (var c in x.comps) c.dead = true; if (!x.asset) scene.Remove(x); }
			} else if (o is Component c) {
				if (c is Transform) return;
				if (c is MonoBehaviour m) {
					if (m.enabledCalled) { m.enabledCalled = false; Call(m, "OnDisable"); }
					if (m.awoken) Call(m, "OnDestroy");
				}
				c.go.comps.Remove(c);
				c.dead = true;
			} else o.dead = true;
		}
	}
}
