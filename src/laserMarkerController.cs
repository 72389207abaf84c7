/*
 * Limits how many laser markers can exist at once through a counter that starts at 10. Each
 * spawned marker uses one slot, and oneMarkerLess gives one back.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class laserMarkerController : MonoBehaviour
{
	int allowedMarkers = 10;
	public GameObject laserMarker;
	public ControllerAsteroids3d controller;
	virtual public void  laserMarkerInstantiate ( Transform start ,   Transform end ,   GameObject target ,   GameObject missile   ){
		// When the count reaches 0, requests are dropped with no error until oneMarkerLess is
		// called.
		if (allowedMarkers > 0)
        {
            allowedMarkers--;
            // Spawns at the origin; lightItUp gets the start and end transforms to position the
            // marker.
            object instantiated = UnityEngine.Object.Instantiate(laserMarker, new Vector3(0, 0, 0), UnityEngine.Random.rotation);
            UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.Invoke(instantiated, "GetComponent", new object[]{"laserMarker"}), "lightItUp", new object[]{start, end, target, missile}, typeof(UnityEngine.MonoBehaviour));
        }
    }
	
	virtual public void  oneMarkerLess (){
		allowedMarkers++;
	}
	
	virtual public void  levelUpAllowedMarkers (){
	}
	
	virtual public object  getNewTarget (){
		// Looks up ControllerAsteroids3d again on the assigned controller's object and returns its
		// getTarget result.
		return UnityScript.Lang.UnityRuntimeServices.Invoke(controller.GetComponent("ControllerAsteroids3d"), "getTarget", new object[]{}, typeof(UnityEngine.MonoBehaviour));
	}
}
