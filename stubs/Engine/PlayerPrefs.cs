// Stand-in for the game engine's player preferences (UnityEngine.PlayerPrefs): string values by key,
// kept on the player's machine in a plain text file, one "key=value" a line (backslash and line
// breaks escaped), written on every Set. The file is PLAYERPREFS_FILE, or ~/.asteroids-playerprefs.
// Own code, written from the game's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class PlayerPrefs {
	static string FilePath {
		get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".asteroids-playerprefs"); }
	}
	static Dictionary<string, string> Read() {
		Dictionary<string, string> values = new Dictionary<string, string>();
		if (!File.Exists(FilePath)) return values;
		foreach (string line in File.ReadAllLines(FilePath)) {
			int eq = line.IndexOf('=');
			if (eq > 0) values[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
		}
		return values;
	}
	static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r"); }
	static string Unescape(string s) {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		for (int i = 0; i < s.Length; i++) {
			if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
			char c = s[++i];
			b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
		}
		return b.ToString();
	}
	public static string GetString(string key) {
		string value;
		return Read().TryGetValue(key, out value) ? value : "";
	}
	public static void SetString(string key, string value) {
		Dictionary<string, string> values = Read();
		values[key] = value ?? "";
		File.WriteAllLines(FilePath, values.Select(kv => Escape(kv.Key) + "=" + Escape(kv.Value)));
	}
	// Empties the stored values (a test starts from none).
	internal static void Clear() { File.Delete(FilePath); }
}
}
