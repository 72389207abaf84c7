// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// transforms, behaviours, coroutines, time, application, screen, input and the debug log.
// Own code, written from the game's callers; the frame loop that drives it is StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine {

public class Object {
	static int ids;
	internal int instanceId = NewId();
	internal static int NewId() { return ++ids; }
	internal bool destroyed;
	internal string objName = "";
	public string name { get { return GetName(); } set { SetName(value); } }
	internal virtual string GetName() { return objName; }
	internal virtual void SetName(string n) { objName = n; }
	public int GetInstanceID() { return instanceId; }
	public override string ToString() { return name + " (" + GetType().Name + ")"; }
	public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static bool operator ==(Object a, Object b) {
		bool an = !a, bn = !b;
		if (an || bn) return an && bn;
		return ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return o is Object x ? this == x : (o == null && !this); }
	public override int GetHashCode() { return instanceId; }
	public static void Destroy(Object o) { Destroy(o, 0); }
	public static void Destroy(Object o, float t) { if (o) Engine.ScheduleDestroy(o, Time.time + t); }
	public static void DontDestroyOnLoad(Object o) {
		GameObject g = o as GameObject ?? (o as Component)?.gameObject;
		if (g) g.transform.root.gameObject.keep = true;
	}
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		Object copy = Engine.Clone(original);
		Transform t = (copy as GameObject)?.transform ?? ((Component)copy).transform;
		t.position = position;
		t.rotation = rotation;
		return copy;
	}
	public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
	public static Object[] FindObjectsOfType(Type type) {
		IEnumerable<Object> found = type == typeof(GameObject) || type.IsSubclassOf(typeof(GameObject))
			? Engine.Live().Cast<Object>()
			: Engine.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).Cast<Object>();
		Object[] list = found.ToArray();
		Object[] typed = (Object[])System.Array.CreateInstance(type, list.Length);
		System.Array.Copy(list, typed, list.Length);
		return typed;
	}
}

public sealed class GameObject : Object {
	internal List<Component> components = new List<Component>();
	internal bool activeSelf = true, keep, prefab;
	string tagName = "Untagged";
	public int layer { get; set; }
	public GameObject() : this("New Game Object") { }
	public GameObject(string name) {
		objName = name;
		Attach(new Transform());
		Engine.objects.Add(this);
	}
	public Transform transform { get { return (Transform)components[0]; } }
	public GameObject gameObject { get { return this; } }
	/// <summary>
	/// Any string is accepted as a tag here. Unity throws when the tag is not defined in the
	/// project.
	/// </summary>
	public string tag { get { return tagName; } set { tagName = value; } }
	public bool active { get { return activeSelf; } set { activeSelf = value; Engine.FlushAwake(); } }
	internal bool activeInHierarchy { get {
		for (Transform t = transform; t != null; t = t.parentT) if (!t.gameObject.activeSelf) return false;
		return !destroyed && !prefab;
	} }
	public void SetActiveRecursively(bool state) {
		foreach (Transform t in transform.Descendants()) t.gameObject.activeSelf = state;
		Engine.FlushAwake();
	}
	internal Component Attach(Component c) {
		c.go = this;
		components.Add(c);
		if (c is Behaviour) Engine.pendingAwake.Add((Behaviour)c);
		return c;
	}
	public Component AddComponent(Type type) {
		Component c = Attach((Component)Activator.CreateInstance(type, true));
		Engine.FlushAwake();
		return c;
	}
	public Component AddComponent(string className) { return AddComponent(Engine.TypeNamed(className)); }
	public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && c); }
	public Component GetComponent(string type) {
		Type t = Engine.TypeNamed(type);
		return t == null ? null : GetComponent(t);
	}
	public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
	public Component[] GetComponents(Type type) { return Engine.Typed(type, components.Where(c => type.IsInstanceOfType(c) && c)); }
	internal Component[] InChildren(Type type) {
		return Engine.Typed(type, transform.Descendants().Where(t => t.gameObject.activeInHierarchy)
			.SelectMany(t => t.gameObject.components).Where(c => type.IsInstanceOfType(c) && c));
	}
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public void SendMessage(string methodName) { SendMessage(methodName, null); }
	public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }
	public static GameObject Find(string path) {
		string[] parts = path.TrimStart('/').Split('/');
		foreach (GameObject g in Engine.Live()) {
			if (g.name != parts[0] || (parts.Length > 1 && g.transform.parent != null)) continue;
			if (parts.Length == 1) return g;
			Transform t = g.transform.Find(string.Join("/", parts.Skip(1)));
			if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
		}
		return null;
	}
	public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	/// <summary>
	/// Every primitive gets only a MeshRenderer and a BoxCollider here. Unity also adds a
	/// MeshFilter and picks the collider by shape: a SphereCollider for a sphere, a CapsuleCollider
	/// for a capsule or cylinder, and a MeshCollider for a plane.
	/// </summary>
	public static GameObject CreatePrimitive(PrimitiveType type) {
		GameObject g = new GameObject(type.ToString());
		g.Attach(new MeshRenderer());
		g.Attach(new BoxCollider());
		return g;
	}
}

public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }

public class Component : Object {
	internal GameObject go;
	internal override string GetName() { return go.name; }
	internal override void SetName(string n) { go.name = n; }
	public GameObject gameObject { get { return go; } }
	public Transform transform { get { return go.transform; } }
	public string tag { get { return go.tag; } set { go.tag = value; } }
	public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
	public Collider collider { get { return go.collider; } }
	public GUITexture guiTexture { get { return go.GetComponent<GUITexture>(); } }
	public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
	public Renderer renderer { get { return go.renderer; } }
	public Rigidbody rigidbody { get { return go.rigidbody; } }
	public Component GetComponent(Type type) { return go.GetComponent(type); }
	public Component GetComponent(string type) { return go.GetComponent(type); }
	public T GetComponent<T>() { return go.GetComponent<T>(); }
	public Component GetComponentInChildren(Type type) { return go.InChildren(type).FirstOrDefault(); }
	public Component[] GetComponentsInChildren(Type type) { return go.InChildren(type); }
	public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
	public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	internal virtual Component CloneComponent() {
		Component c = (Component)MemberwiseClone();
		c.instanceId = NewId();
		return c;
	}
}

