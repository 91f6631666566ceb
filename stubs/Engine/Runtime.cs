// Stands in for UnityEngine's Time, Input (with Touch, TouchPhase, KeyCode), Screen, Application
// (with RuntimePlatform) and Debug. The host drives Input through the Set* members below.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public sealed class Time {
		public static float deltaTime { get; internal set; } = Host.FrameStep;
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

	// The touch is set by the host between frames: a Began/Moved touch becomes Stationary after one
	// frame and an Ended touch goes away after one frame. Keys and the mouse are only read in the
	// editor, which this player is not (Application.platform), so none is ever down.
	public sealed class Input {
		static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }

		public static void SetTouch(Vector2 position, TouchPhase phase) {
			touches.Clear();
			touches.Add(new Touch(position, phase));
		}

		internal static void NextFrame() {
			for (int i = touches.Count - 1; i >= 0; i--) {
				var t = touches[i];
				if (t.fresh) t.fresh = false;
				else if (t.phase == TouchPhase.Ended) { touches.RemoveAt(i); continue; }
				else t.phase = TouchPhase.Stationary;
				touches[i] = t;
			}
		}

		internal static void Reset() { touches.Clear(); }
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
