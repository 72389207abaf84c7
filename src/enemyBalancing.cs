/*
 * Schedules repeating enemy spawns according to the level reported to ChangedLevel. Each band of
 * levels picks an enemy list and starts several spawn loops. A loop waits its interval, spawns its
 * count of random picks through the enemy manager, then asks StartEnemySpawnLoop to run again.
 * StartEnemySpawnLoop restarts it only while the controller's level stays within the loop's bound,
 * or when the bound is -1. Start must run first so that the controller and manager are set.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemyBalancing : MonoBehaviour
{
	public int testValue;

	public int level;

	private object controller;

	private object enemyManager;

	public bool level21HasBeenCalled;

	private bool doSpawn;

	public enemyBalancing()
	{
		doSpawn = true;
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		enemyManager = GameObject.Find("enemyManager").GetComponent("enemyManager");
	}

	/// <summary>
	/// Every call for levels 1 to 20 adds new loops beside any that are still running. Level 21 and
	/// above starts one unbounded loop of three enemies every 120 + level seconds (141 s at level
	/// 21), and only once. Levels below 1 start nothing.
	/// </summary>
	public virtual void ChangedLevel(int whichLevel)
	{
		level = whichLevel;
		string[] enemies = null;
		if (level >= 1 && level <= 2)
		{
			enemies = new string[2] { "drainroid", "ironroid" };
			StartEnemySpawnLoop(enemies, 1, 120, 5);
			StartEnemySpawnLoop(enemies, 1, 241, 5);
		}
		else if (level >= 3 && level <= 10)
		{
			enemies = new string[3] { "drainroid", "ironroid", "disruptorroid" };
			StartEnemySpawnLoop(enemies, 1, 121, 10);
			StartEnemySpawnLoop(enemies, 1, 243, 10);
		}
		else if (level >= 11 && level <= 20)
		{
			enemies = new string[3] { "drainroid", "disruptorroid", "ironroid" };
			StartEnemySpawnLoop(enemies, 1, 124, 20);
			StartEnemySpawnLoop(enemies, 1, 189, 20);
			StartEnemySpawnLoop(enemies, 9, 601, 20);
		}
		else if (level >= 21 && !level21HasBeenCalled)
		{
			level21HasBeenCalled = true;
			enemies = new string[3] { "drainroid", "disruptorroid", "ironroid" };
			StartEnemySpawnLoop(enemies, 3, checked(120 + level), -1);
		}
	}

	/// <summary>
	/// Has no yield, so it runs as soon as it is called rather than as an iterator; every caller
	/// ignores the null result.
	/// </summary>
	public virtual IEnumerable StartEnemySpawnLoop(string[] whichEnemies, object howMany, object whatInterval, object toWhatLevel)
	{
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.Invoke(controller, "getLevel", new object[0]), toWhatLevel)))
		{
			StartCoroutine(enemySpawnLoop(whichEnemies, howMany, whatInterval, toWhatLevel));
		}
		else if (RuntimeServices.EqualityOperator(toWhatLevel, -1))
		{
			StartCoroutine(enemySpawnLoop(whichEnemies, howMany, whatInterval, toWhatLevel));
		}
		return null;
	}

	public virtual IEnumerator enemySpawnLoop(string[] whichEnemies, object howMany, object whatInterval, object toWhatLevel)
	{
		yield return new WaitForSeconds(RuntimeServices.UnboxSingle(whatInterval));
		int min = 0;
		int max = whichEnemies.Length;
		int count = RuntimeServices.UnboxInt32(howMany);
		for (int i = 0; i < count; i = checked(i + 1))
		{
			// Integer Range excludes max, so index covers every entry of whichEnemies.
			int index = UnityEngine.Random.Range(min, max);
			print(min.ToString() + " " + max.ToString() + " " + index.ToString());
			testValue = checked(testValue + 1);
			object enemyResource = UnityRuntimeServices.Invoke(controller, "getResource", new object[] { whichEnemies[index] }, typeof(MonoBehaviour));
			if (doSpawn)
			{
				UnityRuntimeServices.Invoke(enemyManager, "spawnEnemy", new object[] { enemyResource }, typeof(MonoBehaviour));
			}
		}
		StartEnemySpawnLoop(whichEnemies, howMany, whatInterval, toWhatLevel);
	}

	public virtual void disable()
	{
		doSpawn = false;
	}

	public virtual void enable()
	{
		doSpawn = true;
	}
}
