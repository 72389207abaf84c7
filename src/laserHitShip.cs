/*
 * Child trigger that passes contacts with the ship or force field to its parent's
 * laserCheck.shipHit.
 */
using UnityEngine;

[System.Serializable]
public class laserHitShip : MonoBehaviour {

	// Use this for initialization
	laserCheck laser;
	public virtual void Start(){
		laser = transform.parent.gameObject.GetComponent<laserCheck>();}

	public virtual void OnTriggerEnter(Collider collision){
		if ((collision.name.Contains("Force field") || collision.name.Contains("shipobj"))) {			
				laser.shipHit();
		}

	}
}
