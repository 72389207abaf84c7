/*
 * Applies a single explosion to every rigidbody inside explosionRadius and passes each hit object
 * to the controller's callFromExplosion coroutine. It pauses 0.01 s between hits, which spreads
 * the work over several frames. Update destroys the object destroyTime seconds after the explosion
 * started.
 */
using UnityEngine;
using System.Collections;

//Shockwaveexplosion f�r en mina.
public class mineShockwave : MonoBehaviour {
	public dynamic controller;
	public int explosionRadius = 1000;
	public int explosionPower = 1;
	public Collider[] colliders;
	
	private float _lastExplosionTime = 1000;
	public float destroyTime = 5;
	
	public void Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		StartCoroutine(Explode());
	}
	
	public IEnumerator Explode () {
		Collider[] colliders = Physics.OverlapSphere (transform.position, explosionRadius);
		_lastExplosionTime = Time.time;
		foreach (Collider hit in colliders) {
			if (!hit)
				continue;

			// Apply explosion force if this game object has a rigidbody
			if (hit.rigidbody && hit != null) {
				hit.rigidbody.AddExplosionForce(explosionPower, transform.position, explosionRadius);
				controller.StartCoroutine(controller.callFromExplosion(hit.gameObject));
				yield return new WaitForSeconds(0.01f);
			}
		}
	}
	public void Update () {
		// A destroyTime of zero or less disables self-destruction.
		if(!(destroyTime <= 0) && !(_lastExplosionTime + destroyTime > Time.time)) Destroy(gameObject);
	}
}
