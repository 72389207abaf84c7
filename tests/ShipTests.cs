// The ship's end (issue 6: L7 shield, L8 death and game over, L14 highscores; issue 9's score entry,
// issue 8's score fetch and statistics), played through the level scene as the start builds it.
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the level scene through Play's command runner and checks the ship's shield, death panel,
/// score submission, local highscores and the web host's records. Each test calls Play.Start first,
/// because every helper finds its objects by name or tag in the loaded scene. Chase steers by
/// feedback, issuing one short hold and a 0.02 s wait per round. Die, Shoot and Arrives build on it
/// or on the host reached through http_proxy. The login lives in KongregateAPI's static fields, so
/// the constructor and Dispose both reset it to a guest.
/// </summary>
public class ShipTests : IDisposable {
	// The page's login stays in KongregateAPI's static fields; each test starts and ends as a guest.
	public ShipTests() { Dispose(); }
	public void Dispose() { KongregateAPI.isKongregate = false; KongregateAPI.username = "Guest"; KongregateAPI.userId = 0; }

	/// <summary>
	/// Looked up again on each use, so it turns null once the ship is destroyed, which ends Chase's
	/// loop.
	/// </summary>
	static GameObject Ship { get { return GameObject.Find("shipobj"); } }
	static forceField Shield { get { return Play.Script<forceField>("Force field"); } }
	static GameObject Roid { get { return GameObject.FindGameObjectsWithTag("asteroid").FirstOrDefault(); } }
	// Wave 1 without the tutorial, its big roid on its way, damping off so the ship keeps its speed.
	const string WaveOne = "wait 1\nclick \"Skip Tutorial\"\nwait 2.1\npress n\nwait 0.02";
	// Flies with the target, `offset` beside it: steers the ship's velocity toward the target's plus a pull to that point.
	static void Chase(GameObject target, Func<bool> until, float offset = 0) {
		// At most 2000 rounds of at least 0.02 s of game time each; it also stops when the target
		// or ship is destroyed or the condition holds.
		for (int n = 0; n < 2000 && target && Ship && !until(); n++) {
			// Target velocity plus half the distance error: a resting target 10 units away gives a
			// wanted speed of 5 toward it.
			Vector3 want = target.rigidbody.velocity + (target.transform.position + new Vector3(0, 0, offset) - Ship.transform.position) * 0.5f;
			Vector3 e = want - Ship.rigidbody.velocity, f = Ship.transform.forward;
			// Signed angle in the field plane from the ship's heading to the velocity error:
			// heading (0,0,1) and error (1,0,0) give atan2(1, 0), which is 90 degrees.
			float angle = (float)(Math.Atan2(f.z * e.x - f.x * e.z, f.x * e.x + f.z * e.z) * 180 / Math.PI);
			// Under 1.6 of error it only waits, over 10 degrees it turns toward the sign of the
			// angle, and otherwise it thrusts.
			Play.Run((e.magnitude < 1.6f ? "" : Math.Abs(angle) > 10 ? "hold Turn 0.02 " + Math.Sign(angle) : "hold \"Forward Thrust\" 0.02") + "\nwait 0.02");
		}
	}
	// Sits on the big roid until the shield is gone and the roid hits the ship, then the panel comes up.
	static void Die() {
		// The condition is never true, so the loop ends only when the roid or the ship is gone, or
		// after 2000 rounds.
		Chase(Roid, () => false);
		Play.Run("wait 1");
	}
	// One plasma shot at where the target will be (the camera looks straight down on the field).
	static void Shoot(GameObject target) {
		// Leads the target by 0.04 s plus 1 s per 300 units of distance: at 60 units that is 0.24
		// s of its velocity.
		Vector3 p = target.transform.position + target.rigidbody.velocity * (Vector3.Distance(target.transform.position, Ship.transform.position) / 300 + 0.04f);
		// Field point (113, 90) maps to screen centre (512, 384) at 3.84 pixels a unit, so field x
		// 123 becomes 550.
		Play.Run(string.Format(CultureInfo.InvariantCulture, "mouse {0:0} {1:0}\nhold \"Fire Laser\" 0.02\nwait 0.7", 512 + (p.x - 113) * 3.84f, 384 + (p.z - 90) * 3.84f));
	}
	static string Host(string path) { return new HttpClient().GetStringAsync(Environment.GetEnvironmentVariable("http_proxy") + path).Result; }
	// Runs frames until the web host's /status shows the text (its answers come in real time).
	static bool Arrives(string text) {
		// Up to 100 rounds, each of 0.02 s of game time and 50 ms of real time, since the host
		// answers in real time.
		for (int i = 0; i < 100 && !Host("/status").Contains(text); i++) { Play.Run("wait 0.02"); Thread.Sleep(50); }
		return Host("/status").Contains(text);
	}

