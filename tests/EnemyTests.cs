// The level's enemies, tractor beam, bullet time, Kongregate, music and start-up metrics (issue 6),
// played through the level scene as the start builds it.
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts scene "1" with a script of waits, mouse moves, holds, clicks and sends, then
/// goes on with Play.Run. It reads the results back through GameObject.Find, script components and
/// private fields, and most tests end by requiring Engine.errors to be empty.
/// </summary>
public class EnemyTests {
	// The plasma gun fires only at the tutorial's spot until it has fired there once, skipped or not.
	const string Skipped = "wait 1\nmouse 547 676\nhold \"Fire Laser\" 0.02\nwait 1.2\nclick \"Skip Tutorial\"\nwait 2.5";
	static GameObject Ship { get { return GameObject.Find("shipobj"); } }
	static ControllerAsteroids3d Controller { get { return Play.Script<ControllerAsteroids3d>("Controller"); } }
	static float Health() { return Play.Script<forceField>("Force field").getHealth(); }
	static float Distance(GameObject g) { return Vector3.Distance(g.transform.position, Ship.transform.position); }
	/// <summary>
	/// Reads a private instance field by reflection and casts it to T. A wrong name makes GetField
	/// return null, so the GetValue call throws instead of giving a default.
	/// </summary>
	static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o); }
	// An enemy sent in as enemyBalancing does it: the controller's resource through the enemy manager.
	static GameObject Spawn(string enemy) {
		// The enemy is looked up by the resource's name plus "(Clone)", so the result is null if
		// spawnEnemy made nothing under that name.
		Play.Script<enemyManager>("enemyManager").spawnEnemy((GameObject)Controller.getResource(enemy));
		return GameObject.Find(enemy + "(Clone)");
	}
	/// <summary>
	/// Maps a field point to the screen point that scripts take: 3.84 pixels a unit, with field
	/// (113, 90) at screen (512, 384), written as whole numbers in the invariant culture. For
	/// example, field (123, 0, 166) gives "550 676".
	/// </summary>
	static string At(Vector3 p) { return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0}", 512 + (p.x - 113) * 3.84f, 384 + (p.z - 90) * 3.84f); }
	static void Shoot(GameObject target) {
		// Leads a moving target by its velocity times distance / 300 + 0.04 seconds. A target 60
		// units off moving at 10 a second is aimed 0.24 s, or 2.4 units, ahead.
		Vector3 p = target.transform.position + target.rigidbody.velocity * (Distance(target) / 300 + 0.04f);
		// Fires for one frame (0.02 s) at that point, then waits 0.7 s for the gun to reload
		// before the next shot.
		Play.Run("mouse " + At(p) + "\nhold \"Fire Laser\" 0.02\nwait 0.7");
	}
	// Turns toward the target (or the nearest point of the ship's field, x -20..246, z -4..185) and thrusts up to 40 a second.
	static void FlyToward(GameObject target) {
		// The goal is clamped to x -15..238 and z 0..180, a little inside the ship's field, so an
		// enemy still outside draws the ship only to the edge.
		Vector3 f = Ship.transform.forward, d = new Vector3(Mathf.Clamp(target.transform.position.x, -15, 238), 0, Mathf.Clamp(target.transform.position.z, 0, 180)) - Ship.transform.position;
		// Atan2 of the cross and dot products gives the signed angle from the ship's heading to
		// the goal in degrees, positive to the right. At 5.6 degrees a frame, 90 degrees to the
		// right comes to 16 frames.
		int frames = (int)Math.Round(Math.Atan2(f.z * d.x - f.x * d.z, f.x * d.x + f.z * d.z) * 180 / Math.PI / 5.6);
		// Sixteen frames become "hold Turn 0.32 1" followed by an equal wait, so the turn is over
		// before any thrust.
		if (frames != 0) Play.Run(string.Format(CultureInfo.InvariantCulture, "hold Turn {0} {1}\nwait {0}", Math.Abs(frames) * 0.02f, Math.Sign(frames)));
		Vector3 v = Ship.rigidbody.velocity;
		// Brakes when within 10 units, or when faster than 5 and heading more than about 32
		// degrees (cosine 0.85) off the goal. Otherwise it thrusts below a speed of 40 and coasts
		// above it; each call lasts 0.1 s of play.
		Play.Run(d.magnitude < 10 || v.magnitude > 5 && Vector3.Dot(v.normalized, d.normalized) < 0.85f ? "hold \"Stop Ship\" 0.1\nwait 0.1" : v.magnitude < 40 ? "hold \"Forward Thrust\" 0.1\nwait 0.1" : "wait 0.1");
	}

	[Fact]
	public void EnemyLoopsSendTheLevelsEnemiesThroughTheEnemyManager() {
		// One second into the level, a disruptorroid clone already exists.
		Play.Start("1", "wait 1");
		Assert.NotNull(GameObject.Find("disruptorroid(Clone)"));
		// After the skip, 119 s pass with no killable enemy. Two seconds later exactly one has
		// come, of one of two kinds, alongside two active asteroids.
		Play.Run("click \"Skip Tutorial\"\nwait 119");
		Assert.Empty(GameObject.FindGameObjectsWithTag("killable"));
		Play.Run("wait 2");
		GameObject enemy = GameObject.FindGameObjectsWithTag("killable").Single();
		Assert.Contains(enemy.name, new[] { "drainroid(Clone)", "ironroid(Clone)" });
		Assert.Equal(2, Play.Script<countAsteroids>("countAsteroids").getNumberOfActiveAsteroids());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DrainroidDrainsTheShieldThroughItsBeam() {
		Play.Start("1", Skipped);
		GameObject drainroid = Spawn("drainroid");
		beamStartToEnd beam = Play.Script<beamStartToEnd>("drainroid(Clone)/drainBeam");
		// Makes up to 200 approach steps, each at least 0.1 s, until the ship is within 22 units
		// of the drainroid.
		for (int n = 0; n < 200 && Distance(drainroid) > 22; n++) FlyToward(drainroid);
		float health = Health();
		// Health is read before the ship brakes for 0.3 s in the beam, and the shield must lose
		// more than 0.2 in that time.
		Play.Run("hold \"Stop Ship\" 0.3\nwait 0.3");
		Assert.Equal(Ship.transform, beam.endPoint);
		Assert.True(Health() < health - 0.2f, "the shield drains: " + health + " -> " + Health());
		// Rules out contact damage: the drainroid stays more than 13 units off, and the asteroid
		// FindWithTag returns stays more than 20 units off.
		Assert.True(Distance(drainroid) > 13 && Distance(GameObject.FindWithTag("asteroid")) > 20, "nothing touches the shield");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void IronroidReflectsSixShotsThenTakesDamage() {
		Play.Start("1", Skipped);
		GameObject ironroid = Spawn("ironroid");
		// Waits four seconds for the ironroid to come into range before its hit points are
		// recorded.
		Play.Run("wait 4");
		float hitPoints = Field<float>(ironroid.GetComponent<hitPoints>(), "hitPointsLeft");
		int reflected = 0;
		for (int n = 0; n < 20 && reflected < 6; n++) {
			Shoot(ironroid);
			// The count is summed only over lasers alive at that moment, so a shot already gone
			// adds nothing. Up to 20 shots are tried until the sum reaches six.
			reflected = GameObject.FindGameObjectsWithTag("Laser").Sum(l => l.GetComponent<laserCheck>().nmbrOfReflections);
		}
		Assert.Equal(6, reflected);
		// Six reflected shots leave the hit points exactly as recorded.
		Assert.Equal(hitPoints, Field<float>(ironroid.GetComponent<hitPoints>(), "hitPointsLeft"));
		Shoot(ironroid);
		Assert.True(Field<float>(ironroid.GetComponent<hitPoints>(), "hitPointsLeft") < hitPoints, "the seventh shot hits");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DisruptorroidPullsTowardTheShipWhileItAttacks() {
		Play.Start("1", "wait 1");
		// The tractor beam state is read from the Controller object: off one second in, on at 3.2
		// s and off again at 6.2 s.
		tractorBeam tractor = Play.Script<tractorBeam>("Controller");
		GameObject disruptor = GameObject.Find("disruptorroid(Clone)"), roid = GameObject.Find("Asteroid Liten");
		Assert.False(tractor.tractorBeamActive);
		Play.Run("wait 2.2");
		Assert.True(tractor.tractorBeamActive);
		// While the disruptor attacks, its beam ends on the ship; once the attack is over, the
		// beam ends back on the disruptor itself.
		Assert.Equal(Ship.transform, Play.Script<beamStartToEnd>("disruptorroid(Clone)/disruptorBeam").endPoint);
		Play.Run("wait 1");
		// A positive dot product means the small roid's velocity has a part pointing from the roid
		// toward the ship.
		Assert.True(Vector3.Dot(roid.rigidbody.velocity, Ship.transform.position - roid.transform.position) > 0, "the roid is pulled toward the ship");
		Play.Run("wait 2");
		Assert.False(tractor.tractorBeamActive);
		Assert.Equal(disruptor.transform, Play.Script<beamStartToEnd>("disruptorroid(Clone)/disruptorBeam").endPoint);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeldTractorBeamPullsRoidsTowardTheShip() {
		Play.Start("1", "wait 0.5");
		GameObject roid = GameObject.Find("Asteroid Liten");
		float distance = Distance(roid);
		// Holding the beam key for 1.5 s must bring the roid more than 2 units closer.
		Play.Run("hold \"Tractor Beam\" 1.5\nwait 1.5");
		Assert.True(Distance(roid) < distance - 2, "pulled: " + distance + " -> " + Distance(roid));
		// The beam object is named "tractorBeam" plus the roid's name and instance id. It exists
		// while the key is held and is gone 0.1 s after release.
		Assert.NotNull(GameObject.Find("tractorBeam" + roid.name + roid.GetInstanceID()));
		Play.Run("wait 0.1");
		Assert.Null(GameObject.Find("tractorBeam" + roid.name + roid.GetInstanceID()));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BulletTimeSlowsTimeWhileItsMeterLastsAndKillsRefillIt() {
		Play.Start("1", "wait 1\nhold \"Bullet Time\" 0.5\nwait 0.5");
		// Half a second on the key sets time scale to 0.3 and pushes the meter below 100.
		Assert.Equal(0.3f, Time.timeScale, 2);
		Assert.True(Controller.getBTLength() < 100);
		Play.Run("wait 5");
		// Five more seconds empty the meter, and with it empty, time scale is back at 1.
		Assert.Equal(0, Controller.getBTLength(), 0);
		Assert.Equal(1, Time.timeScale, 2);
		// Shoots until the tutorial roid is destroyed, since a destroyed Object tests false; that
		// one kill brings the meter back to 10.
		for (GameObject roid = GameObject.Find("Asteroid Liten"); roid; ) Shoot(roid);
		Assert.Equal(10, Controller.getBTLength(), 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KongregateAnswersReachTheLevel() {
		// The send line hands "42|bob|tok" to OnKongregateAPILoaded. Later checks find 42 used as
		// the user id and tok as the auth token.
		Play.Start("1", "wait 1\nsend KongregateAPI OnKongregateAPILoaded \"42|bob|tok\"\nwait 0.1");
		gameOverGUI gameOver = Play.Script<gameOverGUI>("gameOverGUI");
		Assert.Contains("\"You're logged in, bob. Perfect, you can now submit your score :)\"", Play.Screen());
		Assert.False(gameOver.showConnect);
		// StillGuest swaps the greeting for a login request and shows the connect option; LoggedIn
		// hides that option again.
		Play.Run("send KongregateAPI StillGuest 1\nwait 0.1");
		Assert.Contains("\"You need to log in.\"", Play.Screen());
		Assert.True(gameOver.showConnect);
		Play.Run("send KongregateAPI LoggedIn \"bob 42\"\nwait 0.1");
		Assert.False(gameOver.showConnect);
		// The token from the first message is kept in the static KongregateAPI.gameAuthToken.
		Assert.Equal("tok", KongregateAPI.gameAuthToken);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FromTheMenuTheLevelUsesTheKeptKongregateAndMetricsObjects() {
		// Waits out the 3.1 s intro, presses Play to load the level, then sends the login message
		// there.
		Play.Start("0", "wait 3.1\nclick Play\nwait 1\nsend KongregateAPI OnKongregateAPILoaded \"42|bob|tok\"\nwait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		// Exactly one KongregateAPI and one startupMetricsManager exist in the level, so the
		// objects kept from the menu are not doubled.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(KongregateAPI)));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(startupMetricsManager)));
		// The level's metricsManager holds the user id 42 from the login message in its private
		// userId.
		Assert.Equal("42", Field<string>(Play.Script<metricsManager>("metricsManager"), "userId"));
		// This test looks in Play.Log for lines starting "Error:" rather than checking
		// Engine.errors.
		Assert.DoesNotContain(Play.Log, l => l.StartsWith("Error:"));
	}

	[Fact]
	public void LevelPlaysAGameSongWithItsBanner() {
		Play.Start("1", "wait 0.1");
		string song = Play.Script<AudioSource>("MusicStreamer").clip.name;
		Assert.Contains(song, new[] { "A_Sub_Bass_Fracture", "Pod_7" });
		// The banner shows the clip name with underscores turned into spaces, after two spaces:
		// Pod_7 gives "Song:  Unofficial Records - Pod 7".
		Assert.Contains("\"Song:  Unofficial Records - " + song.Replace('_', ' ') + "\"", Play.Screen());
	}

	[Fact]
	public void GameStartCountReachesTheMetricsScript() {
		Assert.True(Play.HostCountRises("1", "startup"));
	}

	// Faults in the rules the jobs rest on: the endless levels (21 on) had no enemy list.
	[Fact]
	public void EndlessLevelsSendThreeEnemiesAtATime() {
		Play.Start("1", "wait 1\nclick \"Skip Tutorial\"\nwait 0.1");
		// Jumps straight to level 21 through ChangedLevel instead of clearing twenty waves.
		Play.Script<enemyBalancing>("enemyBalancing").ChangedLevel(21);
		Play.Run("wait 141.1");
		// 141.1 s later, four killable enemies are alive, counted here as 1 + 3.
		Assert.Equal(1 + 3, GameObject.FindGameObjectsWithTag("killable").Length);
		Assert.Empty(Engine.errors);
	}
}
