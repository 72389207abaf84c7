/*
 * On trigger contact with any object whose name doesn't contain drainSphere, passes that object to
 * the controller's call coroutine, spawns missileHit particles at the missile and destroys the
 * missile.
 */
using UnityEngine;

//anv�nd av missiler, l�gg p� missilen.
public class missileCheck : MonoBehaviour {
	public dynamic controller;
	
	public void Update () {
	
	}
	
	public void Start () {
		controller = GameObject.Find("Controller");
	}
	
	public void OnTriggerEnter (Collider collision) {
		if(!collision.gameObject.name.Contains("drainSphere")) {
			controller.GetComponent("ControllerAsteroids3d").StartCoroutine(controller.GetComponent("ControllerAsteroids3d").call(collision.gameObject));
			Instantiate(controller.GetComponent("ControllerAsteroids3d").getParticleSystem("missileHit"), gameObject.transform.position,gameObject.transform.rotation);
			Destroy(gameObject);
		}
		
	}
}
