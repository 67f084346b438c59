// Stands in for Unity's built-in components and assets: Camera, audio, Animation, Light, LensFlare,
// renderers and materials, textures, Graphics.Blit, Gizmos, GUI, colliders, Rigidbody, Physics.
// Plain: nothing is drawn, heard or simulated; calls are kept as state or recorded in Host's lists.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}

	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float aspect => (float)Screen.width / Screen.height;
		// the first enabled camera on an active object tagged MainCamera
		public static Camera main {
			get {
				foreach (var g in Host.scene)
					if (g.tag == "MainCamera" && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public Ray ScreenPointToRay(Vector3 position) {
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var local = new Vector3((position.x / Screen.width * 2f - 1f) * t * aspect, (position.y / Screen.height * 2f - 1f) * t, 1f);
			var dir = transform.rotation * local;
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
		/// <summary>
		/// volumeScale is dropped in this stub: only the source and the clip are recorded, while
		/// Unity scales the one-shot's loudness by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) => Host.oneShots.Add((this, clip));
	}

	public static class AudioListener {
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1f;
	}

	public class Animation : Behaviour {
		internal string playing;
		public WrapMode wrapMode { get; set; }
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		/// <summary>
		/// Any name gives true in this stub and simply becomes the playing clip, unlike Unity,
		/// which returns false when the object has no clip of that name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) => CrossFade(animation, 0.3f);
		/// <summary>
		/// fadeLength is ignored here: the named clip becomes the playing one at once, where Unity
		/// blends to it over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => playing = animation;
		public void Stop() => playing = null;
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public class Light : Behaviour {
		public float intensity { get; set; } = 1f;
	}

	public class LensFlare : Behaviour {
		public float brightness { get; set; } = 1f;
	}

	public class Renderer : Component {
		internal Material mat;
		internal bool own;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get => mat; set { mat = value; own = false; } }
		// like Unity: the first read of material gives this renderer its own copy
		public Material material {
			get {
				if (!own) { mat = mat == null ? new Material(Shader.Find("Diffuse")) : new Material(mat) { name = mat.name + " (Instance)" }; own = true; }
				return mat;
			}
			set { mat = value; own = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component { }

	public class Shader : Object {
		public static Shader Find(string name) {
			if (!Host.shaders.TryGetValue(name, out var s)) Host.shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object {
		internal Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetTexture(string propertyName, Texture texture) => props[propertyName] = texture;
		public Texture GetTexture(string propertyName) => props.TryGetValue(propertyName, out var v) ? v as Texture : null;
		public void SetColor(string propertyName, Color color) => props[propertyName] = color;
		public Color GetColor(string propertyName) => props.TryGetValue(propertyName, out var v) && v is Color c ? c : Color.white;
	}

	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture {
		public int depth { get; set; }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public static class Graphics {
		public static void Blit(Texture source, RenderTexture dest) => Blit(source, dest, null);
		public static void Blit(Texture source, RenderTexture dest, Material mat) => Host.blits.Add((source, dest, mat, Host.drawing));
	}

	public static class Gizmos {
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) => Host.gizmos.Add(("Line", from, to, 0f, color));
		public static void DrawWireSphere(Vector3 center, float radius) => Host.gizmos.Add(("WireSphere", center, center, radius, color));
	}

	public static class GUI {
		// true once for a click the host queued on this caption (Host.GuiClick)
		public static bool Button(Rect position, string text) => Host.guiClicks.Remove(text);
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}
	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
	public class Rigidbody : Component {
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public bool freezeRotation {
			get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
			set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
		}
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode) {
			// no solver: the force only changes the velocity, as one physics step would
			float dt = Time.fixedDeltaTime;
			velocity += mode == ForceMode.Force ? force * dt / mass : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / mass : force;
		}
	}

	public static class Physics {
		public static void IgnoreCollision(Collider collider1, Collider collider2) => IgnoreCollision(collider1, collider2, true);
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) {
			Host.ignoredCollisions.RemoveAll(p => p.a == collider1 && p.b == collider2 || p.a == collider2 && p.b == collider1);
			if (ignore) Host.ignoredCollisions.Add((collider1, collider2));
		}
	}
}
