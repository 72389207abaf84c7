// Stand-in for the game engine's physics (UnityEngine Rigidbody, colliders, Physics), plainly:
// bodies move by their velocity each fixed step, colliders are spheres, and overlapping pairs send
// the collision and trigger messages; rays and sphere queries test those spheres. Own code.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine {

public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

public class Rigidbody : Component {
	public Vector3 velocity { get; set; }
	public float mass { get; set; } = 1;
	public bool isKinematic { get; set; }
	public bool detectCollisions { get; set; } = true;
	public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
	public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	public void AddForce(Vector3 force, ForceMode mode) {
		if (isKinematic) return;
		// Velocity changes at once in every mode, unlike Unity, which applies added force on the
		// next physics step.
		switch (mode) {
			case ForceMode.Force: velocity += force * (Engine.Step / mass); break;
			case ForceMode.Acceleration: velocity += force * Engine.Step; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
		}
	}
	public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
	/// <summary>
	/// The position is ignored, so no torque arises, unlike Unity, which spins the body when the
	/// point is off its center of mass.
	/// </summary>
	public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
		Vector3 d = transform.position - explosionPosition;
		if (explosionRadius > 0 && d.magnitude > explosionRadius) return;
		AddForce(d.normalized * (explosionForce * (explosionRadius > 0 ? 1 - d.magnitude / explosionRadius : 1)));
	}
}

public class Collider : Component {
	public bool enabled { get; set; } = true;
	public bool isTrigger { get; set; }
	internal virtual float Radius { get { return 0.5f; } }
	internal float WorldRadius { get { Vector3 s = transform.lossyScale; return Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
	internal Rigidbody Body { get {
		for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.rigidbody; if (r) return r; }
		return null;
	} }
}
public class SphereCollider : Collider {
	public float radius { get; set; } = 0.5f;
	internal override float Radius { get { return radius; } }
}
public class BoxCollider : Collider {
	public Vector3 size { get; set; } = Vector3.one;
	/// <summary>
	/// A box counts as the sphere through its corners, unlike Unity, which tests the box itself.
	/// </summary>
	internal override float Radius { get { return size.magnitude / 2; } }
}

public struct ContactPoint {
	public Vector3 point { get; internal set; }
	public Vector3 normal { get; internal set; }
}

public class Collision {
	internal Collider other;
	internal Vector3 relative;
	internal ContactPoint[] points;
	public Collider collider { get { return other; } }
	public GameObject gameObject { get { return other.gameObject; } }
	public Transform transform { get { return other.transform; } }
	public Rigidbody rigidbody { get { return other.Body; } }
	public Vector3 relativeVelocity { get { return relative; } }
	public ContactPoint[] contacts { get { return points; } }
}

public static class Physics {
	internal static HashSet<Tuple<int, int>> ignored = new HashSet<Tuple<int, int>>();
	internal static Dictionary<Tuple<int, int>, Tuple<Collider, Collider>> touching = new Dictionary<Tuple<int, int>, Tuple<Collider, Collider>>();
	static Tuple<int, int> Key(Collider a, Collider b) { return a.instanceId < b.instanceId ? Tuple.Create(a.instanceId, b.instanceId) : Tuple.Create(b.instanceId, a.instanceId); }
	public static void IgnoreCollision(Collider collider1, Collider collider2) { if (collider1 && collider2) ignored.Add(Key(collider1, collider2)); }

	static Collider[] Colliders() { return Engine.Live().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && (bool)c).ToArray(); }

	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
		hitInfo = new RaycastHit();
		float best = distance;
		foreach (Collider c in Colliders()) {
			Vector3 m = ray.origin - c.transform.position;
			float r = c.WorldRadius, b = Vector3.Dot(m, ray.direction), q = Vector3.Dot(m, m) - r * r;
			if (q > 0 && b > 0) continue;
			float disc = b * b - q;
			if (disc < 0) continue;
			// A ray starting inside a sphere hits it at distance 0, unlike Unity, which ignores
			// colliders containing the origin.
			float t = Mathf.Max(0, -b - Mathf.Sqrt(disc));
			if (t > best) continue;
			best = t;
			hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c, rigidbody = c.Body };
			hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
		}
		return hitInfo.collider != null;
	}
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }
	public static Collider[] OverlapSphere(Vector3 position, float radius) {
		return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.WorldRadius).ToArray();
	}

	// One fixed step: move the bodies, then send Enter/Stay/Exit for the pairs that overlap.
	internal static void Simulate(float dt) {
		foreach (Rigidbody r in Engine.Live().SelectMany(g => g.components).OfType<Rigidbody>().ToArray()) {
			if (r.isKinematic || !r) continue;
			// No gravity acts and overlapping bodies are never pushed apart, unlike Unity, where
			// both happen by default.
			r.transform.position += r.velocity * dt;
		}
		Collider[] all = Colliders();
		var now = new Dictionary<Tuple<int, int>, Tuple<Collider, Collider>>();
		for (int i = 0; i < all.Length; i++)
			for (int j = i + 1; j < all.Length; j++) {
				Collider a = all[i], b = all[j];
				Rigidbody ra = a.Body, rb = b.Body;
				if ((!ra && !rb) || ra == rb && ra) continue;
				if ((ra && !ra.detectCollisions) || (rb && !rb.detectCollisions) || ignored.Contains(Key(a, b))) continue;
				if (Vector3.Distance(a.transform.position, b.transform.position) < a.WorldRadius + b.WorldRadius) now[Key(a, b)] = Tuple.Create(a, b);
			}
		foreach (var p in now) Notify(p.Value.Item1, p.Value.Item2, touching.ContainsKey(p.Key) ? "Stay" : "Enter");
		foreach (var p in touching) if (!now.ContainsKey(p.Key) && p.Value.Item1 && p.Value.Item2) Notify(p.Value.Item1, p.Value.Item2, "Exit");
		touching = now;
	}
	static void Notify(Collider a, Collider b, string phase) {
		bool trigger = a.isTrigger || b.isTrigger;
		Tell(a, b, trigger, phase);
		if (a && b) Tell(b, a, trigger, phase);
	}
	// Sends the message to the scripts of the collider's object and of its body's object.
	static void Tell(Collider self, Collider other, bool trigger, string phase) {
		object arg = other;
		if (!trigger) {
			Rigidbody rs = self.Body, ro = other.Body;
			Vector3 point = (self.transform.position + other.transform.position) * 0.5f;
			arg = new Collision { other = other, relative = (ro ? ro.velocity : Vector3.zero) - (rs ? rs.velocity : Vector3.zero),
				points = new[] { new ContactPoint { point = point, normal = (self.transform.position - other.transform.position).normalized } } };
		}
		string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
		var targets = new List<GameObject> { self.gameObject };
		Rigidbody body = self.Body;
		if (body && body.gameObject != self.gameObject) targets.Add(body.gameObject);
		foreach (GameObject g in targets)
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && Engine.Method(c.GetType(), message, 1) != null) Engine.Call(c, message, arg);
	}
}
}
