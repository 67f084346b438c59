// The player's commands, one a line: each does what a touch, key, tilt or physics contact would do.
using System;
using System.Collections;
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
		string rest = w.Length > 1 ? line.Trim().Substring(line.Trim().IndexOf(' ') + 1) : "";
		switch (w[0]) {
		case "frames": Host.Frames(int.Parse(w[1])); break;
		case "load":
			int index;
			if (int.TryParse(w[1], out index)) Application.LoadLevel(index); else Application.LoadLevel(w[1]);
			Host.Frame();
			break;
		case "click": Send(w[1], "OnClick", null); break;
		case "press": Send(w[1], "OnPress", true); break;
		case "release": Send(w[1], "OnPress", false); break;
		case "drag": Send(w[1], "OnDrag", new Vector2(Num(w[2]), 0)); break;
		case "type": Find(w[1]).GetComponent<UILabel>().text = rest.Substring(w[1].Length).Trim(); break;
		case "trigger":
			string message = w[3] == "enter" ? "OnTriggerEnter" : w[3] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
			Find(w[1]).SendMessage(message, Find(w[2]).collider, SendMessageOptions.DontRequireReceiver);
			break;
		case "call": Find(w[1]).SendMessage(w[2], SendMessageOptions.DontRequireReceiver); break;
		case "key": Host.KeyDown(Key(w[1])); break;
		case "hold": Host.Hold(Key(w[1]), true); break;
		case "unhold": Host.Hold(Key(w[1]), false); break;
		case "touches": Host.touchCount = int.Parse(w[1]); break;
		case "tilt": Host.acceleration = new Vector3(Num(w[1]), 0, 0); break;
		case "mouse": Host.MouseMove(Num(w[1]), Num(w[2])); break;
		case "gui": Host.GuiClick(rest); break;
		case "show": return w.Length > 1 ? Show(Find(w[1])) : Show();
		case "prefs": return string.Join("\n", Host.Prefs().Select(p => p.Key + " = " + p.Value));
		case "quit": Host.Quit(); break;
		default: return "unknown command: " + w[0];
		}
		return "";
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	// The active object of that name first, else an inactive one.
	public static GameObject Find(string name) {
		GameObject go = Host.Objects().Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	static void Send(string name, string message, object arg) {
		GameObject go = Find(name);
		UICamera.hoveredObject = go;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	// The screen: every active label's text and sprite's name.
	static string Show() {
		StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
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
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
			sb.Append("  " + mb.GetType().Name + (mb.enabled ? "" : " (disabled)") + "\n");
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				sb.Append("    " + f.Name + " = " + Value(f.GetValue(mb)) + "\n");
		}
		return sb.ToString().TrimEnd();
	}

	static string Value(object v) {
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		if (v is string || v == null) return v == null ? "null" : "\"" + v + "\"";
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
