// The start: does the engine player's part. It builds each level's placeholder objects
// (Levels.cs), runs the frames, takes typed commands and prints the screen after each.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main (string[] args) {
		Start (args.Length > 0 ? int.Parse (args[0]) : 0);
		Console.Write (ScreenText ());
		string line;
		while (!Host.Quitting && (line = Console.ReadLine ()) != null) {
			Command (line);
			Console.Write (ScreenText ());
		}
	}

	// Builds the level and runs its first frame.
	public static void Start (int level) {
		Host.BuildLevel = Levels.Build;
		Host.Begin (level);
		Host.Frame ();
	}

	// wait S, key KEY, click LABEL, or the name of a public method to call on an active object.
	public static void Command (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		if (words[0] == "wait" && words.Length == 2) {
			Host.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
			return;
		}
		if (words[0] == "key" && words.Length == 2) {
			Host.Key (Enum.Parse<KeyCode> (words[1]));
		} else if (words[0] == "click" && words.Length == 2) {
			Host.Click (words[1]);
		} else if (words[0] != "" && !Host.Call (words[0])) {
			Console.WriteLine ("No active object has a public method " + words[0]);
		}
		Host.Frame ();
	}

	// The active objects under "Canvas" with their texts, the GUI lines, and the visible objects
	// of the world with their positions.
	public static string ScreenText () {
		StringBuilder screen = new StringBuilder ("---- level " + Application.loadedLevel + ", " + Time.time.ToString ("F1", CultureInfo.InvariantCulture) + " s ----\n");
		GameObject canvas = GameObject.Find ("Canvas");
		if (canvas) {
			foreach (Transform t in canvas.GetComponentsInChildren<Transform> ()) {
				Text text = t.GetComponent<Text> ();
				int depth = 0;
				for (Transform p = t.parent; p != null; p = p.parent) {
					depth++;
				}
				screen.Append (new string (' ', 2 * depth) + t.name + (text && text.enabled ? ": " + text.text.Replace ("\n", " ") : "") + "\n");
			}
		}
		foreach (string line in Host.GuiLines) {
			screen.Append ("gui: " + line.Replace ("\n", "\n     ") + "\n");
		}
		foreach (GameObject go in Host.Scene ()) {
			MeshRenderer shown = go.GetComponent<MeshRenderer> ();
			if (shown && shown.enabled && go.activeInHierarchy) {
				screen.Append ("seen: " + go.name + " at " + go.transform.position + "\n");
			}
		}
		return screen.ToString ();
	}
}
