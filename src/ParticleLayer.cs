/*
 * Each late frame, a parented object beyond layerhieght from the main camera is moved toward it,
 * either by scaling through the camera or by offsetting its stored local rest point.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleLayer : MonoBehaviour
{
	public float layerhieght;
	public bool scalehack;
	
	private Vector3 position;
	private Transform theParent;

	public virtual void LateUpdate()
	{
		var camObj = Camera.main.gameObject;
		var vec = camObj.transform.position - transform.position;
		var d = vec.magnitude;

		if ( transform.parent )
		{
			// Also true when layerhieght is negative or NaN.
			if ( d > layerhieght || !( layerhieght >= 0 ) )
			{
				if ( scalehack )
				{
					transform.localScale = Vector3.one;
					transform.localPosition = Vector3.zero;
					theParent = transform.parent;
					transform.parent = Camera.main.transform;
					// Factor (d - layerhieght)/d: d=10 and layerhieght=4 give 0.6, shrinking its
					// size and its offset from the camera.
					Camera.main.transform.localScale = Vector3.one*(1/d * (d - layerhieght));
					transform.parent = theParent;
					Camera.main.transform.localScale = Vector3.one;
				}
				else
				{
					transform.position = transform.parent.TransformPoint( position ) + (vec.normalized*layerhieght);
				}
			}
		}
	}
	
	public virtual void Main () {
		position = transform.localPosition;
	}	
}