public class Behaviour : Component {
	internal bool awoken, started;
	public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour {
	public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	public Coroutine StartCoroutine(string methodName) {
		return Engine.Call(this, methodName, (object)null) as Coroutine;
	}
	public static void print(object message) { Debug.Log(message); }
}

public class YieldInstruction { }
public sealed class Coroutine : YieldInstruction {
	internal MonoBehaviour owner;
	internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
	internal bool done;
	internal float until;
	internal int resumeFrame;
	internal object waitFor;
}
public sealed class WaitForSeconds : YieldInstruction {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>
/// The type passed to RequireComponent is dropped, and adding a script never adds another
/// component. Unity adds the required component when a script that carries this attribute is added.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
[AttributeUsage(AttributeTargets.Class)]
public sealed class ExecuteInEditMode : Attribute { }

public class Transform : Component, IEnumerable {
	internal Transform parentT;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition { get; set; }
	public Quaternion localRotation { get; set; } = Quaternion.identity;
	public Vector3 localScale { get; set; } = Vector3.one;
	public Transform parent {
		get { return parentT; }
		set {
			Vector3 p = position; Quaternion r = rotation;
			parentT?.children.Remove(this);
			parentT = value;
			value?.children.Add(this);
			position = p; rotation = r;
		}
	}
	public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
	public Vector3 position {
		get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
		set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
	}
	public Quaternion rotation {
		get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
		set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
	public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
	public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.LookRotation(Vector3.Cross(value, Vector3.up)); } }
	public Vector3 up { get { return rotation * Vector3.up; } }
	internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
	public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
	public Vector3 TransformPoint(Vector3 p) {
		Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
		return parentT == null ? local : parentT.TransformPoint(local);
	}
	internal Vector3 InverseTransformPoint(Vector3 p) {
		if (parentT != null) p = parentT.InverseTransformPoint(p);
		Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
		return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
	}
	public Transform Find(string path) {
		Transform t = this;
		foreach (string part in path.Split('/')) {
			t = t.children.FirstOrDefault(c => c.gameObject.name == part && c.gameObject);
			if (t == null) return null;
		}
		return t;
	}
	internal IEnumerable<Transform> Descendants() {
		yield return this;
		foreach (Transform c in children.ToArray()) foreach (Transform d in c.Descendants()) yield return d;
	}
	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
	public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
	public void LookAt(Vector3 point, Vector3 worldUp) {
		Vector3 d = point - position;
		if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, worldUp);
	}
	public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	public void Translate(Vector3 t) { position = position + TransformDirection(t); }
	public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
}

public static class Debug {
	public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	/// <summary>
	/// A warning goes out as a plain log line with no warning level, unlike Unity, which logs it as
	/// a warning.
	/// </summary>
	public static void LogWarning(object message) { Log(message); }
	internal static void LogError(object message) { Engine.errors.Add(message + ""); Log("Error: " + message); }
}

public static class Time {
	internal static float now, unscaled, scale = 1;
	internal static bool fixedStep;
	public static float deltaTime { get { return fixedStep ? Engine.Step : Engine.Step * scale; } }
	public static float time { get { return now; } }
	public static float timeScale { get { return scale; } set { scale = value; } }
}

public enum RuntimePlatform { OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, LinuxPlayer }

public static class Application {
	/// <summary>
	/// The value is fixed to LinuxPlayer, while Unity reports the platform that is actually
	/// running.
	/// </summary>
	public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	public static int loadedLevel { get { return Engine.level; } }
	/// <summary>
	/// Instead of calling the hosting page's JavaScript, as Unity's web player does, this only
	/// prints "page: name(args)" with string arguments in quotes.
	/// </summary>
	public static void ExternalCall(string functionName, params object[] args) {
		Engine.Print("page: " + functionName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a + "")) + ")");
	}
	/// <summary>
	/// The script text is only printed after "page: " and is not evaluated in any page.
	/// </summary>
	public static void ExternalEval(string script) { Engine.Print("page: " + script); }
	public static void LoadLevel(int index) { Engine.nextLevel = Engine.SceneIndex(index.ToString()); }
	public static void LoadLevel(string name) { Engine.nextLevel = Engine.SceneIndex(name); }
	public static void Quit() { Engine.Print("Application.Quit"); Engine.quit = true; }
}

public static class Screen {
	/// <summary>
	/// The screen size is fixed at 1024 by 768, while Unity reports the real window or display
	/// size.
	/// </summary>
	public static int width { get { return 1024; } }
	public static int height { get { return 768; } }
}

public enum KeyCode { Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

public static class Input {
	internal static Dictionary<string, float> held = new Dictionary<string, float>();
	internal static HashSet<string> down = new HashSet<string>();
	internal static Vector3 mouse;
	public static Vector3 mousePosition { get { return mouse; } }
	public static bool GetButton(string name) { return GetAxis(name) != 0; }
	public static bool GetButtonDown(string name) { return down.Contains(name); }
	public static bool GetKeyDown(string name) { return down.Contains(name); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(((char)key).ToString()); }
	public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
	public static float GetAxis(string name) { float v; return held.TryGetValue(name, out v) ? v : 0; }
}
}
