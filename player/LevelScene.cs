// Scene 1, the level ("Asteroids3dv0.20"): the objects the level's scripts find by name and tag, with
// their inspector values. The camera looks straight down on the play field (x -20..246, z -10..190);
// a screen point (px, py) shows the field at x = 113 + (px - 512) / 3.84, z = 90 + (py - 384) / 3.84.
using System;
using UnityEngine;
using StandIn;

public static partial class Scenes {
	/// <summary>
	/// Builds the level in dependency order: templates first, then the objects that hold them
	/// (resourceHolder, particleController), then the ship, tutorial, managers, HUD and menus, and
	/// last the controller's references, which need all of those objects to exist already.
	/// </summary>
	static void Level() {
		GUISkin skin = Skin("asteroidsSkin", "marketArea", "weaponInfoLabel", "Weaponbutton", "ShieldUpgrade", "DoneButton", "instructionsGUIButton",
			"InGameMenuBG", "InGameMenuButtons", "InGameMenuText", "pointsBigger", "pointsAndKredits", "gameOverBG");

		GameObject cam = Obj("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(113, 1000, 90);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		// This is twice atan(0.1) in degrees, about 11.4. From height 1000 it shows 1000 × 0.1 =
		// 100 units either side of z 90, which gives the field's z -10..190 and 768 / 200 = 3.84
		// pixels per unit.
		Get<Camera>(cam).fieldOfView = (float)(Math.Atan(0.1) * 360 / Math.PI);
		// Parented to the camera and placed 10 units below it, it covers the view in front of the
		// field; it starts hidden.
		GameObject redGradient = Lv.Model("camRedGradient", cam.transform, new Vector3(113, 990, 90), "redGradient", typeof(FadeInAndOut));
		redGradient.renderer.enabled = false;
		// What the mouse points at: a wide, flat-topped trigger just under the field that nothing touches.
		Lv.Sphere(Obj("MouseDetector"), 100000, true).transform.position = new Vector3(113, -100015, 90);
		Get<versionAndRoidsGUI>(Obj("versionAndRoidsGUI", typeof(versionAndRoidsGUI))).skin = skin;

		// Templates
		AudioClip pickUp = Clip("pickUp", 0.5f), blast = Clip("plasmaBlaster", 0.5f);
		// pointsText floats away and is shared as the combo text of both manageAsteroids and
		// ComboSystem; multiplierText stays where it is put.
		GameObject pointsText = Lv.Text("pointsText", true), multiplierText = Lv.Text("multiplierText", false);
		GameObject bigRoid = Asteroid("Asteroid stor", 8, typeof(dropKreditsCore));
		// Three separate templates with the same name and radius, one for each mAsteroid slot of
		// manageAsteroids; the small ones likewise fill two sAsteroid slots.
		GameObject[] mediumRoids = { Asteroid("Asteroid Mellan", 5, typeof(dropKreditsCrystal)), Asteroid("Asteroid Mellan", 5, typeof(dropKreditsCrystal)), Asteroid("Asteroid Mellan", 5, typeof(dropKreditsCrystal)) };
		GameObject[] smallRoids = { Asteroid("Asteroid Liten", 3, typeof(dropKreditsCrystal)), Asteroid("Asteroid Liten", 3, typeof(dropKreditsCrystal)) };
		// Enemy does not make a template itself, so the children below can be added first; all
		// three enemies become templates together once they have their children.
		GameObject drainroid = Enemy("drainroid", typeof(drainRoid));
		// A trigger of radius 25 around the drainroid's body of radius 6.
		Lv.Sphere(Obj("drainSphere", drainroid.transform), 25, true);
		Beam("drainBeam", drainroid.transform);
		GameObject ironRoid = Enemy("ironroid", typeof(ironroid));
		Get<ironroid>(ironRoid).center = Obj("center", ironRoid.transform).transform;
		GameObject disruptorroid = Enemy("disruptorroid", typeof(disruptorRoid), typeof(lookAt));
		Lv.Model("pulse", disruptorroid.transform, Vector3.zero, "pulse", typeof(Pulsator));
		Beam("disruptorBeam", disruptorroid.transform);
		foreach (GameObject e in new[] { drainroid, ironRoid, disruptorroid }) Engine.Prefab(e);

		// As with the enemies, the mine and the other objects down to the impact ring get their
		// children before the single template pass at the end of this group.
		GameObject mine = Lv.Body(Lv.Model("mine", null, Vector3.zero, "mine", typeof(mineCollisionFix)), 1, 1);
		// The mine's own body has radius 1; its mineCheck sits on a child trigger of radius 5.
		Lv.Sphere(Obj("mineTrigger", mine.transform, typeof(mineCheck)), 5, true);
		GameObject mineBig = Lv.Body(Lv.Model("mineBig", null, Vector3.zero, "mineBig", typeof(AdjustToCurrentVolume)), 1, 1.5f);
		Lv.Sound(Obj("mineBigTimer", mineBig.transform, typeof(mineCheckBig)), Clip("mine beep", 1.3f));
		GameObject cutLaser = Obj("cutLaser", typeof(cutLaserSpin));
		GameObject cutBeam = Lv.Model("cutBeam", cutLaser.transform, new Vector3(0, 0, 40), "cutBeam", typeof(BoxCollider), typeof(cutLaserCheck));
		((BoxCollider)cutBeam.collider).size = new Vector3(2, 2, 80);
		cutBeam.collider.isTrigger = true;
		GameObject missile = Lv.Body(Lv.Model("missile", null, Vector3.zero, "missile", typeof(javelinAI), typeof(missileCheck)), 1, 1, true);
		Lv.Sound(missile, Clip("missileTransport", 2));
		// The missile is a trigger body, so it reports contacts without bouncing off them.
		Get<javelinAI>(missile).debug = false;
		Obj("Flame", missile.transform, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer));
		GameObject smoke = Obj("missileSmokeTrail", typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer), typeof(missileSmokeFollow));
		GameObject marker = Obj("laserMarker", typeof(LineRenderer), typeof(laserMarker));
		GameObject heatwave = Obj("heatwave", typeof(DetonatorHeatwave));
		GameObject tractor = Obj("tractorBeam", typeof(LineRenderer), typeof(beamStartToEnd));
		GameObject lightning = Obj("LightningLight", typeof(Light));
		GameObject deadPlayer = Lv.Model("Dead Player", null, Vector3.zero, "shipDebris", typeof(selfDestruct));
		GameObject impact = Lv.Model("laserImpactShockwave", null, Vector3.zero, "impactRing", typeof(laserImpactShockwave));
		foreach (GameObject p in new[] { mine, mineBig, cutLaser, missile, smoke, marker, heatwave, tractor, lightning, deadPlayer, impact }) Engine.Prefab(p);

