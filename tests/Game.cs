// Starts the game as the example does, on a fresh prefs file, and drives it with the player's commands.
using System;
using System.IO;
using UnityEngine;

static class Game {
	// A fresh engine with the build list; scene by name, Lite or Pro, prefs set beforehand.
	public static void Start(string scene = "Splash", bool pro = false, params (string key, object value)[] prefs) {
		Host.Reset();
		Host.prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Scenes.Register(pro);
		foreach (var p in prefs) {
			if (p.value is int i) PlayerPrefs.SetInt(p.key, i); else PlayerPrefs.SetString(p.key, (string)p.value);
		}
		Host.Start(Array.IndexOf(Scenes.names, scene));
	}

	// Runs the commands, one a line, and returns what the last one printed.
	public static string Do(string commands) {
		string said = "";
		foreach (string line in commands.Split('\n')) said = Shell.Run(line);
		return said;
	}

	public static GameObject Obj(string name) { return Shell.Find(name); }

	public static T Get<T>(string name) { return Shell.Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<UILabel>(name).text; }
}
