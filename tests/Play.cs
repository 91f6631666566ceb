using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game as example/Program does, with its own save folder and, where given, a server
/// address; Do runs the host's typed commands and fails on any exception the game threw.
/// </summary>
public abstract class Play : IDisposable {
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "play" + Guid.NewGuid().ToString("N"));

	protected void Start(string server = null) {
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		Environment.SetEnvironmentVariable("GAME_SERVER", server);
		Scenes.Start();
		Do("wait 1");
	}

	protected string Do(params string[] lines) {
		string all = string.Join("\n", lines.Select(Commands.Run));
		Assert.DoesNotContain("\n! ", "\n" + all);
		Assert.DoesNotContain("error: ", all);
		return all;
	}

	protected static string Label(string path) { return Scenes.Find(path).GetComponent<UILabel>().text; }

	// The console lines the game logs while the commands run.
	protected string Logged(params string[] lines) {
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Do(lines);
		} finally {
			Console.SetOut(was);
		}
		return log.ToString();
	}

	public virtual void Dispose() {
		if (Directory.Exists(dir))
			Directory.Delete(dir, true);
	}
}