		resourceHolder res = Get<resourceHolder>(Obj("resourceGameObject", typeof(resourceHolder)));
		// All four colours share one blaster clip; res.laser starts as the yellow shot.
		res.laserYellow = Laser("laserYellow", blast);
		res.laserOrange = Laser("laserOrange", blast);
		res.laserRed = Laser("laserRed", blast);
		res.laserBlue = Laser("laserBlue", blast);
		res.laser = res.laserYellow.gameObject;
		res.greenCrystal = Mineral("green mineral", pickUp);
		res.redCrystal = Mineral("red mineral", pickUp);
		res.blueCrystal = Mineral("blue mineral", pickUp);
		res.greenCore = Mineral("big green core", pickUp);
		res.redCore = Mineral("big red core", pickUp);
		res.blueCore = Mineral("big blue core", pickUp);
		res.pickUp = pickUp;
		res.drainroid = drainroid; res.ironroid = ironRoid; res.disruptorroid = disruptorroid;
		res.mine = mine; res.mineBig = mineBig; res.cutLaserPrefab = cutLaser;
		// The same script with two radii: 30 for the mine and 60 for the big mine.
		res.mineShockwave = Shockwave("mineShockwave", 30);
		res.mineShockwaveBig = Shockwave("mineShockwaveBig", 60);
		res.shockwaveSound = Clip("shockwaveSound"); res.mineBigShockwaveSound = Clip("mineBigShockwaveSound");
		res.booster = Clip("booster"); res.boosterReverse = Clip("boosterReverse"); res.boosterBrake = Clip("boosterBrake");
		res.tractorBeam = tractor; res.deadPlayer = deadPlayer; res.LightningLight = lightning;
		res.crashSounds = new[] { Clip("crash1"), Clip("crash2") };
		res.laserImpactShockwave = impact; res.missileSmokeTrail = smoke; res.heatwave = heatwave;

