/*
 * Each Fire1 press spawns a missile copy at the launcher's position and rotation, sends it forward
 * at speedOfMissile, and then calls findTarget.
 */
using UnityEngine;

[System.Serializable]
public class Javelin : MonoBehaviour
{
	public Rigidbody missile;
	public Rigidbody launcher;
	public Rigidbody asteroidTarget;
	public float speedOfMissile = 20.0f;
	public targetList targetList;

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			fireMissile();
			findTarget();
		}
	}

	public virtual void fireMissile() {
		Rigidbody newMissile = (Rigidbody)Instantiate(missile, launcher.transform.position, launcher.transform.rotation);
		// The velocity follows this object's facing, not the launcher rotation used for the spawn.
		newMissile.velocity = transform.TransformDirection(new Vector3(0, 0, speedOfMissile));

		// The missile ignores collisions with the collider on this object's root.
		Physics.IgnoreCollision(newMissile.collider, transform.root.collider);
	}

	public virtual void findTarget()
	{

	}
}
