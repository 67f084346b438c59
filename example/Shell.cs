// The player's commands, one a line: each does what a touch, key, tilt or physics contact would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Shell {
	// Runs one command line and returns what it prints (empty for most).
	public static string Run(string line) {
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		int i = 1;
		switch (w[0]) {
		case "frames": Host.Frames(int.Parse(w[1])); break;
		case "load":
			int index;
			if (int.TryParse(w[1], out index)) Application.LoadLevel(index); else Application.LoadLevel(Rest(w, 1));
			Host.Frame();
			break;
		case "click": Send(Take(w, ref i), "OnClick", null); break;
		case "press": Send(Take(w, ref i), "OnPress", true); break;
		case "release": Send(Take(w, ref i), "OnPress", false); break;
		case "drag": Send(Take(w, ref i), "OnDrag", new Vector2(Num(w[i]), 0)); break;
		case "type": Take(w, ref i).GetComponent<UILabel>().text = Rest(w, i); break;
		case "trigger":
			GameObject go = Take(w, ref i), other = Take(w, ref i);
			string message = w[i] == "enter" ? "OnTriggerEnter" : w[i] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
			go.SendMessage(message, other.collider, SendMessageOptions.DontRequireReceiver);
			break;
		case "call": Take(w, ref i).SendMessage(w[i], SendMessageOptions.DontRequireReceiver); break;
		case "key": Host.KeyDown(Key(w[1])); break;
		case "hold": Host.Hold(Key(w[1]), true); break;
		case "unhold": Host.Hold(Key(w[1]), false); break;
		case "touches": Host.touchCount = int.Parse(w[1]); break;
		case "tilt": Host.acceleration = new Vector3(Num(w[1]), 0, 0); break;
		case "mouse": Host.MouseMove(Num(w[1]), Num(w[2])); break;
		case "pointer": Host.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0); break;
		case "button": Host.MouseButton(int.Parse(w[1]), w[2] == "down"); break;
		case "set":
			GameObject target = Take(w, ref i);
			Set(target, w[i], w.Skip(i + 1).ToArray());
			break;
		case "gui": Host.GuiClick(Rest(w, 1)); break;
		case "show": return w.Length > 1 ? Show(Find(Rest(w, 1))) : Show();
		case "gizmos": return string.Join("\n", Host.DrawGizmos().Select(g => g.shape + " " + g.from + " " + g.to + " " + g.color));
		case "prefs": return string.Join("\n", Host.Prefs().Select(p => p.Key + " = " + p.Value));
		case "quit": Host.Quit(); break;
		default: return "unknown command: " + w[0];
		}
		return "";
	}

	static string Rest(string[] w, int from) { return string.Join(" ", w.Skip(from)); }

	// The longest run of words from w[i] on that names an object (names may hold spaces); i moves past it.
	static GameObject Take(string[] w, ref int i) {
		for (int n = w.Length - i; n > 1; n--) {
			string name = string.Join(" ", w.Skip(i).Take(n));
			if (Named(name).Any()) { i += n; return Find(name); }
		}
		return Find(w[i++]);
	}

	// NAME: the objects of that name, active ones first; NAME#K: the K-th object of that name (from 1).
	static IEnumerable<GameObject> Named(string name) {
		int k = name.LastIndexOf('#'), n;
		if (k > 0 && int.TryParse(name.Substring(k + 1), out n)) return Host.Objects().Where(g => g.name == name.Substring(0, k)).Skip(n - 1).Take(1);
		return Host.Objects().Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1);
	}

	// What the editor's inspector does: sets a public field of a script on go to a number, a Vector3 (x y z) or a prefab (its Resources name).
	static void Set(GameObject go, string field, string[] value) {
		foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) {
			FieldInfo f = m.GetType().GetField(field);
			if (f == null) continue;
			if (f.FieldType == typeof(Vector3)) f.SetValue(m, new Vector3(Num(value[0]), Num(value[1]), Num(value[2])));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(m, Resources.Load(value[0]) as GameObject);
			else f.SetValue(m, Convert.ChangeType(Num(value[0]), f.FieldType));
			return;
		}
		throw new ArgumentException("no field " + field + " on " + go.name);
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	// The active object of that name first, else an inactive one (or the K-th of NAME#K).
	public static GameObject Find(string name) {
		GameObject go = Named(name).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	static void Send(GameObject go, string message, object arg) {
		UICamera.hoveredObject = go;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	// The screen: the quality level and sound pause, every active label's text and sprite's name.
	static string Show() {
		StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + " (quality " + QualitySettings.GetQualityLevel() + ", AudioListener.pause " + (AudioListener.pause ? "on" : "off") + ")\n");
		foreach (GameObject go in Host.Objects().Where(g => g.activeInHierarchy)) {
			UILabel l = go.GetComponent<UILabel>();
			UISprite s = go.GetComponent<UISprite>();
			if (l != null && l.enabled) sb.Append(go.name + ": " + l.text + "\n");
			else if (s != null && s.enabled) sb.Append(go.name + " [" + s.spriteName + "]\n");
		}
		return sb.ToString().TrimEnd();
	}

	static string Show(GameObject go) {
		StringBuilder sb = new StringBuilder(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " euler " + go.transform.eulerAngles + "\n");
		if (go.renderer != null) sb.Append("  " + go.renderer.GetType().Name + " shader = " + Value(go.renderer.sharedMaterial == null ? null : go.renderer.sharedMaterial.shader) + "\n");
		foreach (Behaviour b in go.GetComponents<Behaviour>()) {
			sb.Append("  " + b.GetType().Name + (b.enabled ? "" : " (disabled)") + "\n");
			if (b is AudioSource a) {
				sb.Append("    clip = " + Value(a.clip) + (a.isPlaying ? ", playing" : ", not playing") + "\n");
				foreach (var shot in Host.oneShots.Where(s => s.source == a).TakeLast(1)) sb.Append("    last one-shot = " + Value(shot.clip) + "\n");
			}
			if (b is UIWidget widget) sb.Append("    alpha = " + Value(widget.alpha) + "\n");
			if (b is MonoBehaviour)
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					sb.Append("    " + f.Name + " = " + Value(f.GetValue(b)) + "\n");
		}
		// the image effects' work in the last frame, where go is a camera that draws through them
		foreach (var blit in Host.blits.Where(x => x.camera != null && x.camera.gameObject == go))
			sb.Append("  Graphics.Blit shader = " + Value(blit.mat == null ? null : blit.mat.shader) + ", _RampTex = " + Value(blit.mat == null ? null : blit.mat.GetTexture("_RampTex")) + "\n");
		return sb.ToString().TrimEnd();
	}

	static string Value(object v) {
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		if (v is string || v == null) return v == null ? "null" : "\"" + v + "\"";
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