		particleController particles = Get<particleController>(Obj("particleController", typeof(particleController)));
		// Each effect uses Lv.Effect's defaults: 50 particles, gone after 2 seconds.
		particles.yellowLaserHit = Lv.Effect("yellowLaserHit"); particles.orangeLaserHit = Lv.Effect("orangeLaserHit");
		particles.redLaserHit = Lv.Effect("redLaserHit"); particles.blueLaserHit = Lv.Effect("blueLaserHit");
		particles.missileHit = Lv.Effect("missileHit"); particles.asteroidExplosion = Lv.Effect("asteroidExplosion");
		particles.mineHit = Lv.Effect("mineHit"); particles.insanity = Lv.Effect("insanity");
		particles.mineralCollected = Lv.Effect("mineralCollected"); particles.roidSpawn = Lv.Effect("roidSpawn");

		// The ship, its shield and the play field
		GameObject ship = Lv.Body(Lv.Model("shipobj", null, new Vector3(113, 0, 90), "ship", typeof(ControlShip), typeof(LaserFunction), typeof(LaserFunction),
			typeof(laserProperties), typeof(fireWeapon), typeof(destroyPlayerShip), typeof(registerPlayerShip)), 100, 2);
		Lv.Sound(ship, null);
		// Both LaserFunction components added on the ship come back here in order; the loop
		// assumes exactly two, with index 0 the left gun and 1 the right.
		LaserFunction[] guns = (LaserFunction[])ship.GetComponents(typeof(LaserFunction));
		for (int i = 0; i < 2; i++) {
			guns[i].speed = 300;
			guns[i].FireOrigin = Obj(i == 0 ? "leftGun" : "rightGun", ship.transform).transform;
			// These are local offsets; with the ship unturned at (113, 0, 90), the guns sit at
			// (111, 0, 93) and (115, 0, 93).
			guns[i].FireOrigin.localPosition = new Vector3(i == 0 ? -2 : 2, 0, 3);
			// Lv.Model takes a world position, so the gun's position, read after its local offset
			// is set, puts each flash on its gun.
			laserMuzzleFlash flash = Get<laserMuzzleFlash>(Lv.Model(i == 0 ? "leftLaserMuzzleFlash" : "rightLaserMuzzleFlash", guns[i].FireOrigin, guns[i].FireOrigin.position, "muzzleFlash", typeof(laserMuzzleFlash)));
			// One texture per laser colour, in the order yellow, orange, red, blue, matching the
			// four laser templates.
			flash.flashTextures = new[] { Tex("muzzleYellow"), Tex("muzzleOrange"), Tex("muzzleRed"), Tex("muzzleBlue") };
			flash.renderer.enabled = false;
		}
		// Lv.Model positions are world coordinates, so these assume the ship at (113, 0, 90): the
		// afterburn is 4 behind its centre and the two firebreakers sit on the gun points.
		Lv.Model("afterburn", ship.transform, new Vector3(113, 0, 86), "afterburn");
		Lv.Model("FBLeft", ship.transform, new Vector3(111, 0, 93), "firebreaker");
		Lv.Model("FBRight", ship.transform, new Vector3(115, 0, 93), "firebreaker");
		// A radius-7 sphere around the ship's radius-2 body. It is kinematic, so physics does not
		// push it, and it is told to ignore the ship it surrounds.
		GameObject shield = Lv.Body(Lv.Model("Force field", ship.transform, ship.transform.position, "forceField", typeof(forceField)), 1, 7);
		shield.rigidbody.isKinematic = true;
		Get<forceField>(shield).ignoreCollision = ship;
		// The spawn points' x values, -28 and 275, lie beyond the visible x -20..246, so rocks
		// appear off screen.
		Obj("spawnPointTopLeft").transform.position = new Vector3(-28, 0, 195);
		Obj("spawnPointBottomLeft").transform.position = new Vector3(-28, 0, -10);
		Obj("spawnPointTopRight").transform.position = new Vector3(275, 0, 195);
		Obj("spawnPointBottomRight").transform.position = new Vector3(275, 0, -10);

		// The tutorial: a roid to shoot where the first plasma shot must go, and placeholder signs.
		GameObject tutorial = Lv.Model("TutorialStuff", null, new Vector3(113, 0, 120), "tutorialControls");
		Lv.Model("tutorialPlasma", tutorial.transform, new Vector3(122, 0, 150), "tutorialPlasma");
		// Unlike the wave asteroids, it has no wrapScene or recieveRndMovement and is not a
		// template. It is a live rock 16 units past the plasma sign, on the same x, under
		// TutorialStuff.
		GameObject tutorialRoid = Lv.Body(Lv.Model("Asteroid Liten", tutorial.transform, new Vector3(122, 0, 166), "asteroid", typeof(hitPoints), typeof(registerAsteroid), typeof(dropKreditsCrystal)), 30, 3);
		tutorialRoid.tag = "asteroid";
		GameObject shipTutorial = Lv.Model("TutorialStuffForShip", ship.transform, ship.transform.position, "tutorialShip");
		// The rock and the plasma sign are children of TutorialStuff, so they go with it; the
		// ship's sign gets the same tag.
		tutorial.tag = shipTutorial.tag = "destroyOnSkipTutorial";

