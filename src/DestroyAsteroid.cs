/*
 * On the first collision with an object named "Laser(Clone)", this spawns the particle prefab and
 * a child asteroid at the asteroid's position and rotation, counts a point in this component and
 * destroys the asteroid.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyAsteroid : MonoBehaviour
{
	public GameObject asteroid;
	public GameObject child;
	public int pointList;
	public int laserCheck;
	public GameObject particleSystem;

	public virtual void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.name == "Laser(Clone)")
		{
			laserCheck++;
			// laserCheck counts every laser hit, and only the first one passes. Destroy takes
			// effect at the end of the frame, so a second hit in the same frame spawns no second
			// child.
			if(laserCheck <= 1)
			{
				Vector3 asteroidpos=asteroid.transform.position;
				Quaternion asteroidrot=asteroid.transform.rotation;
				Instantiate(particleSystem, asteroidpos, asteroidrot);
				GameObject newChild = (GameObject)Instantiate(child, asteroidpos, asteroidrot);// makes new asteroids
				newChild.transform.forward = asteroid.transform.forward;
				pointList++;
				Debug.Log(pointList);
				Destroy(asteroid);
			}
		}
	}
}
