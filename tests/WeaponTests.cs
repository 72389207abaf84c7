// The special weapons (L6), played from the start: missile and mine from the tutorial on, the others
// bought in the shop with the kredits of the waves; each kills, scores, spends ammo and reloads.
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class WeaponTests {
	static GameObject Ship { get { return GameObject.Find("shipobj"); } }
	static ControllerAsteroids3d Controller { get { return Play.Script<ControllerAsteroids3d>("Controller"); } }
	static string F(float f) { return f.ToString(CultureInfo.InvariantCulture); }
	static string At(Vector3 p) { return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0}", 512 + (p.x - 113) * 3.84f, 384 + (p.z - 90) * 3.84f); }
	static float Distance(GameObject g) { return Vector3.Distance(g.transform.position, Ship.transform.position); }
	static GameObject Nearest() { return new[] { "asteroid", "killable" }.SelectMany(GameObject.FindGameObjectsWithTag).OrderBy(Distance).FirstOrDefault(); }
	static string Points() { return Play.Screen().Split('\n').First(l => l.StartsWith("Label [100,17 ")); }
	static Vector2 AmmoShown(string counter) { return GameObject.Find(counter).renderer.material.mainTextureOffset; }
	static Animation Clock(int weapon) { return Play.Script<weaponGUI>("weaponGUI").clocks[weapon]; }

	// Turns the ship (5.6 degrees a frame) to face a direction on the field.
	static void Face(Vector3 d) {
		Vector3 f = Ship.transform.forward;
		int frames = (int)Math.Round(Math.Atan2(f.z * d.x - f.x * d.z, f.x * d.x + f.z * d.z) * 180 / Math.PI / 5.6);
		if (frames != 0) Play.Run("hold Turn " + F(Math.Abs(frames) * 0.02f) + " " + Math.Sign(frames) + "\nwait " + F(Math.Abs(frames) * 0.02f));
	}
	// Flies toward a point that may move (a roid, or where it is going) until it is that close, braking above 30 units a second.
	static void Approach(Func<Vector3> point, float distance) {
		for (int n = 0; n < 200 && Vector3.Distance(point(), Ship.transform.position) > distance; n++) {
			Face(point() - Ship.transform.position);
			Play.Run((Ship.rigidbody.velocity.magnitude < 30 ? "hold \"Forward Thrust\"" : "hold \"Stop Ship\"") + " 0.1\nwait 0.1");
		}
	}
	// The first plasma shot goes where the tutorial asks (the gun fires nowhere else before it), then the tutorial is skipped.
	static void StartWaveOne() {
		Play.Start("1", "wait 1\nmouse " + At(new Vector3(122, 0, 166)) + "\nhold \"Fire Laser\" 0.02\nwait 1.5\nclick \"Skip Tutorial\"\nwait 2");
	}
	// Plasma at the nearest roid in reach (not over the planet) until the wave is cleared and the shop opens; there the crystals are pulled in.
	// The shield is kept full: the ship stands still, and what the waves send at it is luck.
	static void ClearWaveAndCollect() {
		for (int n = 0; n < 2000 && !Play.Script<marketGUI>("levelChangeGUI").isActive; n++) {
			Controller.fillShield();
			GameObject t = new[] { "asteroid", "killable" }.SelectMany(GameObject.FindGameObjectsWithTag).Where(g => g.transform.position.x > -15 && g.transform.position.x < 240 && g.transform.position.z > -5 && g.transform.position.z < 175).OrderBy(Distance).FirstOrDefault();
			if (!t) { Play.Run("wait 0.2"); continue; }
			Vector3 p = t.transform.position + t.rigidbody.velocity * (Distance(t) / 300 + 0.04f);
			Play.Run("mouse " + At(p) + "\nhold \"Fire Laser\" 0.02\nwait 0.5");
		}
		Play.Run("hold \"Tractor Beam\" 1.5\nwait 2");
	}
	// Selects the weapon by its key and fires it: one ammo less on the counter, the reload clock runs.
	// The shockwave is pressed once more during its half-second burst, which fires nothing.
	static void Fire(int weapon, string counter, float[] offsets) {
		int ammo = Controller.getAmmo(weapon);
		Play.Run("press " + (weapon + 1) + "\nwait 0.02\nhold \"Fire Special 1\" 0.02\nwait " + (weapon == 4 ? "0.1\npress \"Fire Special 1\"\nwait 0.7" : "0.6"));
		Assert.Equal(ammo - 1, Controller.getAmmo(weapon));
		Assert.Equal(offsets[ammo - 1], AmmoShown(counter).x);
		Assert.True(Clock(weapon).isPlaying, "the reload clock runs");
	}

	[Fact]
	public void MissileLocksOnTheClosestRoidWithAMarkerKillsItAndReloads() {
		Play.Start("1", "wait 1\nhold \"Mouse ScrollWheel\" 0.02 -1\nwait 0.1\npress 3\nwait 0.1");
		Assert.Contains("Label [85,618 85x100] \"\" texture=weaponLight", Play.Screen());
		GameObject roid = GameObject.Find("Asteroid Liten");
		Fire(0, "missileAmmo", new[] { 0.000f, -0.088f, -0.136f, -0.183f, -0.230f });
		Assert.Contains("Label [0,618 85x100] \"\" texture=weaponLight", Play.Screen());
		LineRenderer marker = GameObject.Find("laserMarker(Clone)").GetComponent<LineRenderer>();
		Play.Run("press \"Fire Special 1\"\nwait 0.1");
		Assert.Equal(4, Controller.getAmmo(0));
		Assert.Equal(roid.transform.position, marker.positions[1]);
		Assert.Equal(GameObject.Find("missile(Clone)").transform.position, GameObject.Find("missileSmokeTrail(Clone)").transform.position);
		Play.Run("wait 2");
		Assert.False(roid);
		Assert.Equal("Label [100,17 256x20] \"20\"", Points());
		Assert.Null(GameObject.Find("laserMarker(Clone)"));
		Play.Run("wait 0.4");
		Assert.False(Clock(0).isPlaying);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MineThrownBehindTheShipBlowsUpTheRoidItMeets() {
		Play.Start("1", "wait 1");
		GameObject roid = GameObject.Find("Asteroid Liten");
		Face(Ship.transform.position - roid.transform.position);
		Fire(1, "mineAmmo", new[] { 0.000f, -0.135f });
		// The mine's own hit kills what it meets, a frame before its shockwave could.
		for (int n = 0; n < 250 && GameObject.Find("mine(Clone)"); n++) Play.Run("wait 0.02");
		Play.Run("wait 0.02");
		Assert.False(roid);
		Assert.Equal("Label [100,17 256x20] \"20\"", Points());
		Assert.NotNull(GameObject.Find("mineShockwave(Clone)"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShopUnlocksStormBigMineSlicerAndShockwaveAndEachKillsAndScores() {
		StartWaveOne();
		// The SFX slider at a half: the big mine's beep, made with the mine, plays at that volume.
		Play.Run("click menuButton\nwait 0.1\nclickat 562 364\nwait 0.1\nclick Resume\nwait 0.1");
		marketGUI market = Play.Script<marketGUI>("levelChangeGUI");
		string[] buttons = { "Bomb", "Slicer", "C.I.G", "Storm" }, counters = { "bombAmmo", "laserAmmo", "cigAmmo", "stormAmmo" };
		// Where each is fired: the big mine where the roid will be in 1.5 s, the rotating slicer and the shockwaves near it, the storm anywhere.
		float[] lead = { 1.5f, 0, 0, 0 }, reach = { 10, 45, 25, 1000 }, wait = { 3.5f, 2, 0.2f, 2.5f };
		// The storm first, as soon as the waves have paid for it; then the other three together.
		foreach (int[] buy in new[] { new[] { 5 }, new[] { 2, 3, 4 } }) {
			for (ClearWaveAndCollect(); market.kredits < buy.Sum(w => market.weaponCostToUnlock[w]); ClearWaveAndCollect()) Play.Run("click DONE\nwait 4");
			foreach (int w in buy) Play.Run("click " + buttons[w - 2] + "\nwait 0.1");
			Play.Run("click DONE\nwait 4");
			foreach (int w in buy) {
				Assert.Equal(2, Controller.getAmmo(w));
				GameObject roid = Nearest();
				Rigidbody body = roid.rigidbody;
				Approach(() => roid.transform.position + body.velocity * lead[w - 2], reach[w - 2]);
				int points = Controller.getPoints();
				Fire(w, counters[w - 2], w == 2 ? new[] { 0.000f, -0.135f } : new[] { 0.000f, -0.2678f });
				if (w == 2) Assert.Equal(0.5f, GameObject.Find("mineBigTimer").GetComponent<AudioSource>().volume, 2);
				Play.Run("wait " + F(wait[w - 2]));
				Assert.True(Controller.getPoints() > points, buttons[w - 2] + " kills and scores");
				Play.Run("hold \"Stop Ship\" 1\nwait 1");
			}
		}
		Assert.Empty(Engine.errors);
	}
}
