/*
 * Destroys the weapon on any collision: at once when the other object is on layer 8, otherwise
 * after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyWeapon : MonoBehaviour
{
	public GameObject weapon;

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.layer == 8)
		{
			Destroy(weapon);
		}
		else
		{
			yield return new WaitForSeconds(0.6f);
			Destroy(weapon);
		}
	}
}
