// The level's jobs (issue 5), played through the level scene as the start builds it.
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the level scene through Play scripts, starting fresh in each test. Results are read back
/// from the screen text, scene objects, script components and private fields.
/// </summary>
public class LevelTests {
	// The screen point over a field point (the camera looks straight down on the field).
	static string At(Vector3 p) { return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0}", 512 + (p.x - 113) * 3.84f, 384 + (p.z - 90) * 3.84f); }
	static GameObject Ship { get { return GameObject.Find("shipobj"); } }
	/// <summary>
	/// Returns all objects with any of the given tags, nearest to the ship first, or null when
	/// there are none; the loops use this as their stop test.
	/// </summary>
	static GameObject Nearest(params string[] tags) {
		return tags.SelectMany(GameObject.FindGameObjectsWithTag).OrderBy(g => Vector3.Distance(g.transform.position, Ship.transform.position)).FirstOrDefault();
	}
	// One plasma shot at where the target will be when the shot gets there; then the gun reloads.
	static void ShootAt(GameObject target) {
		Vector3 p = target.transform.position;
		// Only a target with a rigidbody is led, by distance / 300 + 0.04 s of its velocity; a
		// target without one is aimed at where it stands.
		if (target.rigidbody) p += target.rigidbody.velocity * (Vector3.Distance(p, Ship.transform.position) / 300 + 0.04f);
		Play.Run("mouse " + At(p) + "\nhold \"Fire Laser\" 0.02\nwait 0.7");
	}
	/// <summary>
	/// Fires up to 20 shots, stopping as soon as the target is destroyed. At 0.7 s a shot, that is
	/// at most 14 s of play.
	/// </summary>
	static void Kill(GameObject target) { for (int n = 0; n < 20 && target; n++) ShootAt(target); }
	// Shoots the rocks down, and pulls in the crystals and cores they drop with the tractor beam, if asked.
	static void ClearWave(bool collect = false) {
		// Picks the nearest rock or enemy again for each of up to 120 shots, so fresh splits get
		// shot too.
		for (int n = 0; n < 120 && Nearest("asteroid", "killable"); n++) {
			ShootAt(Nearest("asteroid", "killable"));
			// With collect set, any draggable left on the field brings a 1 s hold of the tractor
			// beam after the shot.
			if (collect && Nearest("draggable")) Play.Run("hold \"Tractor Beam\" 1\nwait 1");
		}
	}
	// The tutorial's roid sits where the first plasma shot has to go; then the tutorial is skipped.
	static void ShootTutorialRoidAndSkip() {
		Play.Start("1", "wait 1");
		// The first shot has to go to the tutorial roid, so it is killed before the skip.
		Kill(GameObject.Find("Asteroid Liten"));
		Play.Run("wait 1\nclick \"Skip Tutorial\"\nwait 0.1");
	}
	static float HitPointsLeft(GameObject roid) {
		// Reads the private hitPointsLeft by reflection; the roid must still exist and have a
		// hitPoints component.
		return (float)typeof(hitPoints).GetField("hitPointsLeft", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(roid.GetComponent<hitPoints>());
	}
	// Turns the ship toward the target (a frame of turning is 5.6 degrees) and thrusts a little, until it is gone.
	static void FlyInto(GameObject target) {
		// Takes up to 100 steps of about 0.1 s each, stopping once the target is destroyed or its
		// x reaches 1000 or more.
		for (int n = 0; n < 100 && target && target.transform.position.x < 1000; n++) {
			Vector3 f = Ship.transform.forward, d = target.transform.position - Ship.transform.position;
			// Gives the signed angle in degrees from the heading to the target, positive to the
			// right, from the cross and dot products of the two vectors.
			float angle = (float)(Math.Atan2(f.z * d.x - f.x * d.z, f.x * d.x + f.z * d.z) * 180 / Math.PI);
			// At 5.6 degrees a frame, 45 degrees rounds to 8 frames, held as 0.16 s of Turn in the
			// angle's direction.
			int frames = (int)Math.Round(Math.Abs(angle) / 5.6f);
			if (frames > 0) Play.Run(string.Format(CultureInfo.InvariantCulture, "hold Turn {0} {1}\nwait {0}", frames * 0.02f, Math.Sign(angle)));
			Play.Run("hold \"Forward Thrust\" 0.1\nwait 0.1");
		}
	}
	static string Text(string objectName) { return GameObject.Find(objectName).GetComponent<TextMesh>().text; }

	[Fact]
	public void ShipTurnsThrustsBrakesReversesWrapsAndDamps() {
		// One second of thrust from the start point (113, 0, 90) must take the ship above z 120
		// with x unchanged.
		Play.Start("1", "wait 0.1\nhold \"Forward Thrust\" 1\nwait 1");
		Vector3 p = Ship.transform.position;
		Assert.True(p.z > 120 && Mathf.Abs(p.x - 113) < 0.1f, "thrust moves the ship forward (up the screen): " + p);
		float speed = Ship.rigidbody.velocity.magnitude;
		Play.Run("hold \"Stop Ship\" 1.5\nwait 1.5");
		Assert.True(Ship.rigidbody.velocity.magnitude < speed * 0.05f, "the brake stops the ship");
		// 0.32 s of Turn is 16 frames, or 89.6 degrees to the right; reverse thrust then moves the
		// ship toward negative x.
		Play.Run("hold Turn 0.32\nwait 0.5\nhold \"Backward Thrust\" 0.5\nwait 0.5");
		Assert.True(Ship.rigidbody.velocity.x < -20 && Mathf.Abs(Ship.rigidbody.velocity.z) < 2, "turned right a quarter, reverse moves it left: " + Ship.rigidbody.velocity);
		speed = Ship.rigidbody.velocity.magnitude;
		Play.Run("wait 1");
		Assert.True(Ship.rigidbody.velocity.magnitude < speed * 0.7f, "damping slows the drifting ship");
		// The n key turns damping off, so after a short reverse burst the speed holds to one
		// decimal place for a whole second.
		Play.Run("press n\nhold \"Backward Thrust\" 0.3\nwait 0.3");
		speed = Ship.rigidbody.velocity.magnitude;
		Play.Run("wait 1");
		Assert.False(Play.Script<ControlShip>("shipobj").damping);
		Assert.Equal(speed, Ship.rigidbody.velocity.magnitude, 1);
		bool wrapped = false;
		// Watches up to 300 frames (6 s); a jump of more than 200 in x within one 0.02 s frame is
		// the wrap from the left edge to the right.
		for (int i = 0; i < 300 && !wrapped; i++) { float x = Ship.transform.position.x; Play.Run("wait 0.02"); wrapped = Ship.transform.position.x - x > 200; }
		Assert.True(wrapped, "past the left edge the ship comes back at the right edge");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlasmaShotAtTheMousePointHitsKillsAndSplitsRoids() {
		Play.Start("1", "wait 1");
		GameObject roid = GameObject.Find("Asteroid Liten");
		float hp = HitPointsLeft(roid);
		ShootAt(roid);
		// Either the single shot kills the roid, or it lowers the hit points by exactly one.
		Assert.True(!roid || HitPointsLeft(roid) == hp - 1, "a hit takes the laser's power (1) off the roid's hit points");
		Kill(roid);
		Assert.False(roid);
		// The points label shows 20, and a "+20" text and an explosion appear.
		Assert.Contains("Label [100,17 256x20] \"20\"", Play.Screen());
		Assert.Equal("+20", Text("pointsText(Clone)"));
		Assert.NotNull(GameObject.Find("asteroidExplosion(Clone)"));
		// Skipping the tutorial and waiting 2 s brings in the first wave's big roid.
		Play.Run("wait 1\nclick \"Skip Tutorial\"\nwait 2");
		Kill(GameObject.Find("Asteroid stor(Clone)"));
		// Only clones are counted, so these three medium roids come from the big one; by now the
		// points label reads 200.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("asteroid").Count(g => g.name == "Asteroid Mellan(Clone)"));
		Assert.Contains("Label [100,17 256x20] \"200\"", Play.Screen());
		// The nearest asteroid is now one of the mediums, and killing it leaves two small clones.
		Kill(Nearest("asteroid"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("asteroid").Count(g => g.name == "Asteroid Liten(Clone)"));
		Assert.Empty(Engine.errors);
	}

	// A roid destroyed elsewhere (here by Skip Tutorial) while its plasma hit waits locks out no later kill.
	[Fact]
	public void RoidSkippedAwayAsItsPlasmaHitLandsLocksOutNoLaterKill() {
		int frames = 0;
		Play.Start("1", "wait 1");
		GameObject roid = GameObject.Find("Asteroid Liten");
		Play.Run("mouse " + At(roid.transform.position) + "\nhold \"Fire Laser\" 0.02");
		// Counts 0.02 s frames from the shot until the hit point loss lands or the roid is gone; a
		// count of ten means the hit lands in the tenth frame.
		for (float hp = HitPointsLeft(roid); roid && HitPointsLeft(roid) == hp; frames++) Play.Run("wait 0.02");
		// A fresh start fires the same shot, and the skip is clicked one frame before the hit
		// lands: a count of 10 gives a wait of 0.18 s.
		Play.Start("1", "wait 1\nmouse " + At(GameObject.Find("Asteroid Liten").transform.position) + "\nhold \"Fire Laser\" 0.02");
		Play.Run(string.Format(CultureInfo.InvariantCulture, "wait {0}\nclick \"Skip Tutorial\"\nwait 2", (frames - 1) * 0.02f));
		roid = GameObject.Find("Asteroid stor(Clone)");
		// The wave's big roid must still die from ordinary shots.
		Kill(roid);
		Assert.False(roid);
		Assert.Empty(Engine.errors);
	}

	// A shot that hits after its 0.5 s sound has ended (the ship flies off, the big roid is over 150 units away) goes at once.
	[Fact]
	public void ShotThatHitsAfterItsSoundEndedGoesAtOnce() {
		// Fires the required tutorial shot, skips, turns a quarter to the right, thrusts for a
		// second and brakes, which leaves the ship far from the big roid.
		Play.Start("1", "wait 1\nmouse 547 676\nhold \"Fire Laser\" 0.02\nwait 1.2\nclick \"Skip Tutorial\"\nwait 1\nhold Turn 0.32\nwait 0.32\nhold \"Forward Thrust\" 1\nwait 1\nhold \"Stop Ship\" 1\nwait 1");
		GameObject roid = GameObject.Find("Asteroid stor(Clone)");
		float hp = HitPointsLeft(roid);
		ShootAt(roid);
		Assert.True(HitPointsLeft(roid) < hp, "the shot hits");
		// Right after the hit, no object tagged Laser is left, though the shot was fired only 0.7
		// s earlier.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Laser"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FlyingIntoACrystalOrCoreGivesItsKredits() {
		ShootTutorialRoidAndSkip();
		Play.Run("wait 2");
		// Fires up to 60 shots until some crystal or core is on the field.
		for (int n = 0; n < 60 && !Nearest("draggable") && Nearest("asteroid", "killable"); n++) ShootAt(Nearest("asteroid", "killable"));
		GameObject crystal = Nearest("draggable");
		// The color is the first of blue, green or red found in the object's name; a name with
		// none of them makes First throw.
		string color = new[] { "blue", "green", "red" }.First(crystal.name.Contains);
		// Big pickups give 50, 60 or 75 and small ones 10, 15 or 20, by color in that order: a big
		// red one gives 75.
		int amount = (crystal.name.StartsWith("big") ? new[] { 50, 60, 75 } : new[] { 10, 15, 20 })[Array.IndexOf(new[] { "blue", "green", "red" }, color)];
		int kredits = Play.Script<marketGUI>("levelChangeGUI").kredits;
		// Kredits are read before flying into the pickup, so the gain must be exactly the amount.
		FlyInto(crystal);
		Play.Run("wait 0.1");
		Assert.Equal(kredits + amount, Play.Script<marketGUI>("levelChangeGUI").kredits);
		// Kredits show in the second HUD label, at 100,46, below points at 100,17.
		Assert.Contains("Label [100,46 256x20] \"" + (kredits + amount) + "\"", Play.Screen());
		Assert.Equal("+" + amount, Text(color + "MineralText(Clone)"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KillsWithoutAHitRaiseTheComboLaserPowerAndFireRate() {
		ShootTutorialRoidAndSkip();
		// Rocks that hit the shield reset the combo, so the waves go on until ten kills come in a row.
		for (int n = 0; n < 300 && Text("multiplierText(Clone)") != "x3"; n++) {
			if (Nearest("asteroid", "killable")) ShootAt(Nearest("asteroid", "killable"));
			else Play.Run("wait 0.5\nclick DONE\nwait 0.1");
		}
		laserProperties laser = Play.Script<laserProperties>("shipobj");
		Assert.Equal("x3", Text("multiplierText(Clone)"));
		Play.Run("wait 0.3");
		// After 0.3 s more, the multiplier text's alpha has reached full.
		Assert.True(GameObject.Find("multiplierText(Clone)").renderer.material.color.a >= 1, "the multiplier text has faded in");
		// At x3 the laser is at power level 2 with a fire rate of 2.5.
		Assert.Equal(2, laser.GetPowerLevel());
		Assert.Equal(2.5f, laser.GetFirerate());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ClearedWaveOpensTheShopWhereKreditsBuyAndDoneStartsTheNextWave() {
		ShootTutorialRoidAndSkip();
		Play.Run("wait 2");
		ClearWave(true);
		// Right after the last kill the shop's DONE button is not up yet; 2.1 s later the wave
		// banner is.
		Assert.DoesNotContain("DONE", Play.Screen());
		Play.Run("wait 2.1");
		Assert.Contains("\"Wave 1  survived!\"", Play.Screen());
		// A last 1.5 s of tractor beam pulls in drops still on the field before kredits are
		// counted.
		Play.Run("hold \"Tractor Beam\" 1.5\nwait 2");
		marketGUI market = Play.Script<marketGUI>("levelChangeGUI");
		ControllerAsteroids3d controller = Play.Script<ControllerAsteroids3d>("Controller");
		int kredits = market.kredits, missiles = controller.getAmmo(0);
		Assert.True(kredits >= 30, "the wave's crystals and cores were picked up: " + kredits);
		Play.Run("click Missile\nwait 0.1\nclick Mine\nwait 0.1");
		Assert.Equal(missiles + 1, controller.getAmmo(0));
		// The missile and the mine cost 30 kredits together, and one missile is added to ammo slot
		// 0.
		Assert.Equal(kredits - 5 - 25, market.kredits);
		// Once the mine is bought, the Mine button shows its ammo price and reload time.
		Assert.Contains("\"Mine\\nAmmo: 10Kr\\nReload time: 7\"", Play.Screen());
		Play.Run("click DONE\nwait 0.1");
		Assert.Contains("WARNING: INCOMING ROCKS!!", Play.Screen());
		// DONE starts wave 2 with the warning, and four seconds later two asteroids are on the
		// field.
		Assert.Equal(2, controller.getLevel());
		Play.Run("wait 4");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("asteroid").Length);
		ClearWave(true);
		Play.Run("wait 2.1\nhold \"Tractor Beam\" 1.5\nwait 2");
		Assert.Contains("\"Wave 2  survived!\"", Play.Screen());
		kredits = market.kredits;
		Play.Run("click \"Upgrade Shield\"\nwait 0.1");
		// The shield upgrade costs 150 and raises the duration shown to 6 seconds.
		Assert.Equal(kredits - 150, market.kredits);
		Assert.Contains("\"Shield duration: 6 seconds\"", Play.Screen());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TutorialGivesHintsAndSkipClearsItAndStartsWaveOneWithAmmo() {
		Play.Start("1", "wait 0.1");
		Assert.NotNull(GameObject.Find("TutorialStuff"));
		Assert.NotNull(GameObject.Find("TutorialStuffForShip"));
		// At about 180.5 s the tutorial shows the plasma upgrade hint, and 180 s later the hint on
		// other weapons.
		Play.Run("wait 180.4");
		Assert.Contains("You can upgrade your Plasma weapon to fire more powerful rounds and more rapidly. Look for it in the market", Play.Screen());
		Play.Run("wait 180");
		Assert.Contains("Don't forget to buy other types of weapons. They all have their perks.", Play.Screen());
		// Skipping removes both tutorial objects, every asteroid and killable enemy and the skip
		// button, and shows the warning.
		Play.Run("click \"Skip Tutorial\"\nwait 0.1");
		Assert.Null(GameObject.Find("TutorialStuff"));
		Assert.Null(GameObject.Find("TutorialStuffForShip"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("asteroid"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("killable"));
		Assert.DoesNotContain("Skip Tutorial", Play.Screen());
		Assert.Contains("WARNING: INCOMING ROCKS!!", Play.Screen());
		ControllerAsteroids3d controller = Play.Script<ControllerAsteroids3d>("Controller");
		// Wave one starts with 5 in ammo slot 0 and 2 in slot 1, and 2 s later there is a single
		// big roid.
		Assert.Equal(new[] { 5, 2 }, new[] { controller.getAmmo(0), controller.getAmmo(1) });
		Play.Run("wait 2");
		Assert.Equal("Asteroid stor(Clone)", GameObject.FindGameObjectsWithTag("asteroid").Single().name);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void InGameMenuPausesSetsVolumesAndGoesToTheMainMenu() {
		Play.Start("1", "wait 1\nclick menuButton\nwait 0.1");
		// The menu sets time scale to 0, so Time.time stands still and a second of thrust leaves
		// the ship at its start point.
		Assert.Equal(0, Time.timeScale);
		float time = Time.time;
		Play.Run("hold \"Forward Thrust\" 1\nwait 1");
		Assert.Equal(time, Time.time);
		Assert.Equal(new Vector3(113, 0, 90), Ship.transform.position);
		Play.Run("click Instructions\nwait 0.1");
		Assert.Contains("\"Tractorbeam\"", Play.Screen());
		Assert.Contains("\"Left Shift\"", Play.Screen());
		// 562 364 and 642 364 are the sound effect and music sliders, at the x positions the menu
		// tests use. These clicks give a main volume of 0.5, applied to the ship's audio too, and
		// a music volume of 0.4.
		Play.Run("click Return\nwait 0.1\nclickat 562 364\nwait 0.1\nclickat 642 364\nwait 0.1");
		Assert.Equal(0.5f, Play.Script<ControllerAsteroids3d>("Controller").getMainVolume(), 2);
		Assert.Equal(0.5f, Ship.GetComponent<AudioSource>().volume, 2);
		Assert.Equal(0.4f, GameObject.Find("MusicStreamer").GetComponent<AudioSource>().volume, 2);
		Play.Run("click Resume\nwait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("Resume", Play.Screen());
		Play.Run("click menuButton\nwait 0.1\nclick \"Main Menu\"\nwait 0.1");
		// Going to the main menu loads scene 0 with time scale back at 1.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HudFadesInShowsPointsKreditsWeaponsAmmoAndAMessageToDismiss() {
		Play.Start("1", "wait 0.1");
		// At 0.1 s the points label is drawn with alpha 0. Two seconds later, the points and
		// kredits labels both show 0 with no alpha mark.
		Assert.Contains("Label [100,17 256x20] \"0\" alpha=0.0", Play.Screen());
		Play.Run("wait 2");
		Assert.Contains("Label [100,17 256x20] \"0\"\nLabel [100,46 256x20] \"0\"\n", Play.Screen());
		// Six weapon slots are shown, with the weapon light over the first at x 0, and missile and
		// mine icons but no bomb icon.
		Assert.Equal(6, Play.Screen().Split('\n').Count(l => l.Contains("texture=weaponSlot")));
		Assert.Contains("Label [0,618 85x100] \"\" texture=weaponLight", Play.Screen());
		Assert.Contains("texture=missileIcon", Play.Screen());
		Assert.Contains("texture=mineIcon", Play.Screen());
		Assert.DoesNotContain("texture=bombIcon", Play.Screen());
		Material missiles = GameObject.Find("missileAmmo").renderer.material;
		Assert.Equal(-0.2765f, missiles.mainTextureOffset.x);
		// Key 2 moves the light 85 pixels, to the second slot.
		Play.Run("press 2\nwait 0.1");
		Assert.Contains("Label [85,618 85x100] \"\" texture=weaponLight", Play.Screen());
		// Key 1 selects missiles again and Fire Special 1 fires one, which moves the ammo texture
		// offset from -0.2765 to -0.230.
		Play.Run("press 1\nwait 0.1\npress \"Fire Special 1\"\nwait 0.1");
		Assert.Equal(-0.230f, missiles.mainTextureOffset.x);
		// 178 s more brings play to about 180.4 s, when the plasma upgrade hint appears; Dismiss
		// removes both the hint and its button.
		Play.Run("wait 178");
		Assert.Contains("You can upgrade your Plasma weapon", Play.Screen());
		Play.Run("click Dismiss\nwait 0.1");
		Assert.DoesNotContain("You can upgrade your Plasma weapon", Play.Screen());
		Assert.DoesNotContain("Dismiss", Play.Screen());
		Assert.Empty(Engine.errors);
	}
}
