// Scene 0, the menu: the intro logos, the three menu asteroids (start, highscore, credits) the camera
// looks at, the ship and bomb of the start animation, the menu windows, settings, music, Kongregate
// and the start-up metrics. The camera looks down +z, so a point (x, y, 20) shows on the screen at
// about (512 + 33.3 x, 384 + 33.3 y): AsteroidStart at (180, 384), AsteroidHighscore at (844, 384),
// AsteroidCredits at (512, 650).
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	static void Menu() {
		GUISkin skin = Skin("menuSkin", "menuSkipText", "logoPic", "mainMenuTitle", "mainMenuBox");
		GUISkin asteroidsSkin = Skin("asteroidsSkin", "instructionsGUIButton", "InGameMenuBG", "InGameMenuButtons", "InGameMenuText");
		// First, so that the click which ends the intro is not also taken as a menu choice.
		MenuManager menu = Get<MenuManager>(Obj("MenuManager", typeof(MenuManager)));

		GameObject cam = Obj("Main Camera", typeof(Camera), typeof(moveCam));
		cam.tag = "MainCamera";
		menu.cam = Get<moveCam>(cam);
		menu.cam.end = Obj("camPlayEnd").transform;
		menu.cam.end.position = new Vector3(0, 2, 12);
		menu.cam.highScoreRotation = Obj("camHighscoreRotation").transform;
		menu.cam.highScoreRotation.rotation = Quaternion.Euler(0, 90, 0);
		menu.cam.creditsRotation = Obj("camCreditsRotation").transform;
		menu.cam.creditsRotation.rotation = Quaternion.Euler(0, -90, 0);

		// The intro: logo planes that fade out, "Click to play", then the logo in the corner.
		foreach (string logo in new[] { "AGameByText", "logoPlane", "logoRoidsPlane" }) Art(logo, new Vector3(0, 0, 5));
		skipIntroGUI skipIntro = Get<skipIntroGUI>(Obj("skipIntroGUI", typeof(skipIntroGUI)));
		skipIntro.guiSkin = skin;
		skipIntro.show = true;
		skipIntro.alpha = 1;
		Get<logoGUI>(Obj("logoGUI", typeof(logoGUI))).guiSkin = skin;
		Obj("intro", typeof(intro));

		// The menu asteroids, and two more that the bomb blows up.
		Roid("AsteroidStart", new Vector3(-10, 0, 20), true);
		Roid("AsteroidHighscore", new Vector3(10, 0, 20), true);
		Roid("AsteroidCredits", new Vector3(0, 8, 20), true);
		Roid("AsteroidBig", new Vector3(-12, -9, 30), true);
		Roid("AsteroidLiten", new Vector3(12, -9, 30), false);

		// The start animation: the ship's events, then the bomb it drops runs its own.
		GameObject shockwave = Art("Shockwave", Vector3.zero);
		shockwave.AddComponent(typeof(Shockwave));
		Get<Shockwave>(shockwave).shockSphere = shockwave;
		Engine.Prefab(shockwave);
		AudioClip shockwaveSound = Clip("shockwave", 2);
		GameObject bomb = Art("startMenuBomb", Vector3.zero);
		Obj("proximityCheck", bomb.transform);
		Obj("Spotlight", bomb.transform, typeof(Light));
		Obj("SpotlightHalo", bomb.transform, typeof(Light));
		bomb.AddComponent(typeof(Animation));
		bomb.animation.playAutomatically = true;
		bomb.animation.clip = new AnimationClip { length = 2, events = { new AnimationEvent(0.5f, "proximityBeep"), new AnimationEvent(1, "proximityBeep"), new AnimationEvent(1.5f, "proximityBeep"), new AnimationEvent(2, "Detonate") } };
		bombAnimationEvents bombEvents = (bombAnimationEvents)bomb.AddComponent(typeof(bombAnimationEvents));
		bombEvents.bombDetonationSound = Clip("bombDetonation", 2);
		bombEvents.bombProximitySound = Clip("bombProximity", 0.2f);
		bombEvents.shockwavePrefab = shockwave;
		bombEvents.shockwaveSound = shockwaveSound;
		Engine.Prefab(bomb);

		GameObject ship = Art("menuShip", Vector3.zero);
		shipAnimationEvents shipEvents = (shipAnimationEvents)ship.AddComponent(typeof(shipAnimationEvents));
		shipEvents.afterburnObjects = new[] { Burner("afterburnerLeft", ship), Burner("afterburnerRight", ship) };
		shipEvents.frontburnersObjects = new[] { Burner("frontburnerLeft", ship), Burner("frontburnerRight", ship) };
		shipEvents.shockwavePrefab = shockwave;
		shipEvents.shockwaveSound = shockwaveSound;
		shipEvents.startMenuBomb = bomb;
		ship.transform.position = new Vector3(0, -4, 8);
		menu.shipAnimation = (Animation)ship.AddComponent(typeof(Animation));
		menu.shipAnimation.clip = new AnimationClip { length = 8, events = {
			new AnimationEvent(0.1f, "afterburnOn"), new AnimationEvent(1, "showSkip"), new AnimationEvent(2, "dropBomb"),
			new AnimationEvent(2.5f, "afterburnOff"), new AnimationEvent(3, "frontburnersOn"), new AnimationEvent(4.5f, "frontburnersOff"),
			new AnimationEvent(5, "shockwaveBlast"), new AnimationEvent(5.1f, "explodeStart"), new AnimationEvent(5.2f, "explodeHighscore"),
			new AnimationEvent(5.3f, "explodeCredits"), new AnimationEvent(5.5f, "ambientLight") } };

		// The menu's windows and settings.
		menu.skipAnimationGUI = Get<skipAnimationGUI>(Obj("skipAnimationGUI", typeof(skipAnimationGUI)));
		menu.skipAnimationGUI.guiSkin = skin;
		menu.highscoreGUI = Get<solleviaHighScoreGUI>(Obj("highscoreGUI", typeof(solleviaHighScoreGUI)));
		menu.highscoreGUI.guiSkin = skin;
		menu.creditsGUI = Get<creditsGUI>(Obj("CreditsGUI", typeof(creditsGUI)));
		menu.creditsGUI.guiSkin = skin;
		GameObject settings = Obj("settingsGUI", typeof(preGameMenu), typeof(preGameMenuButton));
		Get<preGameMenu>(settings).asteroidsSkin = asteroidsSkin;
		Get<preGameMenuButton>(settings).asteroidsSkin = asteroidsSkin;
		Get<preGameMenuButton>(settings).buttonImage = Tex("settingsButton", 32, 32);
		// The old start menu (Play, Highscore, Quit) shows once the intro is over.
		GameObject startMenu = Obj("StartMenuGUI", typeof(AudioSource), typeof(StartMenuGUI));
		menu.startMenuGUI = Get<StartMenuGUI>(startMenu);
		menu.startMenuGUI.enabled = false;
		menu.startMenuGUI.gSkin = skin;
		menu.startMenuGUI.backdrop = Tex("menuBackdrop", 1024, 768);
		Get<AudioSource>(startMenu).clip = menu.startMenuGUI.pressButton = Clip("pressButton", 0.3f);
		Obj("volumeStartMenu", typeof(volumeStartMenu));

		// Music, start-up metrics (the manager is kept for the level's signal) and Kongregate.
		Get<AudioSource>(Obj("MusicStreamer", typeof(AudioSource), typeof(MusicStreamer))).loop = true;
		Obj("StartupMetricsManager", typeof(startupMetricsManager), typeof(dontDestroyOnLoad));
		Obj("menuStartupMetricsSignal", typeof(menuStartupMetricsSignal));
		Get<KongregateAPI>(Obj("KongregateAPI", typeof(KongregateAPI), typeof(StartMenuKongregate))).debug = false;
		GUIMessageHandler messages = Get<GUIMessageHandler>(Obj("GUIMessageHandler", typeof(GUIMessageHandler)));
		messages.guiSkin = skin;
		messages.labelPicture = Tex("messageIcon");
		messages.messagePicture = new[] { 10, 10, -438, -118 };
		messages.messageText = new[] { 94, 10, -104, -60 };
		messages.messageButton = new[] { 412, 152, -422, -162 };
	}

	// An object with a renderer showing a blank picture of its name.
	static GameObject Art(string name, Vector3 position) {
		GameObject g = Obj(name, typeof(MeshRenderer));
		g.renderer.material.mainTexture = Tex(name);
		g.transform.position = position;
		return g;
	}
	// A rock tagged "asteroid", optionally with the explosion children that the animation events switch on.
	static GameObject Roid(string name, Vector3 position, bool explosion) {
		GameObject g = Art(name, Vector3.zero);
		g.tag = "asteroid";
		((SphereCollider)g.AddComponent(typeof(SphereCollider))).radius = 2;
		if (explosion) {
			GameObject e = Obj("asteroidExplosion", g.transform);
			e.active = false;
			foreach (string axis in new[] { "X", "Y", "Z" }) Obj("asteroidExplosion" + axis, e.transform, typeof(ParticleEmitter)).active = false;
		}
		g.transform.position = position;
		return g;
	}
	static GameObject Burner(string name, GameObject ship) {
		GameObject g = Obj(name, ship.transform, typeof(ParticleEmitter));
		g.active = false;
		return g;
	}
}
