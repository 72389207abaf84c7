/*
 * Launches a homing missile from the player's ship at whatever target the ControllerAsteroids3d
 * component on the scene's "Controller" object reports. Start looks up the controller, ship and
 * shield by scene name, and registerNewShip and registerNewShield replace the last two later.
 * fireJavelin stores the target and spawns the missile into the shared javelin field. It then
 * calls boost, track and attack, which all act on that field, so they only work after fireJavelin
 * has set it.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class javelinController : MonoBehaviour
{
	public object ship;
	public object shield;
	public GameObject missile;
	public object javelin;
	private object lockedTarget;
	
	private bool trackEnabled;
	private bool attackMode;
	
	public double javelinTurningSpeed = 1f;
	public double javelinCruiseSpeed = 1f;//This value is used in the AI to set cruising speed
	
	private object hitTarget;
	
	private object returnedTarget;
	public object controller;

	public virtual void Start (){
         this.controller = GameObject.Find("Controller");
        this.ship = GameObject.Find("shipobj");
        this.shield = GameObject.Find("Force field");
     
	}

	
	public virtual void  registerNewShip (GameObject newShip){

		ship = newShip;
	}
	
	public virtual void  registerNewShield (GameObject newShield){

		shield = newShield;
	}
	
	virtual public object  getSmoke (){
		// Goes through the controller's ControllerAsteroids3d component and asks it for the
		// resource named "missileSmokeTrail".
		object controllerScript = RuntimeServices.Invoke(controller, "GetComponent", new object[]{"ControllerAsteroids3d"});
		object smokeTrail = RuntimeServices.Invoke(controllerScript, "getResource", new object[]{"missileSmokeTrail"});
		return smokeTrail;
	}
	
	virtual public void  fireJavelin (){
		
		// Reads the current target once at launch, and track hands it to the missile; a later
		// target change needs giveNewTarget.
		lockedTarget = RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]{"ControllerAsteroids3d"}), "getTarget", new object[]{});
		// The missile spawns at the ship's position with a random rotation, and no heading is set
		// here.
		javelin = UnityEngine.Object.Instantiate(missile, ((Vector3)(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(ship, "transform"), "position"))), UnityEngine.Random.rotation);

		
		playSound();
		// The missile starts inside the ship and its shield, so collisions with both are turned
		// off before it gets any force.
		Physics.IgnoreCollision(( UnityScript.Lang.UnityRuntimeServices.GetProperty(ship, "collider") as Collider ), ( UnityScript.Lang.UnityRuntimeServices.GetProperty(javelin, "collider") as Collider ));
        Physics.IgnoreCollision(( UnityScript.Lang.UnityRuntimeServices.GetProperty(shield, "collider") as Collider ), ( UnityScript.Lang.UnityRuntimeServices.GetProperty(javelin, "collider") as Collider ));
		// With no target the new missile is destroyed, but this call still goes on to boost, track
		// and attack on the same instance.
		if ((!RuntimeServices.ToBool(lockedTarget)))
        {
			UnityEngine.Object.Destroy((UnityEngine.Object)javelin);
		}
		boost();
        track();
		attack();
	}
	
	virtual public object  giveNewTarget (){
		// Queries the controller again rather than returning lockedTarget, and keeps the result in
		// returnedTarget.
		returnedTarget = RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]{"ControllerAsteroids3d"}), "getTarget", new object[]{});
		return returnedTarget;
	}
	
	virtual public void  boost (){
		// AddForce takes a world-space vector, so this push of 500 is along world forward whatever
		// the missile's random rotation is.
		UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(javelin, "rigidbody"), "AddForce", new object[]{Vector3.forward * 500}, typeof(UnityEngine.MonoBehaviour));
	}
	
	virtual public void  track (){
        // lockOn gets the target even when it is null, but the controller only draws the targeting
        // laser when a target exists.
        UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.Invoke(javelin, "GetComponent", new object[]{"javelinAI"}), "lockOn", new object[]{lockedTarget}, typeof(UnityEngine.MonoBehaviour));
		if (RuntimeServices.ToBool(lockedTarget))
        {
            UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]{"ControllerAsteroids3d"}), "lightUpLaser", new object[]{ UnityScript.Lang.UnityRuntimeServices.GetProperty(ship, "transform"), UnityScript.Lang.UnityRuntimeServices.GetProperty(lockedTarget, "transform"), lockedTarget, javelin}, typeof(UnityEngine.MonoBehaviour));
		}
	}
	
	virtual public void  attack (){
		attackMode = true;
        // Starts the javelinAI hunt at javelinCruiseSpeed, which is 1 unless it is changed in the
        // inspector.
        UnityScript.Lang.UnityRuntimeServices.Invoke(RuntimeServices.Invoke(javelin, "GetComponent", new object[]{"javelinAI"}), "hunt", new object[]{javelinCruiseSpeed}, typeof(UnityEngine.MonoBehaviour));
    }
	
	virtual public void  playSound (){
		// Plays the AudioSource on this controller's own GameObject, not on the missile.
		UnityScript.Lang.UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(AudioSource)), "Play", new object[]{}, typeof(UnityEngine.MonoBehaviour));
	}
}
