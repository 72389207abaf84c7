/*
 * Keeps a smoke emitter on a missile. startFollow runs a coroutine that copies the missile's
 * position every frame until the missile is destroyed, then stops emission. Update then removes
 * the smoke once its last particle has died.
 */
using UnityEngine;
using System.Collections;

//Anv�nds f�r att d�lja partiklarna bakom missilen.
public class missileSmokeFollow : MonoBehaviour {
	public object controller;
	public bool hasStopped = false;
	
	public void Update () {
		if(gameObject.particleEmitter.particleCount < 1 && hasStopped == true) destroy();
	}
	
	public IEnumerator followMissile (GameObject missile) {
		while(missile){
			gameObject.transform.position = missile.transform.position;
			yield return null;
		}
		if(!missile) {
			particleEmitter.emit = false;
			hasStopped = true;
		}
	}
	
	public void startFollow (GameObject missile) {
		StartCoroutine(followMissile(missile));
	}
	
	public void destroy () {
		Destroy(gameObject);
	}
}
