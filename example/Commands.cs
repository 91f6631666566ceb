using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's typed commands, one a line, standing in for the player's fingers. Paths name objects
/// from a root down ("UI Root/Camera/Panel_Cover"); a path that no root starts is looked up under
/// "UI Root/Camera". A path with spaces is written in double quotes where more words follow it.
/// </summary>
public static class Commands
{
	static int errorsSeen;

	/// <summary>
	/// Runs one command line and returns what it prints (empty for an empty line).
	/// </summary>
	public static string Run(string line) {
		List<string> words = Split(line);
		if (words.Count == 0)
			return "";
		errorsSeen = Math.Min(errorsSeen, Host.Errors.Count);
		string result;
		try {
			result = Do(words, line);
		} catch (CommandError e) {
			result = "error: " + e.Message;
		}
		for (; errorsSeen < Host.Errors.Count; errorsSeen++)
			result += "\n! " + Host.Errors[errorsSeen].GetType().Name + ": " + Host.Errors[errorsSeen].Message;
		return result;
	}

	static string Do(List<string> words, string line) {
		switch (words[0]) {
		case "wait":
			Count(words, 2, "wait SECONDS");
			float seconds = Number(words[1]);
			for (float t = 0; t < seconds - 1e-5f && !Host.QuitRequested; t += Host.FrameStep)
				Frame();
			// A slowed or stopped game (slow motion, pause, a prompt) says so.
			return "waited " + words[1] + " s: frame " + Time.frameCount + (Time.timeScale != 1 ? ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) : "");
		case "tap":
			GameObject widget = Shown(After(line, 1));
			Host.Tap(widget);
			return "tapped " + PathOf(widget);
		case "send":
			if (words.Count != 3)
				Count(words, 4, "send PATH METHOD [BUTTON]");
			GameObject panel = Shown(words[1]);
			GameObject button = words.Count == 4 ? Existing(words[3]) : panel;
			panel.SendMessage(words[2], button);
			return "sent " + words[2] + "(" + button.name + ") to " + PathOf(panel);
		case "type":
			if (words.Count < 2)
				Count(words, 3, "type PATH TEXT");
			UIInput input = Existing(words[1]).GetComponent<UIInput>();
			if (input == null)
				throw new CommandError(words[1] + " has no UIInput");
			input.value = After(line, 2);
			return "typed \"" + input.value + "\" into " + PathOf(input.gameObject);
		case "drag":
			bool release = words[words.Count - 1] == "release";
			Count(words, release ? 5 : 4, "drag PATH DX DY [release]");
			GameObject pressed = Shown(words[1]);
			Vector2 delta = new Vector2(Number(words[2]), Number(words[3]));
			UICamera.hoveredObject = pressed;
			pressed.SendMessage("OnPress", true);
			pressed.SendMessage("OnDrag", delta);
			if (release)
				pressed.SendMessage("OnPress", false);
			return "dragged " + PathOf(pressed) + " by " + words[2] + " " + words[3] + (release ? " and released it" : "");
		case "release":
			GameObject held = Shown(After(line, 1));
			held.SendMessage("OnPress", false);
			return "released " + PathOf(held);
		case "touch":
			Count(words, 3, "touch X Z");
			Vector2 ground = new Vector2(Number(words[1]), Number(words[2]));
			UICamera.hoveredObject = null;
			Input.SetTouch(ground, TouchPhase.Began);
			Frame();
			Input.SetTouch(ground, TouchPhase.Ended);
			Frame();
			return "touched the ground at " + words[1] + " " + words[2];
		case "show":
			StringBuilder text = new StringBuilder();
			Show(Existing(After(line, 1)), 0, text);
			return text.ToString().TrimEnd();
		case "quit":
			Host.QuitRequested = true;
			return "bye";
		}
		throw new CommandError("unknown command " + words[0] + " (wait, tap, send, type, drag, release, touch, show, quit)");
	}

	// One frame, after the server's answers to the requests made so far have come in.
	static void Frame() {
		Host.WaitForRequests();
		Host.Step();
	}

	static void Show(GameObject go, int depth, StringBuilder text) {
		text.Append(' ', 2 * depth).Append(go.name);
		if (!go.activeSelf) {
			text.AppendLine(" (hidden)");
			return;
		}
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		UIInput input = go.GetComponent<UIInput>();
		if (label != null)
			text.Append(" label \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		if (sprite != null && sprite.spriteName != null)
			text.Append(" sprite ").Append(sprite.spriteName);
		if (input != null)
			text.Append(" input \"").Append(input.value).Append('"');
		// A battle object asked for by name (the hero, the camera, an enemy) shows where it is.
		if (depth == 0 && !PathOf(go).StartsWith("UI Root"))
			text.Append(" at ").Append(go.transform.position);
		text.AppendLine();
		foreach (Transform child in Host.Children(go.transform))
			if (child.gameObject.activeSelf)
				Show(child.gameObject, depth + 1, text);
	}

	static GameObject Existing(string path) {
		GameObject go = Scenes.Find(path);
		if (go == null)
			throw new CommandError("nothing at " + path);
		return go;
	}

	// An object that can take a finger or a message: it and every object above it shown.
	static GameObject Shown(string path) {
		GameObject go = Existing(path);
		for (Transform t = go.transform; t != null; t = t.parent)
			if (!t.gameObject.activeSelf)
				throw new CommandError(PathOf(go) + " is not shown (" + t.name + " is hidden)");
		return go;
	}

	static string PathOf(GameObject go) {
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}

	static float Number(string word) {
		float value;
		if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			throw new CommandError("not a number: " + word);
		return value;
	}

	static void Count(List<string> words, int count, string usage) {
		if (words.Count != count)
			throw new CommandError("usage: " + usage);
	}

	// The words of a line; a word in double quotes may hold spaces.
	static List<string> Split(string line) {
		List<string> words = new List<string>();
		for (int at = Next(line, 0, words); at < line.Length; at = Next(line, at, words)) {
		}
		return words;
	}

	// Reads the word from at on into words; returns where the text after it starts.
	static int Next(string line, int at, List<string> words) {
		while (at < line.Length && line[at] == ' ')
			at++;
		if (at == line.Length)
			return at;
		bool quoted = line[at] == '"';
		int end = quoted ? line.IndexOf('"', at + 1) : line.IndexOf(' ', at);
		if (end < 0)
			end = line.Length;
		words.Add(quoted ? line.Substring(at + 1, end - at - 1) : line.Substring(at, end - at));
		return Math.Min(line.Length, end + 1);
	}

	// The text after the first count words, without quotes around it.
	static string After(string line, int count) {
		int at = 0;
		for (int i = 0; i < count; i++)
			at = Next(line, at, new List<string>());
		string rest = line.Substring(at).Trim();
		return rest.Length > 1 && rest[0] == '"' && rest[rest.Length - 1] == '"' ? rest.Substring(1, rest.Length - 2) : rest;
	}

	class CommandError : Exception
	{
		public CommandError(string message) : base(message) {
		}
	}
}
