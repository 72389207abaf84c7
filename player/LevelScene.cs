// Scene 1, the level ("Asteroids3dv0.20").
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	static void Level() {
		GameObject cam = Obj("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		Get<versionAndRoidsGUI>(Obj("versionAndRoidsGUI", typeof(versionAndRoidsGUI))).skin = Skin("asteroidsSkin");
	}
}