	[Fact]
	public void ShieldDrainsOnARoidBreaksForFiveSecondsAndComesBackAtAFifth() {
		Play.Start("1", WaveOne);
		Assert.Contains("texture=shieldBG", Play.Screen());
		Material clock = GameObject.Find("shieldClock").renderer.material;
		// Full shield offset: 0.4165 plus 0.1205 is 0.537, the formula checked below at health 5.
		Assert.Equal(-0.537f, clock.mainTextureOffset.x, 3);
		// Flies 12.5 units beside the roid and stops as soon as the health drops under 4.
		Chase(Roid, () => Shield.getHealth() < 4, 12.5f);
		Assert.Equal(1, Play.Script<shieldGUIAlertCircle>("shieldGUIAlertCircle").redAlpha);
		Assert.True(Play.Script<FadeInAndOut>("shieldGUIAlertCircle").doFade, "the alert circle flashes red");
		// At health 4 this is -(0.3332 + 0.1205), which is -0.4537, checked to 2 places.
		Assert.Equal(-(0.4165f * Shield.getHealth() / 5 + 0.1205f), clock.mainTextureOffset.x, 2);
		// Keeps chasing until the shield breaks and the ship becomes killable.
		Chase(Roid, () => Play.Script<destroyPlayerShip>("shipobj").killable, 12.5f);
		Assert.Equal(0, Shield.getHealth());
		Assert.False(Shield.rigidbody.detectCollisions);
		Assert.True(GameObject.Find("camRedGradient").renderer.enabled);
		Assert.True(GameObject.Find("noShieldWarningText").renderer.enabled);
		Play.Run("wait 0.1");
		Assert.Contains("\"Your shield is powerless. It will recharge shortly but if you collide with an asteroid you'll die.\"", Play.Screen());
		Play.Run("hold \"Stop Ship\" 1\nwait 4.7");
		// Still killable just before the five seconds run out, and no longer 0.3 s later.
		Assert.True(Play.Script<destroyPlayerShip>("shipobj").killable, "the ship can die for five seconds");
		Play.Run("wait 0.3");
		Assert.False(Play.Script<destroyPlayerShip>("shipobj").killable);
		Assert.True(Shield.rigidbody.detectCollisions);
		Assert.False(GameObject.Find("camRedGradient").renderer.enabled);
		float health = Shield.getHealth();
		// The shield returns at about a fifth of 5, and the next second adds 0.3.
		Assert.InRange(health, 1, 1.1f);
		Play.Run("wait 1");
		Assert.Equal(health + 0.3f, Shield.getHealth(), 2);
		Assert.Equal(1, Play.Script<shieldGUIAlertCircle>("shieldGUIAlertCircle").blueAlpha);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ARoidOnTheBareShipBlowsItUpAndThePanelShowsThePointsConnectsSendsTheStatisticsAndGoesToTheMenu() {
		Play.Start("1", WaveOne);
		Die();
		Assert.Null(Ship);
		Assert.NotNull(GameObject.Find("Dead Player(Clone)"));
		int points = Play.Script<ControllerAsteroids3d>("Controller").getPoints();
		Assert.Equal(points.ToString(), GameObject.Find("points3dText").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("points3dText").renderer.enabled);
		Assert.Contains("\"The derelict of your once glorious ship floats silently through the deadness of space\"", Play.Screen());
		Assert.Contains("Label [212,184 600x450] \"\"", Play.Screen());
		Assert.Contains("Label [220,221 1024x20] \"POINTS:\"", Play.Screen());
		Assert.DoesNotContain("texture=shieldBG", Play.Screen());
		Assert.Contains("You need to log in to be able to submit scores.", Play.Screen());
		// Connect only logs a guest check to the page; the login arrives below as a LoggedIn
		// message carrying name and id 42.
		Play.Run("click \"Connect to Kongregate\"\nwait 0.1");
		Assert.StartsWith("page: if(kongregate.services.isGuest())", Play.Log.Last());
		Play.Run("send KongregateAPI LoggedIn \"bob 42\"\nwait 0.1");
		Assert.Contains("page: kongregate.stats.submit(\"BestScoreInAGame\", " + points + ")", Play.Log);
		Assert.Contains("\"Your scores have been sent!\"", Play.Screen());
		Assert.DoesNotContain("Connect to Kongregate", Play.Screen());
		// The host shows the id, the statistic's name and the points once user.php has them.
		Assert.True(Arrives("42 BestScoreInAGame " + points), "the statistics reach user.php");
		// Waits 5 s before clicking Main Menu, and level 0 must then be loaded.
		Play.Run("wait 5\nclick \"Main Menu\"\nwait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheNameTypedOnThePanelIsKeptHereAndOnTheWebAndTheNextGameFetchesTheList() {
		Play.Start("1", WaveOne);
		Die();
		string points = Play.Script<ControllerAsteroids3d>("Controller").getPoints().ToString();
		HighScoreManager local = Play.Script<HighScoreManager>("highScoreManager");
		// Each refused name leaves the local list empty and stays in the text area.
		foreach (string refused in new[] { "Name", "-row-", "-column-", "ann-row-bo" }) {
			Play.Run("type " + refused + "\nwait 0.02\nclick \"Submit score\"\nwait 0.1");
			Assert.Empty(local.GetAllTimeScores());
			Assert.Contains("TextArea [420,221 200x20] \"" + refused + "\"", Play.Screen());
		}
		Play.Run("type ann\nwait 0.02\nclick \"Submit score\"\nwait 0.1");
		// The entry is an array of the name and the points as a string.
		Assert.Equal(new object[] { "ann", points }, ((UnityScript.Lang.Array)local.GetAllTimeScores()[0]).Cast<object>());
		Assert.DoesNotContain("Submit score", Play.Screen());
		Assert.True(Arrives(". ann " + points + "\n"), "the score reaches addscore.php");
		Play.Run("click \"Restart game\"\nwait 1.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Ship);
		Assert.DoesNotContain("POINTS:", Play.Screen());
		Assert.Equal("not done yet", Play.Script<gameOverGUI>("gameOverGUI").scores);
		highScoreController scores = Play.Script<highScoreController>("Controller");
		// Polls until the fetch replaces the placeholder, at most 100 rounds.
		for (int i = 0; i < 100 && "not done yet".Equals(scores.scoreString); i++) { Play.Run("wait 0.1"); Thread.Sleep(50); }
		Assert.Contains(". ann " + points + "\n", (string)scores.scoreString);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PassingALocalScoreAfterTheTutorialFlashesItsPlace() {
		Play.Start("1", "wait 1");
		HighScoreManager local = Play.Script<HighScoreManager>("highScoreManager");
		// Two local entries: ann at 300 is #1 and cat at 10 is #2.
		local.AddScore(300, "ann");
		local.AddScore(10, "cat");
		Func<string> text = () => GameObject.Find("congratsText(Clone)").GetComponent<TextMesh>().text;
		for (int n = 0; n < 20 && GameObject.Find("Asteroid Liten"); n++) Shoot(GameObject.Find("Asteroid Liten"));
		Assert.Equal("20", Play.Script<pointsAndKreditsGUI>("pointsAndKreditsGUI").getPoints().ToString());
		// 20 points already beat cat's 10, yet nothing shows during the tutorial.
		Assert.True(string.IsNullOrEmpty(text()), "no congratulation in the tutorial");
		Play.Run("wait 1\nclick \"Skip Tutorial\"\nwait 2.5");
		GameObject big = Roid;
		for (int n = 0; n < 20 && big; n++) Shoot(big);
		Assert.Equal("200", Play.Script<pointsAndKreditsGUI>("pointsAndKreditsGUI").getPoints().ToString());
		// 200 points pass cat's 10, so place 2 is announced.
		Assert.Equal("Congratulations! You beat player # 2 in All Time highscore list!", text());
		// Keeps shooting roids until the points reach 300, then place 1 must be announced.
		for (int n = 0; n < 40 && Play.Script<pointsAndKreditsGUI>("pointsAndKreditsGUI").getPoints() < 300 && Roid; n++) Shoot(Roid);
		Assert.Equal("Congratulations! You beat player # 1 in All Time highscore list!", text());
		Assert.Empty(Engine.errors);
	}
}
