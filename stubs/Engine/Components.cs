// Stand-in for the game engine's rendering, camera, light, audio, animation and particle
// components (UnityEngine), and for the asset classes BloomAndFlares and DetonatorHeatwave and the
// ProgressBar namespace of the game's project. They hold their values and draw or sound nothing;
// audio plays for its clip's length, animations send their events, particles age. Own code.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine {

public class Texture : Object {
	public virtual int width { get; set; }
	public virtual int height { get; set; }
}
// A blank placeholder picture: a name and a size.
public class Texture2D : Texture {
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
	public Texture2D(string name, int width, int height) : this(width, height) { this.name = name; }
}

public class Material : Object {
	internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
	public Material() { color = Color.white; }
	public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
	public Color color { get { return colors["_Color"]; } set { colors["_Color"] = value; } }
	public Texture mainTexture { get; set; }
	public Vector2 mainTextureOffset { get; set; }
	public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
	public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
}

public class Renderer : Component {
	internal Material[] shared = { new Material() };
	bool own;
	public bool enabled { get; set; } = true;
	// Like the engine, a renderer's material becomes its own copy when a script first reaches it.
	public Material material { get { return materials[0]; } set { shared = new[] { value }; own = true; } }
	public Material[] materials {
		get { if (!own) { shared = shared.Select(m => new Material(m)).ToArray(); own = true; } return shared; }
		set { shared = value; own = true; }
	}
	internal override Component CloneComponent() { Renderer r = (Renderer)base.CloneComponent(); r.own = false; return r; }
}
public class MeshRenderer : Renderer { }
public class ParticleRenderer : Renderer { }
public class TrailRenderer : Renderer { }
public class LineRenderer : Renderer {
	internal Vector3[] positions = new Vector3[2];
	public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
	public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	internal override Component CloneComponent() { LineRenderer r = (LineRenderer)base.CloneComponent(); r.positions = (Vector3[])positions.Clone(); return r; }
}

public class TextMesh : Component { public string text { get; set; } = ""; }

public class Light : Behaviour {
	public float intensity { get; set; } = 1;
	public Color color { get; set; } = Color.white;
}

public static class RenderSettings { public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1); }

public class GUITexture : Behaviour {
	public Texture texture;
	public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
}

public class Camera : Behaviour {
	public float fieldOfView { get; set; } = 60;
	/// <summary>
	/// Returns the Camera on the first live object tagged MainCamera and does not check whether
	/// that camera is enabled. Unity returns the first enabled camera with that tag.
	/// </summary>
	public static Camera main { get {
		GameObject g = GameObject.FindWithTag("MainCamera");
		return g == null ? null : g.GetComponent<Camera>();
	} }
	// A perspective ray through a screen point (pixels, origin bottom left).
	public Ray ScreenPointToRay(Vector3 p) {
		float tan = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		float x = (p.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
		float y = (p.y / Screen.height * 2 - 1) * tan;
		// The ray starts at the camera's own position. Unity starts it on the near clip plane.
		return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
	}
}

public class AudioClip : Object {
	internal float clipLength;
	public AudioClip(string name, float length) { this.name = name; clipLength = length; }
	public float length { get { return clipLength; } }
}

public class AudioSource : Behaviour {
	float startedAt = float.NegativeInfinity;
	public AudioClip clip { get; set; }
	public float volume { get; set; } = 1;
	public float pitch { get; set; } = 1;
	public bool loop, playOnAwake;
	public bool isPlaying { get { return clip != null && (Time.unscaled < startedAt + clip.length / Mathf.Abs(pitch) || (loop && startedAt > float.NegativeInfinity)); } }
	public void Play() { startedAt = Time.unscaled; }
	public void Stop() { startedAt = float.NegativeInfinity; }
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
		GameObject g = new GameObject("One shot audio");
		g.transform.position = position;
		AudioSource s = (AudioSource)g.AddComponent(typeof(AudioSource));
		s.clip = clip; s.volume = volume; s.Play();
		Destroy(g, clip == null ? 0 : clip.length);
	}
}

public class AnimationEvent {
	public float time;
	public string functionName;
	public AnimationEvent(float time, string functionName) { this.time = time; this.functionName = functionName; }
}
public class AnimationClip : Object {
	public float length;
	public List<AnimationEvent> events = new List<AnimationEvent>();
}
// Plays its clip in game time and sends each event's method to its object when the time passes.
public class Animation : Behaviour, ITicking {
	public AnimationClip clip;
	public bool playAutomatically;
	float t;
	int next;
	internal bool playing, begun;
	public bool isPlaying { get { return playing; } }
	public bool Play() { playing = clip != null; begun = true; t = 0; next = 0; return playing; }
	public void Stop() { playing = false; }
	public void Rewind() { t = 0; next = 0; }
	void ITicking.Tick() {
		if (playAutomatically && !begun) Play();
		if (!playing || !enabled) return;
		t += Time.deltaTime;
		while (playing && next < clip.events.Count && clip.events[next].time <= t + 1e-4f) gameObject.SendMessage(clip.events[next++].functionName);
		if (t >= clip.length) playing = false;
	}
}

public struct Particle {
	public Vector3 position { get; set; }
	public Vector3 velocity { get; set; }
	public float energy { get; set; }
	public float size { get; set; }
	public Color color { get; set; }
}
public class ParticleEmitter : Component, ITicking {
	internal List<Particle> live = new List<Particle>();
	float due;
	public bool emit { get; set; } = true;
	public float minEmission { get; set; }
	public float maxEmission { get; set; }
	public float minEnergy { get; set; } = 1;
	public float maxEnergy { get; set; } = 1;
	public float minSize { get; set; } = 0.1f;
	public float maxSize { get; set; } = 0.1f;
	public Vector3 localVelocity { get; set; }
	public Vector3 rndVelocity { get; set; }
	public int particleCount { get { return live.Count; } }
	public Particle[] particles { get { return live.ToArray(); } set { live = value.Where(p => p.energy > 0).ToList(); } }
	public void Emit(int count) {
		for (int i = 0; i < count; i++)
			Emit(transform.position, transform.TransformDirection(localVelocity) + Vector3.Scale(rndVelocity, Random.insideUnitSphere),
				Random.Range(minSize, maxSize), Random.Range(minEnergy, maxEnergy), Color.white);
	}
	public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) {
		live.Add(new Particle { position = pos, velocity = velocity, size = size, energy = energy, color = color });
	}
	void ITicking.Tick() {
		float dt = Time.deltaTime;
		live = live.Select(p => { p.energy -= dt; p.position += p.velocity * dt; return p; }).Where(p => p.energy > 0).ToList();
		if (!emit) return;
		due += Random.Range(minEmission, maxEmission) * dt;
		Emit((int)due);
		due -= (int)due;
	}
	internal override Component CloneComponent() { ParticleEmitter e = (ParticleEmitter)base.CloneComponent(); e.live = new List<Particle>(); return e; }
}
public class EllipsoidParticleEmitter : ParticleEmitter { }
}

// Asset classes of the game's project that no registry serves; they hold their values.
public class BloomAndFlares : UnityEngine.MonoBehaviour {
	public float bloomThreshhold = 0.4f;
}
public class DetonatorHeatwave : UnityEngine.MonoBehaviour {
	public float size = 1, duration = 1, distortion = 64;
	public void Explode() { UnityEngine.Object.Destroy(gameObject, duration); }
}
namespace ProgressBar {
	// The game's scripts import this asset namespace without using a member of it.
	public static class Namespace { }
}
