/*
 * Fires the cutting laser from the player's ship. Start finds the ship and gets the prefab from
 * the resourceHolder's getResource, so it must run before cutLaser. Each cutLaser call spawns a
 * copy at the ship's position and rotation, then starts it through its cutLaserSpin component.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class laserCutController : MonoBehaviour
{
	public object ship;
	public object cutLaserPrefab;

	public virtual void Start (){

        ship = GameObject.Find("shipobj");



        object resourceHolderScript = GameObject.Find("resourceGameObject").GetComponent("resourceHolder");
        cutLaserPrefab = RuntimeServices.Invoke(resourceHolderScript, "getResource", new object[]{"cutLaserPrefab"});
	}

	public virtual void  Update (){
	}

	virtual public void  cutLaser (){
        // Uses the ship's own rotation, so the laser points the way the ship faces at the moment
        // of firing.
        object cutLaserInstance = UnityEngine.Object.Instantiate((UnityEngine.Object)cutLaserPrefab, ((Vector3)(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(ship, "transform"), "position"))), ((Quaternion)(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"))));
        UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.Invoke(cutLaserInstance, "GetComponent", new object[]{"cutLaserSpin"}), "fireCutLaser", new object[]{}, typeof(UnityEngine.MonoBehaviour));
	}
}
