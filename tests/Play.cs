using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a level as the player does, with the saved settings in a fresh temporary file.
static class Play {
	static string file;

	static Play () {
		AppDomain.CurrentDomain.ProcessExit += (sender, args) => File.Delete (file);
	}

	public static void Start (int level, params string[] prefs) {
		if (file != null) {
			File.Delete (file);
		}
		file = Path.GetTempFileName ();
		File.WriteAllLines (file, prefs);
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", file);
		Host.Out = TextWriter.Null;
		// A new run of the program starts with no ads object kept from an earlier one.
		typeof (GoogleMobileAdsImplement).GetField ("objCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		Program.Start (level);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	public static int Printed (string text) {
		return Host.Log.FindAll (line => line.Contains (text)).Count;
	}

	public static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	public static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}
}