		// The game's managers
		GameObject controllerObj = Obj("Controller", typeof(ControllerAsteroids3d), typeof(highScoreController), typeof(soundController), typeof(bulletTime), typeof(tractorBeam), typeof(postFacebook));
		ControllerAsteroids3d controller = Get<ControllerAsteroids3d>(controllerObj);
		soundController sounds = Get<soundController>(controllerObj);
		sounds.missileLaunch = Clip("missileLaunch"); sounds.missileTransport = Clip("missileTransport"); sounds.missileExplosion = Clip("missileExplosion");
		// The blaster clip is the same one the laser templates play.
		sounds.plasmaBlaster = blast; sounds.thruster = Clip("thruster"); sounds.asteroidExplosion2 = Clip("asteroidExplosion2"); sounds.mineBeep = Clip("mine beep");

		GameObject level = Obj("LevelController", typeof(levelChanger), typeof(tutorialController), typeof(tutorialMessages));
		Get<levelChanger>(level).controller = controller;
		manageAsteroids roids = Get<manageAsteroids>(Obj("asteroidManager", typeof(manageAsteroids)));
		// Its AudioSource plays the same explosion clip that soundController holds.
		Lv.Sound(roids.gameObject, sounds.asteroidExplosion2);
		roids.controller = controller;
		roids.mAsteroid1 = mediumRoids[0]; roids.mAsteroid2 = mediumRoids[1]; roids.mAsteroid3 = mediumRoids[2];
		roids.sAsteroid1 = smallRoids[0]; roids.sAsteroid2 = smallRoids[1];
		roids.comboTextBigPrefab = pointsText;
		Get<countAsteroids>(Obj("countAsteroids", typeof(countAsteroids))).ship = ship;
		enemyManager enemies = Get<enemyManager>(Obj("enemyManager", typeof(enemyManager)));
		// The big asteroid template goes to enemyManager, not to manageAsteroids.
		enemies.controller = controller; enemies.marketSkin = skin; enemies.Asteroid = bigRoid;
		Obj("enemyBalancing", typeof(enemyBalancing));
		Obj("weaponController", typeof(weaponController));
		GameObject javelins = Obj("javelinController", typeof(javelinController));
		Lv.Sound(javelins, sounds.missileLaunch);
		Get<javelinController>(javelins).missile = missile;
		laserMarkerController markers = Get<laserMarkerController>(Obj("laserMarkerController", typeof(laserMarkerController)));
		markers.laserMarker = marker; markers.controller = controller;
		lightningStorm storm = Get<lightningStorm>(Obj("lightningStorm", typeof(lightningStorm)));
		storm.particleMaterial = new Material { mainTexture = Tex("lightning") };
		storm.sizeOfParticlesMin = 1; storm.sizeOfParticlesMax = 3;
		Obj("metricsManager", typeof(metricsManager), typeof(inGameMetricsCollection));
		Obj("highScoreManager", typeof(HighScoreManager));
		// KongregateAPI and StartupMetricsManager come kept from the menu; built here only when the level starts alone.
		GameObject kongregate = GameObject.Find("KongregateAPI");
		if (kongregate == null) Get<KongregateAPI>(kongregate = Obj("KongregateAPI", typeof(KongregateAPI))).debug = false;
		// A name lookup of an absent component gives null, which tests false, so a carried-over
		// object gets inGameKongregate added only once.
		if (!kongregate.GetComponent("inGameKongregate")) kongregate.AddComponent(typeof(inGameKongregate));
		// The same rule applies to the start-up metrics manager, which the menu builds to outlive
		// its scene.
		if (GameObject.Find("StartupMetricsManager") == null) Obj("StartupMetricsManager", typeof(startupMetricsManager));
		Obj("gameStartupMetricsSignal", typeof(gameStartupMetricsSignal));
		// The streamer's AudioSource has no clip here; only its volume is set.
		Lv.Sound(Obj("MusicStreamer", typeof(MusicStreamer)), null).volume = 0.8f;
		mineralTextController mineralTexts = Get<mineralTextController>(Obj("mineralTextController", typeof(mineralTextController)));
		mineralTexts.blueMineralText = Lv.Text("blueMineralText", true);
		mineralTexts.greenMineralText = Lv.Text("greenMineralText", true);
		mineralTexts.redMineralText = Lv.Text("redMineralText", true);
		ComboSystem combo = Get<ComboSystem>(Obj("ComboSystem", typeof(ComboSystem)));
		combo.multiplierTextPrefab = multiplierText; combo.comboTextPrefab = pointsText;
		// By the header's formula this is screen py = 384 + (175 − 90) × 3.84 ≈ 710, which is 15
		// units inside the z 190 edge.
		combo.multiplierPos = new Vector3(0, 0, 175);
		// congratsText is a still text, not a floating one.
		Get<beatHighscoreGUI>(Obj("beatHighscoreGUI", typeof(beatHighscoreGUI))).comboMultiplierTextPrefab = Lv.Text("congratsText", false);

