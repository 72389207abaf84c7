/*
 * Every frame, makes physics ignore contacts between this object's collider and MouseDetector's
 * collider.
 */
using UnityEngine;

[System.Serializable]
public class laserCollisionFix : MonoBehaviour {

    //lazyFix
	public virtual void Update () {
       
        Physics.IgnoreCollision(transform.GetComponent<Collider>(), GameObject.Find("MouseDetector").GetComponent<Collider>());

    }
}
