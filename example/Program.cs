// The start: does Unity's part for the game's scripts. Registers the build list, loads scene 0 and
// reads the player's commands from standard input (see Shell), one frame being 1/30 s.
//   dotnet run --project example [-- --prefs PATH] [--pro] [--device MEM,CPU,GPUMEM]
using System;
using UnityEngine;

static class Program {
	static void Main(string[] args) {
		int p = Array.IndexOf(args, "--prefs");
		Host.prefsPath = p >= 0 ? args[p + 1] : "playerprefs.txt";
		Scenes.Register(Array.IndexOf(args, "--pro") >= 0);
		int d = Array.IndexOf(args, "--device");
		if (d >= 0) {
			// the device's memory (MB), processor cores and graphics memory (MB)
			int[] device = Array.ConvertAll(args[d + 1].Split(','), int.Parse);
			SystemInfo.systemMemorySize = device[0];
			SystemInfo.processorCount = device[1];
			SystemInfo.graphicsMemorySize = device[2];
		}
		Host.Start(0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				string said = Shell.Run(line);
				if (said.Length > 0) Console.WriteLine(said);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		Host.Quit();
	}
}
