// Stands in for UnityEngine's Time, Input (with Touch, TouchPhase, KeyCode), Screen, Application
// (with RuntimePlatform) and Debug. The host drives Input through the Set* members below.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public sealed class Time {
		public static float deltaTime { get; internal set; } = 0.02f;
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { A = 97, D = 100, S = 115, W = 119 }

	public struct Touch {
		internal bool fresh;

		internal Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; fresh = true; }

		public Vector2 position { get; private set; }
		public TouchPhase phase { get; internal set; }
	}

	// Keys, the mouse button and the touch are set by the host between frames; "Up" and "Down"
	// answers are true for exactly the next frame, a Began/Moved touch becomes Stationary after one
	// frame and an Ended touch goes away after one frame.
	public sealed class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<int> buttons = new HashSet<int>(), pressed = new HashSet<int>(), down = new HashSet<int>();
		static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(button); }

		public static void SetKey(KeyCode key, bool down) {
			if (down) held.Add(key);
			else if (held.Remove(key)) released.Add(key);
		}
		public static void SetMouseButton(int button, bool down) {
			if (!down) buttons.Remove(button);
			else if (buttons.Add(button)) pressed.Add(button);
		}
		public static void SetTouch(Vector2 position, TouchPhase phase) {
			touches.Clear();
			touches.Add(new Touch(position, phase));
		}
		public static void ClearTouches() { touches.Clear(); }

		internal static void NextFrame() {
			up = released;
			released = new HashSet<KeyCode>();
			down = pressed;
			pressed = new HashSet<int>();
			for (int i = touches.Count - 1; i >= 0; i--) {
				var t = touches[i];
				if (t.fresh) t.fresh = false;
				else if (t.phase == TouchPhase.Ended) { touches.RemoveAt(i); continue; }
				else t.phase = TouchPhase.Stationary;
				touches[i] = t;
			}
		}

		internal static void Reset() {
			held.Clear(); released.Clear(); up.Clear();
			buttons.Clear(); pressed.Clear(); down.Clear();
			touches.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public sealed class Screen {
		public static int width { get { return 800; } }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, LinuxPlayer }

	public sealed class Application {
		// This stand-in runs as a Linux player, a platform the game never tests for.
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The folder named by GAME_DATA_PATH (created if missing), else a folder in the temp directory.
		public static string persistentDataPath {
			get {
				var path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "tankgame");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Takes effect at the end of the frame: the scene is destroyed and Host.SceneBuilder builds the level.
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public sealed class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
