/*
 * Makes an enemy handle plasma shots in a repeating cycle: the first reflectedNrOfPlasmaShots hits
 * bounce off, the next hitNrOfPlasmaShots count as real hits, then the counter resets.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ironroid : MonoBehaviour
{
	private int hitIterator;

	public Transform center;

	public int reflectedNrOfPlasmaShots;

	public int hitNrOfPlasmaShots;

	public ironroid()
	{
		reflectedNrOfPlasmaShots = 6;
		hitNrOfPlasmaShots = 2;
	}

	public virtual void laserHit(GameObject laser)
	{
		if (hitIterator < reflectedNrOfPlasmaShots)
		{
			reflect(laser);
			hitIterator = checked(hitIterator + 1);
			return;
		}
		hit(laser);
		// With the defaults 6 and 2, hits 1 to 6 reflect and hits 7 and 8 land; hit 8 (counter 7)
		// resets the counter to 0.
		if (hitIterator >= checked(reflectedNrOfPlasmaShots + hitNrOfPlasmaShots - 1))
		{
			hitIterator = 0;
		}
		else
		{
			hitIterator = checked(hitIterator + 1);
		}
	}

	public virtual void reflect(GameObject laser)
	{
		Transform refPoint = new GameObject("refPoint").transform;
		refPoint.position = laser.transform.position;
		// Aiming center at the impact point sends the laser straight outward from the center, at
		// unchanged speed.
		center.LookAt(refPoint);
		laser.transform.rotation = center.rotation;
		float magnitude = laser.rigidbody.velocity.magnitude;
		laser.rigidbody.velocity = laser.transform.forward * magnitude;
		UnityEngine.Object.Destroy(refPoint.gameObject);
	}

	public virtual void hit(GameObject laser)
	{
		UnityRuntimeServices.Invoke(laser.GetComponent(typeof(laserCheck)), "ironroidHit", new object[] { gameObject }, typeof(MonoBehaviour));
	}
}
