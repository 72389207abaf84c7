/*
 * When the object has a parent and is farther than layerhieght from the main camera, or
 * layerhieght is below zero or NaN, it moves to the parent-space point saved by Main, shifted
 * layerhieght units toward the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleLayer2 : MonoBehaviour
{
	public float layerhieght;
	
	private Vector3 position;
	
	public virtual void Update ()
	{
		GameObject camObj = Camera.main.gameObject;
		Vector3 dist = camObj.transform.position - transform.position;

		if(transform.parent)
		{
			if(dist.magnitude > layerhieght || !(layerhieght >= 0))
				transform.position = transform.parent.TransformPoint(position) + dist.normalized * layerhieght;
		}
	}

	public virtual void Main ()
	{
		position = transform.localPosition;
	}

}
