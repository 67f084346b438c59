// Stands in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and the
// coroutine yield types. The life-cycle, clone, destroy and scene bookkeeping live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string nm = "";
		internal bool dead;
		public virtual string name { get => nm; set => nm = value; }
		public HideFlags hideFlags { get; set; }

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.dead, bn = (object)b == null || b.dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object b ? this == b : o == null && dead;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (UnityEngine." + GetType().Name + ")";
		internal Object Copy() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original) => Host.Clone(original, null, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (obj != null) Host.destroyQueue.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) => Host.Kill(obj);
		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool active = true, asset, keep;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
		/// is not defined in the project is set; the tag searches below likewise just find nothing
		/// where Unity would throw.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) {
			this.name = name;
			comps.Add(new Transform { go = this });
			Host.scene.Add(this);
			foreach (var t in components) AddComponent(t);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)comps[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { if (active != value) { active = value; Host.Sync(this); } }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Host.Life(c);
			return c;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => comps.Find(c => type.IsInstanceOfType(c) && !c.dead);
		public Component GetComponent(string type) => comps.Find(c => c.GetType().Name == type && !c.dead);
		public T[] GetComponents<T>() => comps.FindAll(c => c is T && !c.dead).ConvertAll(c => (T)(object)c).ToArray();
		/// <summary>
		/// Walks this object and then each parent without checking whether the object is active, so
		/// it can return a component on an inactive GameObject, unlike Unity's default, which
		/// returns only components on active GameObjects.
		/// </summary>
		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		/// <summary>
		/// options is never used here, so RequireReceiver has no effect in this stub; Unity logs an
		/// error when no component has a matching method and RequireReceiver is set.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			foreach (var c in comps.ToArray())
				if (c is MonoBehaviour m && !m.dead) Host.Call(m, methodName, value);
		}

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				var root = Host.scene.Find(g => g.name == parts[0] && g.transform.parent == null && g.activeInHierarchy);
				var t = root?.transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Host.scene.Find(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.Find(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
		public AudioSource audio => go.audio;
		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public Rigidbody rigidbody => go.rigidbody;
		public Animation animation => go.animation;
		public Camera camera => go.camera;
		public Light light => go.light;
	}

	public class Behaviour : Component {
		internal bool on = true;
		public bool enabled { get => on; set { if (on != value) { on = value; Host.Life(this); } } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, enabledCalled;
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCo(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value) {
			var m = Host.Method(GetType(), methodName);
			return Host.StartCo(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }), methodName);
		}
		public void StopCoroutine(string methodName) { foreach (var c in Host.cos) if (c.owner == this && c.name == methodName) c.stopped = true; }
		public void StopAllCoroutines() { foreach (var c in Host.cos) if (c.owner == this) c.stopped = true; }
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done, stopped;
	}
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
		/// <summary>
		/// Reads only 0 or 1 here, depending on isDone; Unity reports progress between those
		/// values, and with allowSceneActivation false a scene load stops at 0.9.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
		public bool allowSceneActivation { get; set; } = true;
	}
}
