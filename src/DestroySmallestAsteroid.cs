/*
 * This works like DestroyAsteroid: only the first laser hit counts. That hit plays the particle
 * effect, adds a point and destroys the asteroid, but spawns no child.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroySmallestAsteroid : MonoBehaviour
{
	public GameObject asteroid;
	public int pointList;
	public int laserCheck;
	public GameObject particleSystem;

	public virtual void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.name == "Laser(Clone)")
		{
			laserCheck++;
			if(laserCheck <= 1)
			{
				Vector3 asteroidpos = asteroid.transform.position;
				Quaternion asteroidrot = asteroid.transform.rotation;
				Instantiate(particleSystem, asteroidpos, asteroidrot);
				pointList++;
				Debug.Log(pointList);
				Destroy(asteroid);
			}
		}
	}
}
