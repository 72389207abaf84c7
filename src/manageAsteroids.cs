/*
 * Handles an asteroid kill. manageAsteroid records the position, awards points scaled by the combo
 * multiplier, spawns child asteroids for big and medium ones, then destroys the asteroid with an
 * effect, a sound and notifications. Points is a running total sent to the controller after each
 * kill. updateMultiplier sets the factor for later kills, and notTutorial zeroes the total. The
 * combo component is found in Main, and controller must be assigned as a field.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class manageAsteroids : MonoBehaviour
{
	private int Points;

	private int Count;

	public ControllerAsteroids3d controller;

	public int pointsDisruptorroid;

	public int pointsIronroid;

	public int pointsDrainroid;

	public int pointsBigAsteroid;

	public int pointsMediumAsteroid;

	public int pointsSmallAsteroid;

	public int penaltyInt;

	public GameObject mAsteroid1;

	public GameObject mAsteroid2;

	public GameObject mAsteroid3;

	public GameObject roidsMediumSpawn;

	public GameObject roidsSmallSpawn;

	public GameObject sAsteroid1;

	public GameObject sAsteroid2;

	private Vector3 roidPosition;

	private GameObject asteroidMedium1;

	private GameObject asteroidMedium2;

	private GameObject asteroidMedium3;

	private GameObject asteroidSmall1;

	private GameObject asteroidSmall2;

	private float radius;

	public float power;

	/// <summary>
	/// Found by scene name in Main and called by method name in destroyAsteroid.
	/// </summary>
	private object comboSystem;

	/// <summary>
	/// Starts at 1; updateMultiplier replaces it for every later kill.
	/// </summary>
	private int comboMultiplier;

	private GameObject newPointsText;

	public GameObject comboTextBigPrefab;

	public manageAsteroids()
	{
		pointsDisruptorroid = 350;
		pointsIronroid = 250;
		pointsDrainroid = 280;
		pointsBigAsteroid = 200;
		pointsMediumAsteroid = 60;
		pointsSmallAsteroid = 20;
		penaltyInt = 2;
		roidPosition = new Vector3(0f, 0f, 0f);
		radius = 20f;
		power = 10000f;
		comboMultiplier = 1;
	}

	public virtual void Main()
	{
		comboSystem = GameObject.Find("ComboSystem").GetComponent("ComboSystem");
	}

	public virtual void manageAsteroid(GameObject asteroid)
	{
		// Order matters: scoring and spawning read the asteroid's name and transform, so
		// destroyAsteroid runs last.
		roidPosition = asteroid.transform.position;
		deliverPoints(asteroid);
		spawnChild(asteroid);
		destroyAsteroid(asteroid);
	}

	public virtual void deliverPoints(GameObject asteroid)
	{
		int earnedPoints = 0;
		// The first substring match wins. A name matching none gives 0 points, yet "+0" is still
		// shown and the total is still sent.
		if (asteroid.name.Contains("Asteroid stor"))
		{
			earnedPoints = checked(pointsBigAsteroid * comboMultiplier);
		}
		else if (asteroid.name.Contains("Asteroid Mellan"))
		{
			// For example, a medium asteroid with multiplier 3 earns 60 × 3 = 180; checked
			// arithmetic throws on overflow instead of wrapping.
			earnedPoints = checked(pointsMediumAsteroid * comboMultiplier);
		}
		else if (asteroid.name.Contains("Asteroid Liten"))
		{
			earnedPoints = checked(pointsSmallAsteroid * comboMultiplier);
		}
		else if (asteroid.name.Contains("ronroid"))
		{
			earnedPoints = checked(pointsIronroid * comboMultiplier);
		}
		else if (asteroid.name.Contains("isruptor"))
		{
			earnedPoints = checked(pointsDisruptorroid * comboMultiplier);
		}
		else if (asteroid.name.Contains("rainroid"))
		{
			earnedPoints = checked(pointsDrainroid * comboMultiplier);
		}
		flashPoints(earnedPoints, asteroid.transform.position);
		Points = checked(Points + earnedPoints);
		// Sends the whole running total, not just this kill's points.
		UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "updatePoints", new object[] { Points }, typeof(MonoBehaviour));
	}

	public virtual void flashPoints(int earnedPoints, Vector3 pos)
	{
		newPointsText = (GameObject)UnityEngine.Object.Instantiate(comboTextBigPrefab, pos, transform.rotation);
		RuntimeServices.SetProperty(newPointsText.GetComponent("TextMesh"), "text", "+" + earnedPoints.ToString());
	}

	public virtual void destroyAsteroid(GameObject asteroid)
	{
		// The explosion effect spawns 10 units above the asteroid in world Y.
		UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "getParticleSystem", new object[] { "asteroidKill" }), asteroid.transform.position + new Vector3(0f, 10f, 0f), asteroid.transform.rotation);
		playSound();
		UnityRuntimeServices.Invoke(comboSystem, "objectDestroyed", new object[] { asteroid.transform.position }, typeof(MonoBehaviour));
		// For names containing "ruptor", the controller's enemyCallTractorBeam is also called with
		// false.
		if (asteroid.name.Contains("ruptor"))
		{
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "enemyCallTractorBeam", new object[] { false }, typeof(MonoBehaviour));
		}
		UnityEngine.Object.Destroy(asteroid);
		// Unity defers Destroy to the end of the frame, so the object passed here is still live
		// and its instance ID can still be matched.
		UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "removeAnActiveAsteroid", new object[] { asteroid }, typeof(MonoBehaviour));
	}

	public virtual void spawnChild(GameObject asteroid)
	{
		// Big asteroids need an exact name, either original or clone, while medium ones match a
		// substring; small ones spawn nothing.
		if (asteroid.name == "Asteroid stor" || asteroid.name == "Asteroid stor(Clone)")
		{
			// Each child is placed 15 units out along the parent's right and forward axes, then
			// registered before its velocity is set.
			asteroidMedium1 = (GameObject)UnityEngine.Object.Instantiate(mAsteroid1, asteroid.transform.position + asteroid.transform.right * 15f, asteroid.transform.rotation);
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[] { asteroidMedium1 }, typeof(MonoBehaviour));
			// TransformPoint minus position turns a local offset into a world vector using the
			// child's rotation and scale. At unit scale this child moves 20 units per second along
			// its right axis.
			asteroidMedium1.rigidbody.velocity = asteroidMedium1.transform.TransformPoint(new Vector3(20f, 0f, 0f)) - asteroidMedium1.transform.position;
			asteroidMedium2 = (GameObject)UnityEngine.Object.Instantiate(mAsteroid2, asteroid.transform.position - asteroid.transform.right * 15f + asteroid.transform.forward * 15f, asteroid.transform.rotation);
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[] { asteroidMedium2 }, typeof(MonoBehaviour));
			asteroidMedium2.rigidbody.velocity = asteroidMedium2.transform.TransformPoint(new Vector3(-5f, 0f, 17f)) - asteroidMedium2.transform.position;
			asteroidMedium3 = (GameObject)UnityEngine.Object.Instantiate(mAsteroid3, asteroid.transform.position - asteroid.transform.right * 15f - asteroid.transform.forward * 15f, asteroid.transform.rotation);
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[] { asteroidMedium3 }, typeof(MonoBehaviour));
			asteroidMedium3.rigidbody.velocity = asteroidMedium3.transform.TransformPoint(new Vector3(-15f, 0f, -15f)) - asteroidMedium3.transform.position;
		}
		else if (asteroid.name.Contains("Asteroid Mellan"))
		{
			// The two small children sit on opposite sides, 7 units along right and 9 along
			// forward, with opposite local velocities.
			asteroidSmall1 = (GameObject)UnityEngine.Object.Instantiate(sAsteroid1, asteroid.transform.position - asteroid.transform.right * 7f + asteroid.transform.forward * 9f, asteroid.transform.rotation);
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[] { asteroidSmall1 }, typeof(MonoBehaviour));
			asteroidSmall1.rigidbody.velocity = asteroidSmall1.transform.TransformPoint(new Vector3(-10f, 0f, 25f)) - asteroidSmall1.transform.position;
			asteroidSmall2 = (GameObject)UnityEngine.Object.Instantiate(sAsteroid2, asteroid.transform.position + asteroid.transform.right * 7f - asteroid.transform.forward * 9f, asteroid.transform.rotation);
			UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[] { asteroidSmall2 }, typeof(MonoBehaviour));
			asteroidSmall2.rigidbody.velocity = asteroidSmall2.transform.TransformPoint(new Vector3(10f, 0f, -25f)) - asteroidSmall2.transform.position;
		}
	}

	public virtual void playSound()
	{
		// The clip is fetched from the controller on every kill and replaces the AudioSource's
		// current clip before playing.
		object audioClip = UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "getSound", new object[] { "asteroidExplosion2" }, typeof(MonoBehaviour));
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).clip = (AudioClip)audioClip;
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
	}

	public virtual void updateMultiplier(int newMultiplier)
	{
		comboMultiplier = newMultiplier;
	}

	public virtual void notTutorial()
	{
		// Resets only the score total; the multiplier keeps its value.
		Points = 0;
	}
}
