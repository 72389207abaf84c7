// Runs the game as the start does: a fresh scene, the start's commands, and what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	public static List<string> Log = new List<string>();

	// Loads the scene from nothing (nothing kept from an earlier test), then runs the commands.
	public static void Start(string scene, string commands = "") {
		Engine.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "asteroids-test-playerprefs"));
		PlayerPrefs.Clear();
		UnityEngine.Random.seed = 1;
		Log.Clear();
		Engine.Output = Log.Add;
		Scenes.Register();
		Engine.LoadScene(scene);
		Run(commands);
	}
	public static void Run(string commands) { Program.Run(new StringReader(commands)); }
	public static string Screen() { return string.Join("\n", Gui.drawn); }
	public static T Script<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }
}
