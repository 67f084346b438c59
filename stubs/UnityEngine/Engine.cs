// Stands in for Unity's engine services: Time, Random, Input, Application, PlayerPrefs, Resources,
// Debug, QualitySettings, SystemInfo, Screen, and the enums and attributes the scripts use.
// Everything a device or player would supply is set by the host (see Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum SystemLanguage { Arabic = 1, Chinese = 6, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Portuguese = 28, Romanian = 29, Russian = 30, Spanish = 34, Turkish = 37, Unknown = 42 }
	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
	}

	public static class Time {
		internal static double t, real, levelStart;
		internal static float dt = 1f / 30f, smooth = 1f / 30f;
		public static float deltaTime => Host.inFixed ? fixedDeltaTime : dt;
		public static float smoothDeltaTime => smooth;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time => (float)t;
		public static float timeSinceLevelLoad => (float)(t - levelStart);
		public static float realtimeSinceStartup => (float)real;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		internal static void Reset() { t = real = levelStart = 0; dt = smooth = Host.step; fixedDeltaTime = 0.02f; timeScale = 1f; frameCount = 0; }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		static int s;
		public static int seed { get => s; set { s = value; rng = new System.Random(value); } }
		public static float value => (float)rng.NextDouble();
		public static int Range(int min, int max) => max > min ? min + rng.Next(max - min) : min;
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
		internal static bool[] mHeld = new bool[3], mDown = new bool[3], mUp = new bool[3];
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButton(int button) => mHeld[button];
		public static bool GetMouseButtonDown(int button) => mDown[button];
		public static bool GetMouseButtonUp(int button) => mUp[button];
		/// <summary>
		/// An axis name that is not set gives 0 here, where Unity throws for an axis that is not
		/// set up. Horizontal and Vertical jump straight to -1, 0 or 1 from the arrow and WASD
		/// keys, without Unity's smoothing.
		/// </summary>
		public static float GetAxis(string axisName) {
			if (axes.TryGetValue(axisName, out float v)) return v;
			if (axisName == "Horizontal") return Keys(KeyCode.RightArrow, KeyCode.D) - Keys(KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical") return Keys(KeyCode.UpArrow, KeyCode.W) - Keys(KeyCode.DownArrow, KeyCode.S);
			return 0f;
		}
		static float Keys(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b) ? 1f : 0f;
		internal static void EndFrame() {
			down.Clear(); up.Clear();
			foreach (var k in tapped) { held.Remove(k); up.Add(k); }
			tapped.Clear();
			for (int i = 0; i < 3; i++) { mDown[i] = false; mUp[i] = false; }
			axes.Remove("Mouse X"); axes.Remove("Mouse Y");
		}
		internal static void Reset() {
			held.Clear(); down.Clear(); up.Clear(); tapped.Clear(); axes.Clear();
			mHeld = new bool[3]; mDown = new bool[3]; mUp = new bool[3];
			touchCount = 0; acceleration = mousePosition = Vector3.zero;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Taken from the first two letters of the LANG environment variable, not from the
		/// operating system's language setting as Unity does. For example, "tr_TR.UTF-8" gives
		/// Turkish, and an unset or one-letter LANG gives Unknown.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get {
				string l = Environment.GetEnvironmentVariable("LANG") ?? "";
				switch (l.Length >= 2 ? l.Substring(0, 2).ToLowerInvariant() : "") {
					case "en": return SystemLanguage.English;
					case "tr": return SystemLanguage.Turkish;
					case "zh": return SystemLanguage.Chinese;
					case "ro": return SystemLanguage.Romanian;
					case "ar": return SystemLanguage.Arabic;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					case "ja": return SystemLanguage.Japanese;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
					case "pt": return SystemLanguage.Portuguese;
					default: return SystemLanguage.Unknown;
				}
			}
		}
		public static void LoadLevel(int index) => Host.RequestLoad(index);
		public static void LoadLevel(string name) => Host.RequestLoad(Host.scenes.FindIndex(s => s.name == name), name);
		public static AsyncOperation LoadLevelAsync(int index) => Host.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(string name) => Host.RequestLoad(Host.scenes.FindIndex(s => s.name == name), name);
		/// <summary>
		/// Only prints the URL to the console; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> d;
		static Dictionary<string, object> D { get { if (d == null) Load(); return d; } }
		static void Load() {
			d = new Dictionary<string, object>();
			if (Host.prefsPath == null || !File.Exists(Host.prefsPath)) return;
			foreach (var line in File.ReadAllLines(Host.prefsPath)) {
				var p = line.Split('\t');
				if (p.Length < 3) continue;
				string k = Unesc(p[0]), v = Unesc(p[2]);
				d[k] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture) : p[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}
		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unesc(string s) {
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => D[key] = value;
		public static void SetString(string key, string value) => D[key] = value;
		public static bool HasKey(string key) => D.ContainsKey(key);
		public static void DeleteKey(string key) => D.Remove(key);
		public static void Save() {
			if (Host.prefsPath == null) return;
			var b = new StringBuilder();
			foreach (var kv in D) {
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				b.Append(Esc(kv.Key)).Append('\t').Append(type).Append('\t').Append(Esc(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
			}
			File.WriteAllText(Host.prefsPath, b.ToString());
		}
		internal static IEnumerable<KeyValuePair<string, object>> All() => D;
		internal static void Reset() => d = null;
	}

	public class TextAsset : Object {
		public string text { get; internal set; } = "";
		public override string ToString() => text;
	}

	public static class Resources {
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(Host.resourcesPath, path + ".json");
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			return Host.resources.TryGetValue(path, out var o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
		public static void LogError(object message) => Console.WriteLine("[Error] " + message);
	}

	public static class QualitySettings {
		static int level;
		static QualitySettings() => Reset();
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
		internal static void Reset() => level = 3;
	}

	// Device values: plain, set them from the host.
	public static class SystemInfo {
		/// <summary>
		/// These setters are public so the host can set device values; in Unity these properties
		/// are read-only and come from the device.
		/// </summary>
		public static int systemMemorySize { get; set; }
		public static int processorCount { get; set; }
		public static int graphicsMemorySize { get; set; }
		public static bool supportsAccelerometer { get; set; }
		static SystemInfo() => Reset();
		internal static void Reset() { systemMemorySize = 2048; processorCount = 4; graphicsMemorySize = 512; supportsAccelerometer = true; }
	}

	public static class Screen {
		/// <summary>
		/// Settable here and 800 by 480 after Reset; in Unity, width and height are read-only and
		/// report the real display.
		/// </summary>
		public static int width { get; set; }
		public static int height { get; set; }
		static Screen() => Reset();
		internal static void Reset() { width = 800; height = 480; }
	}
}
