// The start: plays the Unity player's part. It registers the scenes, loads "start v0 r0", runs the
// frames at a fixed step and takes typed commands from standard input, one a line.
using System;

static class Program {
	static int Main(string[] args) {
		int seed = Environment.TickCount;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i]);
		UnityEngine.Engine.LogWriter = line => Console.Error.WriteLine("[log] " + line);
		Console.WriteLine(Player.Boot(seed));
		string line;
		while (!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine(Player.Execute(line));
		}
		Console.WriteLine("[the game has ended]");
		return 0;
	}
}
