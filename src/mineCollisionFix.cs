/*
 * Pushes a newly spawned rigidbody away from the ship's facing at 20 units/s with collisions off,
 * and re-enables them after one second so it can move clear first.
 */
using UnityEngine;
using System.Collections;

//DEPRECERAT TROLIGEN
public class mineCollisionFix : MonoBehaviour {
	public int moveTheLeastInX;
	public int moveTheLeastInZ;
	
	public IEnumerator Start () {
		rigidbody.detectCollisions = false;
		GameObject ship = GameObject.Find ("shipobj");
		rigidbody.AddForce(-ship.transform.forward*20, ForceMode.VelocityChange);
		yield return new WaitForSeconds(1);
		rigidbody.detectCollisions = true;
	}
}
