// The scene builders: the engine's scenes in code. Each makes the objects that the scripts find by
// name and tag, with their components, inspector values, prefabs (templates that Instantiate
// copies), GUISkins and blank placeholder art and clips, in the plainest working form.
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	public static void Register() {
		Engine.RegisterScene(0, "StartMenu", Menu);
		Engine.RegisterScene(1, "Asteroids3dv0.20", Level);
	}

	// An object with its scripts (or engine components), under a parent if one is given.
	internal static GameObject Obj(string name, Transform parent, params Type[] components) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}
	internal static GameObject Obj(string name, params Type[] components) { return Obj(name, null, components); }
	internal static T Get<T>(GameObject g) where T : Component { return g.GetComponent<T>(); }
	internal static Texture2D Tex(string name, int width = 64, int height = 64) { return new Texture2D(name, width, height); }
	internal static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }
	internal static GUISkin Skin(string name, params string[] styles) { return new GUISkin(name, styles); }
}