		// The HUD
		pointsAndKreditsGUI points = Get<pointsAndKreditsGUI>(Obj("pointsAndKreditsGUI", typeof(pointsAndKreditsGUI)));
		points.BG = Tex("pointsAndKreditsBG", 256, 80); points.guiSkin = skin;
		weaponGUI weapons = Get<weaponGUI>(Obj("weaponGUI", typeof(weaponGUI)));
		// This order fixes each weapon's slot for its picture, its clock and its reload length.
		string[] weaponNames = { "missile", "mine", "bomb", "cutLaser", "shockwave", "storm" };
		weapons.weaponGUIStyle = skin;
		weapons.weaponSlots = Tex("weaponSlot", 85, 100); weapons.weaponGUILight = Tex("weaponLight", 85, 100);
		weapons.weaponPictures = Array.ConvertAll(weaponNames, n => Tex(n + "Icon"));
		weapons.offsetsWeapons = new Vector2[6]; weapons.offsetsLights = new Vector2[6]; weapons.offsetsAmmo = new Vector2[6];
		// Slots are 85 pixels apart, the slot texture's width. Slot 2, for example, puts its light
		// at (170, 0), its picture at (180, 10) and its ammo at (180, 80).
		for (int i = 0; i < 6; i++) {
			weapons.offsetsLights[i] = new Vector2(i * 85, 0);
			weapons.offsetsWeapons[i] = new Vector2(i * 85 + 10, 10);
			weapons.offsetsAmmo[i] = new Vector2(i * 85 + 10, 80);
		}
		GameObject clocks = Obj("weaponClocks", typeof(hideRoid));
		weapons.clocks = new Animation[6];
		// Each clock's animation length in seconds, by slot: missile 3, mine 3, bomb 10, cutLaser
		// 12, shockwave 15, storm 25.
		int[] reload = { 3, 3, 10, 12, 15, 25 };
		for (int i = 0; i < 6; i++) weapons.clocks[i] = Lv.Clock(weaponNames[i] + "Clock", clocks.transform, reload[i]);
		// hideRoid gets the same clock objects, in slot order.
		Get<hideRoid>(clocks).clocks = Array.ConvertAll(weapons.clocks, a => a.gameObject);
		// One ammo display per slot, built loose at the origin; nothing here keeps a reference to
		// them.
		foreach (string n in new[] { "missileAmmo", "mineAmmo", "bombAmmo", "laserAmmo", "cigAmmo", "stormAmmo" }) Lv.Model(n, null, Vector3.zero, "ammoDigits", typeof(ammoGUI));
		shieldAndTimeGUI shieldHud = Get<shieldAndTimeGUI>(Obj("shieldAndTimeGUI", typeof(shieldAndTimeGUI)));
		shieldHud.BGPicture = Tex("shieldBG", 210, 94);
		shieldHud.shieldLights = new GameObject[4];
		// Four lights, named shieldLight1 to shieldLight4, under the shield HUD, each with a
		// hidden plane child.
		for (int i = 0; i < 4; i++) {
			shieldHud.shieldLights[i] = Obj("shieldLight" + (i + 1), shieldHud.transform);
			Lv.Model("Plane", shieldHud.shieldLights[i].transform, Vector3.zero, "shieldLight").renderer.enabled = false;
		}
		Lv.Model("shieldClock", null, Vector3.zero, "shieldClock", typeof(shieldClockGUI));
		GameObject alert = Lv.Model("shieldGUIAlertCircle", null, Vector3.zero, "alertFlash", typeof(shieldGUIAlertCircle), typeof(FadeInAndOut));
		Lv.Model("innerPart", alert.transform, Vector3.zero, "alertInner");
		Lv.Model("outerPart", alert.transform, Vector3.zero, "alertOuter");
		// It starts hidden; at z 120 it sits 30 units above the field centre.
		Lv.Model("noShieldWarningText", null, new Vector3(100, 0, 120), "font", typeof(TextMesh), typeof(FadeInAndOut)).renderer.enabled = false;
		GUIMessageHandler messages = Get<GUIMessageHandler>(Obj("GUIMessageHandler", typeof(GUIMessageHandler)));
		messages.guiSkin = skin;
		// These are the level's values; the menu gives its GUIMessageHandler different ones and a
		// labelPicture.
		messages.messagePicture = new[] { 392, 20, -412, -92 };
		messages.messageText = new[] { 20, 20, -160, -60 };
		messages.messageButton = new[] { 400, 150, -420, -162 };

