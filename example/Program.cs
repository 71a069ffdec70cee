// The start: builds the game's scene (or, with the argument demo, the demo scene), runs its first
// frame, then runs each command read from standard input and prints the screen after it.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		GameScene scene = null;
		if (args.FirstOrDefault() == "demo")
			GameScene.BuildDemo();
		else
			scene = GameScene.Build("prefs.txt", Environment.TickCount);
		Engine.Frame();
		int printed = Print(scene, 0);
		string command;
		while (!Engine.quit && (command = Console.ReadLine()) != null) {
			if (GameScene.Do(command))
				printed = Print(scene, printed);
			else
				Console.WriteLine("commands: tap X Y, touch X Y, release, key return, key escape, hold left, hold right, hold none, wait SECONDS");
		}
	}

	/// <summary>Prints the audio and URL lines not yet printed, what the GUI drew, and the 3D scene.</summary>
	static int Print(GameScene scene, int printed) {
		foreach (string line in Engine.lines.Skip(printed))
			Console.WriteLine(line);
		foreach (Drawn drawn in Engine.drawn)
			Console.WriteLine($"  {drawn.kind} \"{drawn.text.Replace("\n", "\\n")}\" at {drawn.rect}");
		if (scene != null)
			Console.WriteLine("  " + scene);
		Console.WriteLine();
		return Engine.lines.Count;
	}
}
