// Scene 0, the menu.
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	static void Menu() {
		GameObject cam = Obj("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
	}
}
