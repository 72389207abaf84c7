// Stand-in for the game engine's player loop: scenes, the frame loop (Awake, Main, Start, Update,
// FixedUpdate with physics, coroutines, LateUpdate, OnGUI), messages, Instantiate and Destroy.
// Own code; the start (player/) registers the scenes and drives the frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Player")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace StandIn {

public static class Engine {
	public const float Step = 0.02f;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Behaviour> pendingAwake = new List<Behaviour>();
	static List<Coroutine> coroutines = new List<Coroutine>();
	static List<KeyValuePair<UnityEngine.Object, float>> doomed = new List<KeyValuePair<UnityEngine.Object, float>>();
	static List<Tuple<int, string, Action>> scenes = new List<Tuple<int, string, Action>>();
	static Dictionary<string, Type> types = new Dictionary<string, Type>();
	static int building;
	static float fixedTime;
	internal static int level = -1, nextLevel = -1;
	internal static bool quit;
	public static int frame;
	public static List<string> errors = new List<string>();
	public static Action<string> Output = Console.WriteLine;
	public static bool Quitting { get { return quit; } }

	internal static void Print(string s) { Output(s); }
	// Active objects, the scene's own before those kept from an earlier scene.
	internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).OrderBy(g => g.transform.root.gameObject.keep).ToArray(); }

	// Forgets every object, scene, coroutine and input, for a start from nothing.
	public static void Reset() {
		foreach (GameObject g in objects.ToArray()) Kill(g);
		pendingAwake.Clear(); coroutines.Clear(); doomed.Clear(); scenes.Clear(); errors.Clear();
		Input.held.Clear(); Input.down.Clear(); Physics.ignored.Clear(); Physics.touching.Clear();
		Time.now = Time.unscaled = fixedTime = 0; Time.scale = 1;
		level = nextLevel = -1; quit = false; frame = 0;
	}

	public static void RegisterScene(int index, string name, Action build) { scenes.Add(Tuple.Create(index, name, build)); }
	internal static int SceneIndex(string nameOrIndex) {
		var s = scenes.FirstOrDefault(x => x.Item2 == nameOrIndex || x.Item1.ToString() == nameOrIndex);
		if (s == null) Debug.LogError("Level '" + nameOrIndex + "' couldn't be loaded");
		return s == null ? -1 : s.Item1;
	}
	/// <summary>
	/// Loads the scene at once, unlike Unity's SceneManager.LoadScene, which completes the load in
	/// the next frame; LoadPending at the end of Frame handles only loads that leave nextLevel set
	/// without calling it.
	/// </summary>
	public static void LoadScene(string nameOrIndex) { nextLevel = SceneIndex(nameOrIndex); LoadPending(); }
	static void LoadPending() {
		if (nextLevel < 0) return;
		var s = scenes.First(x => x.Item1 == nextLevel);
		nextLevel = -1;
		foreach (GameObject g in objects.ToArray()) if (!g.transform.root.gameObject.keep) Kill(g);
		level = s.Item1;
		Build(s.Item3);
	}
	// Builds objects without waking them; wakes what is active at the end.
	public static void Build(Action build) {
		building++;
		try { build(); } finally { building--; }
		FlushAwake();
	}
	// A template that Instantiate copies: out of the scene, never updated or found.
	public static GameObject Prefab(GameObject g) {
		foreach (Transform t in g.transform.Descendants()) t.gameObject.prefab = true;
		return g;
	}

	internal static void FlushAwake() {
		if (building > 0) return;
		var ready = pendingAwake.Where(b => b.gameObject.activeInHierarchy && !b.destroyed).ToList();
		pendingAwake.RemoveAll(ready.Contains);
		foreach (Behaviour b in ready) { b.awoken = true; Call(b, "Awake", null); }
		foreach (Behaviour b in ready) if ((b as AudioSource)?.playOnAwake == true) ((AudioSource)b).Play();
		foreach (Behaviour b in ready) Call(b, "Main", null);
	}

	public static void Frame() {
		frame++;
		Time.now += Step * Time.scale;
		Time.unscaled += Step;
		foreach (Behaviour b in Behaviours()) {
			if (b.started || !b.awoken || !b.enabled || !b.gameObject.activeInHierarchy) continue;
			b.started = true;
			Call(b, "Start", null);
		}
		fixedTime += Step * Time.scale;
		while (fixedTime >= Step - 1e-5f) {
			fixedTime -= Step;
			Time.fixedStep = true;
			Broadcast("FixedUpdate");
			Physics.Simulate(Step);
			Time.fixedStep = false;
		}
		Broadcast("Update");
		foreach (Coroutine c in coroutines.ToArray()) Resume(c);
		coroutines.RemoveAll(c => c.done);
		foreach (Component c in Live().SelectMany(g => g.components).ToArray()) (c as ITicking)?.Tick();
		Broadcast("LateUpdate");
		GUI.BeginFrame();
		// OnGUI runs once per frame here, whereas Unity calls it at least twice per frame (a
		// layout pass and a repaint pass) and again for input events.
		foreach (Behaviour b in Behaviours()) if (Ready(b) && Method(b.GetType(), "OnGUI", 0) != null) { GUI.Reset(); Call(b, "OnGUI", null); }
		GUI.EndFrame();
		foreach (var d in doomed.ToArray()) if (d.Value <= Time.now + 1e-4f) { doomed.Remove(d); Destroy(d.Key); }
		Input.down.Clear();
		LoadPending();
	}

	static IEnumerable<Behaviour> Behaviours() { return Live().SelectMany(g => g.components).OfType<Behaviour>().ToArray(); }
	static bool Ready(Behaviour b) { return b.started && b.enabled && b.gameObject.activeInHierarchy; }
	static void Broadcast(string message) {
		foreach (Behaviour b in Behaviours()) if (Ready(b) && Method(b.GetType(), message, 0) != null) Call(b, message, null);
	}

	static Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
	internal static MethodInfo Method(Type type, string name, int args) {
		var key = Tuple.Create(type, name, args);
		MethodInfo found;
		if (!methods.TryGetValue(key, out found)) methods[key] = found = FindMethod(type, name, args);
		return found;
	}
	static MethodInfo FindMethod(Type t, string name, int args) {
		for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
			MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(x => x.Name == name && x.GetParameters().Length <= Math.Max(args, 0)).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			if (m != null) return m;
		}
		return null;
	}

	// Calls a script's message method; a thrown exception is logged, as the engine does.
	internal static object Call(Component target, string name, object arg) {
		if (!(target is MonoBehaviour)) return null;
		MethodInfo m = Method(target.GetType(), name, arg == null ? 0 : 1);
		if (m == null) return null;
		object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Boo.Lang.Runtime.RuntimeServices.Coerce(arg, m.GetParameters()[0].ParameterType) };
		try {
			object r = m.Invoke(target, args);
			if (r is IEnumerator) return StartCoroutine((MonoBehaviour)target, (IEnumerator)r);
			return r;
		} catch (TargetInvocationException e) {
			Exception x = e.InnerException;
			Debug.LogError(x.GetType().Name + ": " + x.Message + " (" + target.GetType().Name + "." + name + ")\n" + x.StackTrace);
			return null;
		}
	}

	internal static void Send(GameObject g, string name, object value) {
		bool received = false;
		foreach (Component c in g.components.ToArray())
			if (c is MonoBehaviour && Method(c.GetType(), name, value == null ? 0 : 1) != null) { received = true; Call(c, name, value); }
		if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
	}
	public static void SendMessage(string objectName, string method, object value) {
		GameObject g = GameObject.Find(objectName);
		if (g == null) Debug.LogError("SendMessage: object " + objectName + " not found");
		else Send(g, method, value);
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
		Coroutine c = new Coroutine { owner = owner };
		c.stack.Push(routine);
		coroutines.Add(c);
		Resume(c);
		return c;
	}
	static void Resume(Coroutine c) {
		if (c.done) return;
		if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
		if (frame < c.resumeFrame || Time.now + 1e-4f < c.until) return;
		if (c.waitFor is WWW && !((WWW)c.waitFor).isDone) return;
		if (c.waitFor is Coroutine && !((Coroutine)c.waitFor).done) return;
		c.waitFor = null;
		while (true) {
			IEnumerator top = c.stack.Peek();
			bool more;
			try { more = top.MoveNext(); } catch (Exception e) {
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")\n" + e.StackTrace);
				c.done = true; return;
			}
			if (!more) { c.stack.Pop(); if (c.stack.Count == 0) { c.done = true; return; } continue; }
			object y = top.Current;
			if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
			if (y is Coroutine && ((Coroutine)y).done) continue;
			c.resumeFrame = frame + 1;
			if (y is WaitForSeconds) c.until = Time.now + ((WaitForSeconds)y).seconds;
			if (y is WWW || y is Coroutine) c.waitFor = y;
			return;
		}
	}

	internal static void ScheduleDestroy(UnityEngine.Object o, float at) { doomed.Add(new KeyValuePair<UnityEngine.Object, float>(o, at)); }
	static void Destroy(UnityEngine.Object o) {
		if (!o) return;
		if (o is GameObject) Kill((GameObject)o);
		else if (o is Transform) Kill(((Transform)o).gameObject);
		else if (o is Component) { Component c = (Component)o; c.destroyed = true; c.gameObject.components.Remove(c); }
		else o.destroyed = true;
	}
	/// <summary>
	/// Marks and unlinks the whole hierarchy at once without calling OnDisable or OnDestroy, which
	/// Unity calls on each script of a destroyed object; removing a single component in Destroy
	/// skips OnDestroy the same way.
	/// </summary>
	static void Kill(GameObject g) {
		foreach (Transform t in g.transform.Descendants().ToArray()) {
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components) c.destroyed = true;
			objects.Remove(t.gameObject);
		}
		g.transform.parentT?.children.Remove(g.transform);
	}

	// The start's inspect: an object's position, active flag and its scripts' public fields.
	public static string Describe(string name) {
		GameObject g = objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? objects.FirstOrDefault(o => o.name == name);
		if (g == null) return name + ": not found";
		var lines = new List<string> { name + " position " + g.transform.position + " active " + g.activeInHierarchy };
		foreach (Component c in g.components.Where(x => x is MonoBehaviour))
			lines.Add("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Select(f => f.Name + " = " + Show(f.GetValue(c)))));
		foreach (TextMesh t in g.components.OfType<TextMesh>()) lines.Add("  TextMesh: text = " + t.text);
		foreach (MeshRenderer r in g.components.OfType<MeshRenderer>()) lines.Add("  MeshRenderer: enabled = " + r.enabled + ", texture offset = " + Show(r.shared[0].mainTextureOffset.x) + " " + Show(r.shared[0].mainTextureOffset.y));
		foreach (Animation a in g.components.OfType<Animation>()) lines.Add("  Animation: playing = " + a.isPlaying);
		foreach (AudioSource a in g.components.OfType<AudioSource>()) lines.Add("  AudioSource: volume = " + Show(a.volume) + ", playing = " + a.isPlaying);
		return string.Join("\n", lines);
	}
	static string Show(object v) {
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		if (v is IEnumerable && !(v is string)) return "[" + string.Join(" ", ((IEnumerable)v).Cast<object>().Select(Show)) + "]";
		return v == null ? "null" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
	}

	internal static Type TypeNamed(string name) {
		Type t;
		if (types.TryGetValue(name, out t)) return t;
		t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
			.Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x)).FirstOrDefault();
		if (t != null) types[name] = t;
		return t;
	}
	internal static Component[] Typed(Type type, IEnumerable<Component> found) {
		Component[] list = found.ToArray();
		Component[] typed = typeof(Component).IsAssignableFrom(type) ? (Component[])System.Array.CreateInstance(type, list.Length) : new Component[list.Length];
		System.Array.Copy(list, typed, list.Length);
		return typed;
	}

	// Instantiate: a deep copy of the hierarchy; references into the copied hierarchy point at the copies.
	internal static UnityEngine.Object Clone(UnityEngine.Object original) {
		GameObject src = original as GameObject ?? ((Component)original).gameObject;
		var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
		building++;
		GameObject copy;
		try {
			copy = CloneTree(src, null, map);
			foreach (var pair in map.ToArray()) if (pair.Value is MonoBehaviour) Remap(pair.Key, (Component)pair.Value, map);
		} finally { building--; }
		copy.name = src.name + "(Clone)";
		FlushAwake();
		return original is GameObject ? copy : map[original];
	}
	static GameObject CloneTree(GameObject src, Transform parent, Dictionary<UnityEngine.Object, UnityEngine.Object> map) {
		GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
		map[src] = g;
		g.components.Clear();
		foreach (Component c in src.components) {
			Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : c.CloneComponent();
			g.Attach(n);
			map[c] = n;
		}
		Transform t = g.transform, st = src.transform;
		t.children = new List<Transform>();
		t.parentT = parent;
		parent?.children.Add(t);
		foreach (Transform child in st.children) CloneTree(child.gameObject, t, map);
		return g;
	}
	static void Remap(UnityEngine.Object from, Component to, Dictionary<UnityEngine.Object, UnityEngine.Object> map) {
		for (Type t = to.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (f.DeclaringType.Namespace == "UnityEngine" && (f.Name == "go" || f.Name == "awoken" || f.Name == "started")) continue;
				bool script = to is MonoBehaviour && f.DeclaringType.Assembly != typeof(Engine).Assembly;
				// Private script fields are never copied, even when marked with SerializeField,
				// which Unity does copy into an instantiated clone.
				if (script && !f.IsPublic) continue;
				object v = f.GetValue(from);
				// Fields whose type is a custom class or a struct outside UnityEngine keep the new
				// instance's constructor value, unlike Unity, which copies fields of Serializable
				// custom classes and structs into the clone.
				if (script && !Serializable(f.FieldType)) continue;
				f.SetValue(to, Copy(v, map));
			}
	}
	static bool Serializable(Type t) {
		if (t.IsArray) return Serializable(t.GetElementType());
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t)
			|| (t.IsValueType && t.Namespace == "UnityEngine");
	}
	static object Copy(object v, Dictionary<UnityEngine.Object, UnityEngine.Object> map) {
		UnityEngine.Object o = v as UnityEngine.Object;
		if (!ReferenceEquals(o, null)) { UnityEngine.Object m; return map.TryGetValue(o, out m) ? m : o; }
		if (v is System.Array) {
			System.Array a = (System.Array)((System.Array)v).Clone();
			for (int i = 0; i < a.Length; i++) a.SetValue(Copy(a.GetValue(i), map), i);
			return a;
		}
		if (v is IList && v.GetType().IsGenericType) {
			IList l = (IList)Activator.CreateInstance(v.GetType());
			foreach (object x in (IList)v) l.Add(Copy(x, map));
			return l;
		}
		return v;
	}
}

// Engine components that advance by themselves each frame (audio, animation, particles).
internal interface ITicking { void Tick(); }
}
