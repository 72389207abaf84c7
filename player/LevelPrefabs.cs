// Scene 1, the level: the templates that the level's scripts Instantiate (asteroids, enemies, lasers,
// crystals and cores, weapons, explosions and texts), kept out of the scene, and the level's helpers.
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	// The level's building blocks (a nested class, so its names stay apart from the menu's).
	static class Lv {
		// An object that shows a blank placeholder texture, with its scripts, at a position.
		internal static GameObject Model(string name, Transform parent, Vector3 position, string texture, params Type[] scripts) {
			GameObject g = Obj(name, parent, typeof(MeshRenderer));
			g.renderer.material = new Material { mainTexture = Tex(texture) };
			foreach (Type t in scripts) g.AddComponent(t);
			g.transform.position = position;
			return g;
		}
		// A rigid body with a sphere collider.
		internal static GameObject Body(GameObject g, float mass, float radius, bool trigger = false) {
			((Rigidbody)g.AddComponent(typeof(Rigidbody))).mass = mass;
			Sphere(g, radius, trigger);
			return g;
		}
		internal static SphereCollider Sphere(GameObject g, float radius, bool trigger = false) {
			SphereCollider c = (SphereCollider)g.AddComponent(typeof(SphereCollider));
			c.radius = radius;
			c.isTrigger = trigger;
			return c;
		}
		internal static AudioSource Sound(GameObject g, AudioClip clip, bool playOnAwake = false) {
			AudioSource s = (AudioSource)g.AddComponent(typeof(AudioSource));
			s.clip = clip;
			s.playOnAwake = playOnAwake;
			return s;
		}
		// A particle effect that goes away after a while.
		internal static GameObject Effect(string name, float seconds = 2) {
			GameObject g = Obj(name, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer), typeof(selfDestruct));
			g.particleEmitter.minEmission = g.particleEmitter.maxEmission = 50;
			Get<selfDestruct>(g).timeToWait = seconds;
			return Engine.Prefab(g);
		}
		// A 3D text; a floating one rises, fades and goes.
		internal static GameObject Text(string name, bool floating) {
			GameObject g = Model(name, null, Vector3.zero, "font", typeof(TextMesh));
			if (floating) g.AddComponent(typeof(showTextAtPosition));
			return Engine.Prefab(g);
		}
		internal static Animation Clock(string name, Transform parent, float length) {
			Animation a = (Animation)Model(name, parent, Vector3.zero, "clock", typeof(Animation)).animation;
			a.clip = new AnimationClip { length = length };
			return a;
		}
	}

	// An asteroid of the waves; its name tells hitPoints and manageAsteroids its size.
	static GameObject Asteroid(string name, float radius, Type drop) {
		GameObject g = Lv.Body(Lv.Model(name, null, Vector3.zero, "asteroid", typeof(hitPoints), typeof(wrapScene), typeof(recieveRndMovement), typeof(collisionAudioCheck), drop), 30, radius);
		g.tag = "asteroid";
		return Engine.Prefab(g);
	}

	// An enemy roid: killable, moves like an asteroid, drops a core.
	static GameObject Enemy(string name, params Type[] scripts) {
		GameObject g = Lv.Body(Lv.Model(name, null, Vector3.zero, name, typeof(hitPoints), typeof(wrapScene), typeof(recieveRndMovement), typeof(dropKreditsCore)), 30, 6);
		foreach (Type t in scripts) g.AddComponent(t);
		g.tag = "killable";
		return g;
	}
	static beamStartToEnd Beam(string name, Transform parent) {
		return Get<beamStartToEnd>(Obj(name, parent, typeof(LineRenderer), typeof(beamStartToEnd)));
	}

	// A crystal or core: pushed by shots, pulled by the tractor beam, picked up by the ship.
	static GameObject Mineral(string name, AudioClip pickUp) {
		GameObject g = Lv.Body(Lv.Model(name, null, Vector3.zero, name, typeof(dropCollide)), 1, 2);
		Lv.Sound(g, pickUp);
		g.tag = "draggable";
		return Engine.Prefab(g);
	}

	// A plasma shot: its sound plays from the start; laserCheck strips it on a hit until the sound ends.
	static Rigidbody Laser(string texture, AudioClip blast) {
		GameObject g = Lv.Body(Lv.Model("Laser", null, Vector3.zero, texture, typeof(TrailRenderer), typeof(laserCheck), typeof(laserCollisionFix), typeof(selfDestruct)), 1, 1.5f, true);
		Lv.Sound(g, blast, true);
		g.tag = "Laser";
		GameObject light = Obj("Laser Light", g.transform, typeof(Light), typeof(BoxCollider));
		light.collider.enabled = false;
		return Engine.Prefab(g).rigidbody;
	}

	static GameObject Shockwave(string name, int radius) {
		GameObject g = Obj(name, typeof(mineShockwave));
		Get<mineShockwave>(g).explosionRadius = radius;
		return Engine.Prefab(g);
	}
}
