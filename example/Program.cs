using System;
using UnityEngine;

/// <summary>
/// The console host: starts the game at its "Logo" scene, then runs the typed commands (see Commands)
/// one a line until the input ends, "quit" is typed or the game quits.
/// </summary>
public static class Program
{
	public static void Main() {
		Scenes.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			string result = Commands.Run(line);
			if (result.Length > 0)
				Console.WriteLine(result);
		}
	}
}
