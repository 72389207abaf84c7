// The start: does the engine's part for the game's scripts. It registers the two scenes, loads one
// (scene 0, the menu, unless an argument names another) and runs frames while it reads commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;

public static class Program {
	static Dictionary<string, int> holds = new Dictionary<string, int>();

	public static void Main(string[] args) {
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "0");
		Run(Console.In);
	}

	public static void Run(TextReader input) {
		string line;
		while (!Engine.Quitting && (line = input.ReadLine()) != null) {
			List<string> words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
			if (words.Count == 0) continue;
			if (!Command(words[0], words.Skip(1).ToArray())) { Console.WriteLine("unknown command: " + line); }
			if (words[0] == "quit") break;
		}
	}

	static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	public static bool Command(string name, string[] a) {
		switch (name) {
			case "wait": Wait(F(a[0])); break;
			case "click": Gui.press = a[0]; break;
			case "clickat": Input.mouse = new Vector3(F(a[0]), F(a[1]), 0); Input.down.Add("mouse0"); Gui.click = new Vector2(F(a[0]), Screen.height - F(a[1])); break;
			case "mouse": Input.mouse = new Vector3(F(a[0]), F(a[1]), 0); break;
			case "hold":
				Input.held[a[0]] = a.Length > 2 ? F(a[2]) : 1;
				Input.down.Add(a[0]);
				holds[a[0]] = (int)Math.Round(F(a[1]) / Engine.Step);
				break;
			case "press": Input.down.Add(a[0]); break;
			case "type": Gui.typed = a[0]; break;
			case "screen": foreach (Gui.Widget w in Gui.drawn) Console.WriteLine(w); break;
			case "inspect": Console.WriteLine(Engine.Describe(a[0])); break;
			case "send": Engine.SendMessage(a[0], a[1], a.Length > 2 ? a[2] : null); break;
			case "quit": break;
			default: return false;
		}
		return true;
	}

	// Runs frames for S seconds (S / 0.02 frames); held input is let go when its time is up.
	public static void Wait(float seconds) {
		for (int n = (int)Math.Round(seconds / Engine.Step); n > 0 && !Engine.Quitting; n--) {
			Engine.Frame();
			foreach (string k in holds.Keys.ToList())
				if (--holds[k] <= 0) { holds.Remove(k); Input.held.Remove(k); }
		}
	}
}
