/*
 * Tracks live asteroid objects in an array plus a separate running count, which are updated
 * independently and can differ. Objects go in through addToActive and leave through
 * removeFromActive, which matches by instance ID and reports each removal to the metrics
 * component. checkIfNextLevel turns the count into the public check flag once the tutorial is off.
 * checkClosest scans the array for the asteroid nearest the ship.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class countAsteroids : MonoBehaviour
{
	private UnityScript.Lang.Array asteroidArray;

	public bool check;

	private int activeAsteroids;

	private int index;

	public GameObject ship;

	private bool tutorialActive;

	/// <summary>
	/// Looked up by scene name in Awake and called by method name at run time.
	/// </summary>
	private object metrics;

	public int size;

	public virtual void Awake()
	{
		metrics = GameObject.Find("metricsManager").GetComponent("metricsManager");
	}

	public virtual void Update()
	{
		// Copies the array length into size each frame; it is separate from activeAsteroids.
		size = asteroidArray.length;
	}

	public countAsteroids()
	{
		asteroidArray = new UnityScript.Lang.Array();
		tutorialActive = true;
	}

	public virtual void addToActive(GameObject asteroidToArray)
	{
		activeAsteroids = checked(activeAsteroids + 1);
		asteroidArray.Add(asteroidToArray);
	}

	public virtual int getNumberOfActiveAsteroids()
	{
		return activeAsteroids;
	}

	public virtual void removeFromActive(GameObject asteroidFromArray)
	{
		UnityRuntimeServices.Invoke(metrics, "UpdateRoidsDestroyed", new object[] { 1 }, typeof(MonoBehaviour));
		index = 0;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(asteroidArray);
		object current;
		while (enumerator.MoveNext())
		{
			current = enumerator.Current;
			// Compares instance IDs, not references. A match is removed at the current index;
			// index only advances past entries that don't match.
			if (RuntimeServices.EqualityOperator(RuntimeServices.Invoke(current, "GetInstanceID", new object[0]), asteroidFromArray.GetInstanceID()))
			{
				asteroidArray.RemoveAt(index);
			}
			else
			{
				index = checked(index + 1);
			}
		}
		// Decrements once per call, even when no entry matched.
		activeAsteroids = checked(activeAsteroids - 1);
	}

	public virtual void checkIfNextLevel()
	{
		if (activeAsteroids <= 0 && !tutorialActive)
		{
			check = true;
		}
		else
		{
			check = false;
		}
	}

	public virtual object checkClosest()
	{
		if (ship)
		{
			double closestDistance = 100000.0;
			double distance = 100000.0;
			object result = null;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(asteroidArray);
			object current;
			while (enumerator.MoveNext())
			{
				current = enumerator.Current;
				distance = Vector3.Distance(ship.transform.position, (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(current, "transform"), "position"));
				UnityRuntimeServices.Update(enumerator, current);
				// Uses "not greater", so on a tie the later asteroid wins; an asteroid farther
				// than 100000 is never picked, leaving null.
				if (!(distance > closestDistance))
				{
					closestDistance = distance;
					result = current;
					UnityRuntimeServices.Update(enumerator, current);
				}
			}
			return result;
		}
		return null;
	}

	public virtual void deactivateTutorial()
	{
		tutorialActive = false;
	}

	public virtual void resetAsteroidArray()
	{
		// Clears only the array; the counter needs resetActiveAsteroids.
		asteroidArray = new UnityScript.Lang.Array();
	}

	public virtual void resetActiveAsteroids()
	{
		activeAsteroids = 0;
	}
}
