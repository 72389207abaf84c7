// Stand-in for the game engine's WWW download class (UnityEngine.WWW): a real HTTP GET through
// HttpClient, which takes its proxy from http_proxy; a coroutine that yields it resumes when done.
// Own code, written from the game's callers.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

public class WWW {
	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
	readonly string url;
	readonly Task task;
	byte[] body = new byte[0];
	string failure;
	public WWW(string url) { this.url = url; task = Fetch(); }
	async Task Fetch() {
		try {
			HttpResponseMessage r = await client.GetAsync(url);
			body = await r.Content.ReadAsByteArrayAsync();
			if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
		} catch (Exception e) { failure = e.InnerException != null ? e.InnerException.Message : e.Message; }
	}
	public bool isDone { get { return task.IsCompleted; } }
	public string error { get { return isDone ? failure : null; } }
	public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(body) : ""; } }
	public string data { get { return text; } }
	// The clip is read when the download ends: named after the file, its length estimated from its
	// size at 16 kB a second; null when nothing came back.
	public AudioClip audioClip { get {
		task.Wait(TimeSpan.FromSeconds(10));
		if (failure != null || body.Length == 0) return null;
		return new AudioClip(System.IO.Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath), body.Length / 16000f);
	} }
	public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
}
}
