// Helpers for the scene builders: what the scene file and the inspector would give the scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

static class Build {
	// A scene object named as the scripts look it up, under parent (at its local origin, as in a scene file), with a tag and active state.
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, string tag = null, bool active = true) where T : Component {
		return Obj(name, parent, tag, active).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent = null, string text = "") {
		UILabel l = Add<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	public static UISprite Sprite(string name, GameObject parent = null, string sprite = "") {
		UISprite s = Add<UISprite>(name, parent);
		s.spriteName = sprite;
		return s;
	}

	// An NGUI button: sprite, collider and UIButton, plus the script that takes its OnClick.
	public static GameObject Button(string name, GameObject parent = null, params Type[] scripts) {
		GameObject go = Obj(name, parent);
		go.AddComponent<UISprite>().spriteName = name;
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	// An asset (prefab) with the given scripts; it lives outside the scene until instantiated.
	public static GameObject Prefab(string name, string tag = null, params Type[] scripts) {
		GameObject go = Obj(name, null, tag);
		foreach (Type t in scripts) go.AddComponent(t);
		return Host.Prefab(go);
	}

	// Build.Wire for every script on these objects.
	public static void WireAll(IEnumerable<GameObject> objects) {
		foreach (GameObject g in objects)
			foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>()) Wire(m);
	}

	// Fills each null public field of script that holds a GameObject or component with the scene
	// object of the same name (case aside), as the inspector links would.
	public static T Wire<T>(T script) where T : Component {
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(script) as UnityEngine.Object != null) continue;
			GameObject go = Host.Objects().Find(g => string.Equals(g.name, f.Name, StringComparison.OrdinalIgnoreCase));
			if (go == null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, go);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && go.GetComponent(f.FieldType) != null) f.SetValue(script, go.GetComponent(f.FieldType));
		}
		return script;
	}
}
