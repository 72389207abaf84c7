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
	// A count on the stand-in web host's /status page; the host is reached through http_proxy.
	public static int HostCount(string key) {
		string status = new System.Net.Http.HttpClient().GetStringAsync(Environment.GetEnvironmentVariable("http_proxy") + "/status").Result;
		return int.Parse(System.Text.RegularExpressions.Regex.Match(status, "\n" + key + ": (\\d+)").Groups[1].Value);
	}
	// Starts the scene and waits (in real time, for the request) until the count rises.
	public static bool HostCountRises(string scene, string key) {
		int before = HostCount(key);
		Start(scene, "wait 1");
		for (int i = 0; i < 50 && HostCount(key) == before; i++) System.Threading.Thread.Sleep(100);
		return HostCount(key) > before;
	}
	public static T Script<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }
}
