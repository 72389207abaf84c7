// Stand-in for the game's web scripts, written from their callers in src: addscore.php and display.php
// (highScoreController), startupMetrics.php (startupMetricsManager), user.php?action=setAchievement
// (inGameMetricsCollection) and the music .ogg files (MusicStreamer). The game reaches it as its proxy
// (http_proxy=http://127.0.0.1:PORT); it answers those paths on any host, keeps everything in memory,
// listens on 127.0.0.1 only. Usage: WebHost [PORT] (default 8642). GET /status shows what it stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public static class WebHost
{
	// The keys the callers sign with (their secretKey fields).
	const string ScoreKey = "YOUR_SECRET_KEY";
	const string StartupKey = "YOUR_SECRET_KEY";
	const string AchievementKey = "SECRET_KEY_PLACEHOLDER";

	static readonly object gate = new object();
	static readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
	static int startupTotal, menuStartupTotal, startupPosts;
	static readonly SortedDictionary<string, int> achievements = new SortedDictionary<string, int>(StringComparer.Ordinal);

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("WebHost listening on 127.0.0.1:" + port);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => Serve(client)) { IsBackground = true }.Start();
		}
	}

	static void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string line = reader.ReadLine();
				if (line == null)
					return;
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string[] parts = line.Split(' ');
				string target = parts.Length > 1 ? parts[1] : "/";
				if (target.StartsWith("http://") || target.StartsWith("https://"))
				{
					int slash = target.IndexOf('/', target.IndexOf("//") + 2);
					target = slash < 0 ? "/" : target.Substring(slash);
				}
				int q = target.IndexOf('?');
				string path = q < 0 ? target : target.Substring(0, q);
				Dictionary<string, string> query = ParseQuery(q < 0 ? "" : target.Substring(q + 1));
				int status;
				string type = "text/plain; charset=utf-8";
				byte[] body;
				lock (gate)
					body = Answer(path.Substring(path.LastIndexOf('/') + 1), query, out status, ref type);
				Console.WriteLine(parts[0] + " " + path + " -> " + status);
				string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 403 ? "Forbidden" : "Not Found") + "\r\n"
					+ "Content-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head);
				stream.Write(headBytes, 0, headBytes.Length);
				stream.Write(body, 0, body.Length);
			}
			catch (IOException) { }
		}
	}

	static byte[] Answer(string name, Dictionary<string, string> query, out int status, ref string type)
	{
		status = 200;
		string signed = name == "addscore.php" ? Get(query, "name") + Get(query, "score") + ScoreKey
			: name == "startupMetrics.php" ? Get(query, "startup") + Get(query, "menuStartup") + StartupKey
			: name == "user.php" ? Get(query, "type") + Get(query, "amount") + Get(query, "userId") + AchievementKey : null;
		string text;
		if (signed != null && Md5(signed) != Get(query, "hash"))
		{
			status = 403;
			text = "bad hash\n";
		}
		else if (name == "addscore.php")
		{
			scores.Add(new KeyValuePair<string, int>(Get(query, "name"), Num(query, "score")));
			text = "stored " + Get(query, "name") + " " + Num(query, "score") + "\n";
		}
		else if (name == "display.php")
			text = ScoreList();
		else if (name == "startupMetrics.php")
		{
			startupTotal += Num(query, "startup");
			menuStartupTotal += Num(query, "menuStartup");
			startupPosts++;
			text = "startup " + startupTotal + " menuStartup " + menuStartupTotal + "\n";
		}
		else if (name == "user.php" && Get(query, "action") == "setAchievement")
		{
			// setAchievement keeps the highest amount a user reached for each type.
			string key = Get(query, "userId") + " " + Get(query, "type");
			int old;
			if (!achievements.TryGetValue(key, out old) || Num(query, "amount") > old)
				achievements[key] = Num(query, "amount");
			text = key + " " + achievements[key] + "\n";
		}
		else if (name.EndsWith(".ogg"))
		{
			// Blank placeholder clip: the Ogg capture pattern followed by silence.
			type = "audio/ogg";
			byte[] clip = new byte[64];
			Encoding.ASCII.GetBytes("OggS").CopyTo(clip, 0);
			return clip;
		}
		else if (name == "status")
		{
			StringBuilder sb = new StringBuilder("scores:\n" + ScoreList());
			sb.Append("startup: " + startupTotal + "\nmenuStartup: " + menuStartupTotal + "\nstartupPosts: " + startupPosts + "\nachievements:\n");
			foreach (KeyValuePair<string, int> pair in achievements)
				sb.Append(pair.Key + " " + pair.Value + "\n");
			text = sb.ToString();
		}
		else
		{
			status = 404;
			text = "not found\n";
		}
		return Encoding.UTF8.GetBytes(text);
	}

	// One line a score, best first: "1. name score".
	static string ScoreList()
	{
		StringBuilder sb = new StringBuilder();
		int rank = 0;
		foreach (KeyValuePair<string, int> pair in scores.OrderByDescending(p => p.Value))
			sb.Append(++rank + ". " + pair.Key + " " + pair.Value + "\n");
		return sb.Length == 0 ? "no scores yet\n" : sb.ToString();
	}

	static Dictionary<string, string> ParseQuery(string query)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		foreach (string pair in query.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0)
				result[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
		}
		return result;
	}

	static int Num(Dictionary<string, string> query, string key)
	{
		int value;
		return int.TryParse(Get(query, key), out value) ? value : 0;
	}

	static string Get(Dictionary<string, string> query, string key)
	{
		string value;
		return query.TryGetValue(key, out value) ? value : "";
	}

	static string Md5(string text)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
	}
}
