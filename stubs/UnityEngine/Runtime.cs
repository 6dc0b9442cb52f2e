// Stand-in for the Unity engine (not the engine's code): time, levels, saved settings, input and
// the immediate-mode GUI, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine {

	public static class Time {
		static readonly Stopwatch clock = Stopwatch.StartNew ();
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;

		public static float realtimeSinceStartup {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The level is changed at the end of the frame.
		public static void LoadLevel (int index) {
			Host.levelToLoad = index;
		}

		public static void Quit () {
			Host.Print ("[application] quit");
			Host.quit = true;
		}

		public static void OpenURL (string url) {
			Host.Print ("[application] opens " + url);
		}
	}

	// Kept in a plain text file, one "key=value" a line: PlayerPrefs.txt in the working folder,
	// or the file that the PLAYERPREFS_FILE environment variable names.
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values () {
			string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
			if (file != path) {
				path = file;
				values = new Dictionary<string, int> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						int at = line.LastIndexOf ('=');
						if (at > 0 && int.TryParse (line.Substring (at + 1), out int value)) {
							values[line.Substring (0, at)] = value;
						}
					}
				}
			}
			return values;
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Values ().TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values ()[key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (path, lines);
		}
	}

	public static class Screen {
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		// True for the one frame after the player is told of the key.
		public static bool GetKeyUp (KeyCode key) {
			return Host.keyUp == key;
		}
	}

	public static class GUILayout {
		public static void Label (string text) {
			Host.gui.Add (text);
		}

		// True on the one GUI pass after the player clicked it.
		public static bool Button (string text) {
			Host.gui.Add ("[" + text + "]");
			return Host.click == text;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
