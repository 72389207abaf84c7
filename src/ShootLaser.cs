/*
 * Spawns a bullet at the given pose and pushes it along its own forward axis with bulletSpeed
 * force. It then makes the bullet ignore every object tagged enemy at that moment.
 */
using UnityEngine;

[System.Serializable]
public class ShootLaser : MonoBehaviour
{
	public GameObject bullet;
	public float bulletSpeed = 50;

	public virtual void Shoot(Vector3 bulletPosition, Quaternion bulletRotation)
	{
		var bulletClone = (GameObject)Instantiate(bullet, bulletPosition, bulletRotation);
		bulletClone.rigidbody.AddRelativeForce(Vector3.forward * bulletSpeed);

		var enemies = GameObject.FindGameObjectsWithTag("enemy");
		foreach (GameObject enemy in enemies)
		{
			Physics.IgnoreCollision(bulletClone.collider, enemy.collider);
		}
	}
}
