/*
 * Spawns asteroid enemies along the edges of the play area and sends them across it. Each spawn
 * point is drawn at random on one of four edges, bounded by the spawnPoint corner objects found by
 * name. After instantiating, the enemy is turned toward a random point on the opposite edge, given
 * a start velocity through its recieveRndMovement component, and registered with the controller.
 * generateAsteroids is a coroutine that shows a red on-screen warning before each spawn and allows
 * only one run at a time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class enemyManager : MonoBehaviour
{
	/// <summary>
	/// Passed to startMovement together with the facing direction each time an enemy spawns.
	/// </summary>
	public float roidStartspeedMultiplier = 100f;
	public ControllerAsteroids3d controller;
	public GUISkin marketSkin;
	public GameObject Asteroid;
	public GameObject warningSignPrefab;
	/// <summary>
	/// Counts generateAsteroids runs that got past the inUse guard. It rises by one per run, not
	/// per asteroid.
	/// </summary>
	private int generatedAsteroids;
	private Vector2 textSize = new Vector2(190f, 40f);
	private bool skip;
	/// <summary>
	/// True while a generateAsteroids run is active; calls made during a run return at once and
	/// spawn nothing.
	/// </summary>
	private bool inUse;
	/// <summary>
	/// Read by OnGUI; true only during the warning phase before each spawn.
	/// </summary>
	private bool showWarning;
	public new void OnGUI()
	{
		GUI.skin = this.marketSkin;
		if (this.showWarning)
		{
			// Only the RGB channels are replaced, so the warning keeps the alpha of the current
			// content color. The label is centered horizontally using textSize and sits 115 pixels
			// above the middle of the screen.
			Color contentColor = GUI.contentColor;
			contentColor.b = 0f;
			contentColor.g = 0f;
			contentColor.r = 1f;
			GUI.contentColor = contentColor;
			GUI.Label(new Rect(Screen.width / 2 - this.textSize.x / 2f, Screen.height / 2 - 115, this.textSize.x, this.textSize.y), "WARNING: INCOMING ROCKS!!");
		}
	}
	public void Test()
	{
		object enemy = this.getEnemy(0);
		this.spawnEnemy((GameObject)enemy);
	}
	public void spawnEnemy(GameObject enemy)
	{
		this.spawnAtRandomPositionWithRandomMovement(enemy);
	}
	public void spawnRandomEnemy()
	{
		this.getSpawnPoint();
		// Random.Range with int arguments excludes the upper bound, so only enemy 0 or 1 is picked
		// here.
		object enemy = this.getEnemy(UnityEngine.Random.Range(0, 2));
		this.spawnAtRandomPositionWithRandomMovement((GameObject)enemy);
	}
	/// <summary>
	/// Maps an index to a controller resource: 0 to 3 select drainroid, ironroid, disruptorroid and
	/// hunter. Any other value gives null.
	/// </summary>
	public object getEnemy(int whichEnemy)
	{
		object enemy = null;
		switch (whichEnemy)
		{
		case 0:
			enemy = this.controller.getResource("drainroid");
			break;
		case 1:
			enemy = this.controller.getResource("ironroid");
			break;
		case 2:
			enemy = this.controller.getResource("disruptorroid");
			break;
		case 3:
			enemy = this.controller.getResource("hunter");
			break;
		default:
			enemy = null;
			break;
		}
		return enemy;
	}
	public object getSpawnPoint()
	{
		// Range(0, 4) yields 0 to 3, one value per edge, so the default branch is not reached.
		int side = UnityEngine.Random.Range(0, 4);
		object result;
		switch (side)
		{
		case 0:
			result = this.getLeftSpawnPoint();
			break;
		case 1:
			result = this.getRightSpawnPoint();
			break;
		case 2:
			result = this.getBottomSpawnPoint();
			break;
		case 3:
			result = this.getTopSpawnPoint();
			break;
		default:
			result = null;
			break;
		}
		return result;
	}
	/// <summary>
	/// Each edge runs between two corner markers found by name, pulled 5 units inward at both ends.
	/// For example, corners at z = 20 and z = -20 give a left-edge span of z from 15 to -15. If a
	/// marker is missing from the scene, Find returns null and reading its transform throws.
	/// </summary>
	public Vector3 getLeftSpawnPoint()
	{
		Vector3 positionA = GameObject.Find("spawnPointTopLeft").transform.position + new Vector3(0f, 0f, -5f);
		Vector3 positionB = GameObject.Find("spawnPointBottomLeft").transform.position + new Vector3(0f, 0f, 5f);
		return this.generateRandomPoint(positionA, positionB);
	}
	public Vector3 getRightSpawnPoint()
	{
		Vector3 positionA = GameObject.Find("spawnPointTopRight").transform.position + new Vector3(0f, 0f, -5f);
		Vector3 positionB = GameObject.Find("spawnPointBottomRight").transform.position + new Vector3(0f, 0f, 5f);
		return this.generateRandomPoint(positionA, positionB);
	}
	/// <summary>
	/// Top and bottom edges are inset 5 units along x instead of z.
	/// </summary>
	public Vector3 getTopSpawnPoint()
	{
		Vector3 positionA = GameObject.Find("spawnPointTopLeft").transform.position + new Vector3(5f, 0f, 0f);
		Vector3 positionB = GameObject.Find("spawnPointTopRight").transform.position + new Vector3(-5f, 0f, 0f);
		return this.generateRandomPoint(positionA, positionB);
	}
	public Vector3 getBottomSpawnPoint()
	{
		Vector3 positionA = GameObject.Find("spawnPointBottomLeft").transform.position + new Vector3(5f, 0f, 0f);
		Vector3 positionB = GameObject.Find("spawnPointBottomRight").transform.position + new Vector3(-5f, 0f, 0f);
		return this.generateRandomPoint(positionA, positionB);
	}
	/// <summary>
	/// Draws each axis separately with the float Random.Range between the matching components of
	/// the two points. The call is resolved at runtime because the arguments are typed object. With
	/// both x values at -10 and z values of 15 and -15, the result has x = -10 and z anywhere in
	/// that span.
	/// </summary>
	public Vector3 generateRandomPoint(object positionA, object positionB)
	{
		return new Vector3((float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "x"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "x")
		}), (float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "y"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "y")
		}), (float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "z"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "z")
		}));
	}
	public void spawnAtRandomPositionWithRandomMovement(GameObject enemy)
	{
		Vector3 spawnPoint = (Vector3)this.getSpawnPoint();
		// The random rotation given here is replaced by the LookAt below.
		enemy = (GameObject)UnityEngine.Object.Instantiate(enemy, spawnPoint, UnityEngine.Random.rotation);
		// The clone's wrapScene bounds are read by index 0 to 3 as left, right, top and bottom.
		// The tests below treat top as the largest z and bottom as the smallest.
		object wrapSceneCoordinates = UnityScript.Lang.UnityRuntimeServices.Invoke(enemy.GetComponent(typeof(wrapScene)), "getWrapSceneCoordinates", new object[0], typeof(MonoBehaviour));
		object left = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			0
		});
		object right = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			1
		});
		object top = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			2
		});
		object bottom = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			3
		});
		Vector3 lookTarget = new Vector3(0f, 0f, 0f);
		Vector3 position = enemy.transform.position;
		// An enemy within 5 units of an edge is aimed at a random point on the opposite edge. The
		// tests run left, right, top, bottom, so a spawn near a corner takes the first match. If
		// none matches, the enemy faces the origin.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", position.x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", left, 5))))
		{
			lookTarget = this.getRightSpawnPoint();
		}
		else
		{
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", position.x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", right, 5))))
			{
				lookTarget = this.getLeftSpawnPoint();
			}
			else
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", position.z, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", top, 5))))
				{
					lookTarget = this.getBottomSpawnPoint();
				}
				else
				{
					if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", position.z, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", bottom, 5))))
					{
						lookTarget = this.getTopSpawnPoint();
					}
				}
			}
		}
		// A temporary GameObject carries the target for LookAt and is destroyed once the direction
		// is set.
		Transform refPoint = new GameObject("refPoint").transform;
		refPoint.position = lookTarget;
		enemy.transform.LookAt(refPoint);
		// The forward vector produced by LookAt becomes the movement direction.
		UnityScript.Lang.UnityRuntimeServices.Invoke(enemy.GetComponent(typeof(recieveRndMovement)), "startMovement", new object[]
		{
			enemy.transform.forward,
			this.roidStartspeedMultiplier
		}, typeof(MonoBehaviour));
		UnityEngine.Object.Destroy(refPoint.gameObject);
		// Registers the clone with the controller as an active asteroid.
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[]
		{
			enemy
		}, typeof(MonoBehaviour));
	}
	/// <summary>
	/// Before each asteroid, the warning stays on while fade rises and falls four times in 0.1
	/// steps. Each step waits 0.01 seconds, and every WaitForSeconds lasts at least one frame, so
	/// the warning spans dozens of frames.
	/// </summary>
	public IEnumerator generateAsteroids(int howMany)
	{
		if (!this.inUse)
		{
			this.inUse = true;
			this.generatedAsteroids++;
			for (int spawned = 0; spawned < howMany; spawned++)
			{
				this.showWarning = true;
				float fade = 0f;
				for (int i = 0; i < 4; i++)
				{
					while (fade < 1f)
					{
						fade += 0.1f;
						yield return new WaitForSeconds(0.01f);
					}
					while (fade > 0f)
					{
						fade -= 0.1f;
						yield return new WaitForSeconds(0.01f);
					}
				}
				this.showWarning = false;
				this.spawnAtRandomPositionWithRandomMovement(this.Asteroid);
			}
			// Cleared only after the last spawn; until then every new call is ignored.
			this.inUse = false;
		}
	}
}
