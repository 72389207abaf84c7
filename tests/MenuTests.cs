/*
 * Plays the menu scene, scene "0", from Play.Start with a script of waits, clicks and sends, then
 * goes on with Play.Run from where that left off. Each test checks what the screen shows, scene
 * objects, time scale, the loaded level or the log. The tests cover the intro, the menu's windows,
 * the start animation into the level, settings whose volumes are kept into the level, the menu
 * song, the Kongregate set-up and the start count.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using StandIn;
using UnityEngine;
using Xunit;

// The menu scene's jobs. Screen points (origin bottom left): AsteroidStart 180 384, AsteroidHighscore
// 844 384, AsteroidCredits 512 650; 100 700 hits nothing; the SFX slider is at x 562, Music at x 642.
public class MenuTests {
	[Fact]
	public void IntroSwitchesToTheMenuOnAClickOrAfterThreeSeconds() {
		// One second in, the intro still asks for a click. Clicking an empty point brings up the
		// menu, with AGameByText faded out half a second later. A fresh start shows the menu by
		// 3.1 s with no click at all.
		Play.Start("0", "wait 1");
		Assert.Contains("\"Click to play\"", Play.Screen());
		Assert.DoesNotContain("\"Play\"", Play.Screen());
		Play.Run("clickat 100 700\nwait 0.5");
		Assert.DoesNotContain("Click to play", Play.Screen());
		Assert.Contains("\"Play\"", Play.Screen());
		Assert.True(GameObject.Find("AGameByText").renderer.material.color.a <= 0);
		Play.Start("0", "wait 3.1");
		Assert.Contains("\"Play\"", Play.Screen());
	}

	[Fact]
	public void MenuChoicesOpenTheirWindowsAndPlayLoadsTheLevel() {
		// 844 384 is the highscore asteroid, whose window says it is unavailable; a click on
		// nothing closes it, and 512 650 opens the credits.
		Play.Start("0", "wait 3.1\nclickat 844 384\nwait 1");
		Assert.Contains("Unavailable in this version", Play.Screen());
		Play.Run("clickat 100 700\nwait 1\nclickat 512 650\nwait 1");
		Assert.DoesNotContain("Unavailable", Play.Screen());
		Assert.Contains("\"BACK\"", Play.Screen());
		Play.Run("click BACK\nwait 1");
		Assert.DoesNotContain("BACK", Play.Screen());
		// BACK closes the credits and sets the camera's translateBackFromCredits.
		Assert.True(Play.Script<moveCam>("Main Camera").translateBackFromCredits);
		Play.Run("click Play\nwait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartAnimationRunsItsEventsThenTheLevelLoadsAtItsEndOrASkip() {
		// Six seconds after the start asteroid is clicked, the animation offers a skip, has
		// removed or hidden its asteroids and has set white ambient light, while still in scene 0.
		Play.Start("0", "wait 3.1\nclickat 180 384\nwait 6");
		Assert.Contains("\"Click to skip\"", Play.Screen());
		Assert.True(Play.Script<moveCam>("Main Camera").translatePlay);
		Assert.Null(GameObject.Find("AsteroidLiten"));
		Assert.False(GameObject.Find("AsteroidBig").renderer.enabled);
		Assert.NotNull(GameObject.Find("AsteroidCredits/asteroidExplosion/asteroidExplosionZ"));
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.Equal(0, Application.loadedLevel);
		Play.Run("wait 1");
		Assert.Null(GameObject.Find("AsteroidBig"));
		// A click during the animation skips straight to the level.
		Play.Run("clickat 100 700\nwait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		// Left alone, the level loads within 8.1 s of the click.
		Play.Start("0", "wait 3.1\nclickat 180 384\nwait 8.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SettingsPauseShowInstructionsAndSetVolumesKeptIntoTheLevel() {
		Play.Start("0", "wait 3.1\nclick settingsButton\nwait 0.1\nclick Instructions\nwait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Forward, backward", Play.Screen());
		// 562 364 sets the sound effect slider and 642 318 the music slider; Resume then brings
		// time scale back to 1.
		Play.Run("click Return\nwait 0.1\nclickat 562 364\nwait 0.1\nclickat 642 318\nwait 0.1\nclick Resume\nwait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, Play.Script<AudioSource>("StartMenuGUI").volume, 0.02f);
		Assert.Equal(0.25f, Play.Script<AudioSource>("MusicStreamer").volume, 0.02f);
		Play.Run("click Play\nwait 0.1");
		// After Play, the volumeStartMenu object still exists in the level and keeps both volumes.
		volumeStartMenu kept = (volumeStartMenu)UnityEngine.Object.FindObjectsOfType(typeof(volumeStartMenu))[0];
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0.5f, kept.getMainVolume(), 0.02f);
		Assert.Equal(0.25f, kept.getMusicVolume(), 0.02f);
	}

	[Fact]
	public void MenuSongPlaysWithItsBanner() {
		Play.Start("0", "wait 0.1");
		// The menu plays the clip named menu-song from the start, with its banner.
		Assert.Contains("\"Song:  Artist Unknown - Ambient Space Music\"", Play.Screen());
		Assert.Equal("menu-song", Play.Script<AudioSource>("MusicStreamer").clip.name);
		Assert.True(Play.Script<AudioSource>("MusicStreamer").isPlaying);
	}

	[Fact]
	public void KongregateSetUpReachesThePageAndTheLoginIsGreeted() {
		Play.Start("0", "wait 0.1\nsend KongregateAPI OnKongregateAPILoaded \"42|bob|tok\"\nwait 0.1");
		// Setting up Kongregate writes a "page: " line to the log that calls initAPI with the
		// object and method that receive its answer.
		Assert.Contains(Play.Log, l => l.StartsWith("page: ") && l.Contains("initAPI('KongregateAPI', 'OnKongregateAPILoaded')"));
		Assert.Contains("\"You're logged in, bob. Perfect, you can now submit your score :)\"", Play.Screen());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MenuStartCountReachesTheMetricsScript() {
		Assert.True(Play.HostCountRises("0", "menuStartup"));
	}
}