		// The shop, the menus and the game-over panel
		marketGUI market = Get<marketGUI>(Obj("levelChangeGUI", typeof(marketGUI), typeof(levelUpGUI), typeof(weaponImagesGUI)));
		market.guiSkinToUse = skin;
		// The shop, its weaponImagesGUI and the weapon HUD share one picture array, so their order
		// follows weaponNames.
		market.weaponPictureArray = weapons.weaponPictures;
		// levelUpGUI (once its activateGUI is called) draws the shop picture and has weaponImagesGUI draw the weapon pictures.
		Get<levelUpGUI>(market.gameObject).levelChangeGUIImage = Tex("levelChangeGUIImage", 256, 128);
		Get<levelUpGUI>(market.gameObject).asteroidsSkin = skin;
		Get<weaponImagesGUI>(market.gameObject).weaponImages = weapons.weaponPictures;
		GameObject instructions = Obj("instructionsGUI", typeof(instructionsGUIButton), typeof(instructionsGUI));
		Get<instructionsGUIButton>(instructions).asteroidsSkin = skin;
		Get<instructionsGUIButton>(instructions).buttonImage = Tex("menuButton", 64, 64);
		Get<instructionsGUI>(instructions).asteroidsSkin = skin;
		Get<inGameMenu>(Obj("inGameMenu", typeof(inGameMenu))).asteroidsSkin = skin;
		gameOverGUI gameOver = Get<gameOverGUI>(Obj("gameOverGUI", typeof(gameOverGUI)));
		gameOver.GUISkinToUse = skin;
		gameOver.labelSize = new Vector2(600, 450);
		// At z 110, 20 units above the centre, it shows about 77 pixels from the screen's middle;
		// it starts hidden.
		gameOver.points3dText = Lv.Model("points3dText", null, new Vector3(113, 0, 110), "font", typeof(TextMesh));
		gameOver.points3dText.renderer.enabled = false;

		// The controller gets every manager it uses. weaponController, countAsteroids and
		// metricsManager are looked up by the names they were given above, so those names must
		// stay as they are for the lookups to find them.
		controller.asteroidManager = roids; controller.resourceHolder = res; controller.javelinController = Get<javelinController>(javelins);
		controller.laserMarkerController = markers; controller.particleController = particles; controller.weaponGUI = weapons;
		controller.levelChangeGUI = market; controller.weaponController = Get<weaponController>(GameObject.Find("weaponController"));
		controller.highScoreController = Get<highScoreController>(controllerObj); controller.soundController = sounds;
		controller.countAsteroids = Get<countAsteroids>(GameObject.Find("countAsteroids")); controller.levelController = Get<levelChanger>(level);
		controller.tractorBeam = Get<tractorBeam>(controllerObj); controller.gameOverGUI = gameOver; controller.bulletTime = Get<bulletTime>(controllerObj);
		controller.controlShip = Get<ControlShip>(ship); controller.pointsAndKreditsGUI = points; controller.shieldAndTimeGUI = shieldHud;
		controller.enemyManager = enemies; controller.metricsManager = Get<metricsManager>(GameObject.Find("metricsManager"));
		controller.shield = Get<forceField>(shield); controller.fireWeapon = Get<fireWeapon>(ship); controller.tutorialController = Get<tutorialController>(level);
		controller.facebook = Get<postFacebook>(controllerObj); controller.messageGUI = messages;
	}
}
