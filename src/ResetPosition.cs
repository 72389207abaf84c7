/*
 * Wraps target around a rectangular area, keeping x within ±155 and z within ±96, with bounds set
 * in Start and checked every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetPosition : MonoBehaviour
{
	private Vector3 oldPosition;

	private Vector3 newPosition;

	private int newBoundarieX;

	private int newBoundarieZ;

	public Transform target;

	public virtual void Start()
	{
		newBoundarieX = 155;
		newBoundarieZ = 96;
		Debug.Log(newBoundarieZ);
	}

	public virtual void Update()
	{
		if (!(target.transform.position.x <= newBoundarieX))
		{
			Debug.Log("Hit X");
			// Crossing +155 puts the object on the opposite edge, at -155.
			Vector3 position = target.transform.position;
			position.x = 0 - newBoundarieX;
			target.transform.position = position;
		}
		// Runs after the +X case, and a point moved to -155 passes this test, so one crossing
		// never bounces back in the same frame.
		if (!(target.transform.position.x >= 0 - newBoundarieX))
		{
			Debug.Log("Hit -X");
			Vector3 position = target.transform.position;
			position.x = newBoundarieX;
			target.transform.position = position;
		}
		if (!(target.transform.position.z <= newBoundarieZ))
		{
			Debug.Log("Hit Z");
			Debug.Log(target.transform.position.z);
			// Z wraps by shifting the full width of 192 instead of snapping, e.g. z 97 becomes
			// -95, so the overshoot is kept.
			target.transform.position += new Vector3(0f, 0f, newBoundarieZ * -2);
		}
		if (!(target.transform.position.z >= 0 - newBoundarieZ))
		{
			Debug.Log("Hit -Z");
			target.transform.position += new Vector3(0f, 0f, newBoundarieZ * 2);
		}
	}
}
