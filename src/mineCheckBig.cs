/*
 * Sets up a large mine or bomb that sits under a parent rigidbody. Start looks up the
 * ControllerAsteroids3d component, turns off the parent's collisions and rolls a constant force
 * that Update applies every frame. After two seconds, destroy plays the attached audio and waits
 * 1.3 s. It then spawns hit, shockwave and heatwave effects from the controller's resources, plays
 * the big shockwave sound at the camera and removes the parent. Controller calls go through
 * dynamic, so member names are resolved only at run time.
 */
using UnityEngine;
using System.Collections;

//anv�nds av bomber och stora minor. L�gger med script p� minan.
public class mineCheckBig : MonoBehaviour {
	public dynamic controller;
	public object mineBeep;
	public object randomX;
	public object randomY;
	public object randomZ;
	private dynamic collisionObject;
	private bool canCollide = false;
	
	public void Update () {
		// The boxed values set in Start are unboxed back to float. Each lies in 0 to 1, so the
		// mine drifts toward the positive world axes.
		gameObject.transform.parent.gameObject.rigidbody.AddForce((float)randomX, (float)randomY, (float)randomZ);
	}
	
	public IEnumerator Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		GameObject ship = GameObject.Find ("shipobj");
		mineBeep = controller.GetComponent("ControllerAsteroids3d").getSound("mine beep");
		// Collisions on the parent are never turned back on before it is destroyed.
		gameObject.transform.parent.gameObject.rigidbody.detectCollisions = false;
		randomX = Random.Range(0f, 1f);
		randomY = Random.Range(0f, 1f);
		randomZ = Random.Range(0f, 1f);
		yield return new WaitForSeconds(2);
		StartCoroutine(destroy());
	}
	
	public IEnumerator destroy () {
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.3f);
		var mineHit = Instantiate(controller.GetComponent("ControllerAsteroids3d").getParticleSystem("mineHit"), gameObject.transform.position,gameObject.transform.rotation);
		var mineShockwave = Instantiate(controller.GetComponent("ControllerAsteroids3d").getResource("mineShockwaveBig"), gameObject.transform.position,gameObject.transform.rotation);
		
		var heatwave = Instantiate(controller.GetComponent("ControllerAsteroids3d").getResource("heatwave"), gameObject.transform.position,gameObject.transform.rotation);
		// The heatwave is configured before Explode so the size, duration and distortion values
		// apply to this blast.
		heatwave.GetComponent("DetonatorHeatwave").size = 1;
		heatwave.GetComponent("DetonatorHeatwave").duration = 0.5f;
		heatwave.GetComponent("DetonatorHeatwave").distortion = 50;
		heatwave.GetComponent("DetonatorHeatwave").Explode();
		AudioSource.PlayClipAtPoint(controller.getResource("mineBigShockwaveSound"), Camera.main.transform.position, controller.getMainVolume());
		if(collisionObject != null) controller.StartCoroutine(controller.call(collisionObject.gameObject));
		Destroy(transform.parent.gameObject);
	}
	public void damagePlayerShield () {
	}
}
