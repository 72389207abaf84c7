/*
 * Start picks a random drift from the configured ranges and begins a smoke burst. The legacy
 * particleEmitter emits with initialDirectionVelocity for emitTime seconds, then switches to
 * stopDirectionVelocity and stops emitting. Update moves the object by the drift every frame, so
 * its speed depends on the frame rate.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class asteroidParticle : MonoBehaviour
{
	public float emitTime = .4f;
	public float emitterSpeed;
	public float startSpeed = 40;
	public Vector3 initialDirectionVelocity = new Vector3 (0, 0, 0);
	public Vector3 stopDirectionVelocity = new Vector3 (0, 0, 0);
	public float stopSpeed;
	public Vector3 movementDirectionVelocity = new Vector3 (0, 0, 0);
	public float rotationSpeed;
	public int randomXMax;
	public int randomYMax;
	public int randomZMax;
	public int randomXMin;
	public int randomYMin;
	public int randomZMin;
	
	public virtual void Start ()
	{
		// The integer Range excludes the max: min 0 and max 3 give 0, 1 or 2 on that axis. Equal
		// min and max give that value.
		movementDirectionVelocity = new Vector3(UnityEngine.Random.Range(randomXMin, randomXMax), UnityEngine.Random.Range(randomYMin, randomYMax), UnityEngine.Random.Range(randomZMin, randomZMax));
		StartCoroutine(asteroidSmoke());
	}
	
	public virtual void Update ()
	{
		// Translate defaults to local space, so the drift follows the object's own rotation.
		transform.Translate (movementDirectionVelocity);
	}
	
	public virtual IEnumerator asteroidSmoke () {
		particleEmitter.emit = true;
		particleEmitter.localVelocity = initialDirectionVelocity;
		yield return new WaitForSeconds (emitTime);
		particleEmitter.localVelocity = stopDirectionVelocity;
		particleEmitter.emit = false;
	}
}
