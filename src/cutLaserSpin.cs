/*
 * Keeps this laser object on the position of the object named "shipobj" every physics step and
 * destroys it as soon as that object is gone. After fireCutLaser starts, it also spins 180 degrees
 * per second about Y, then destroys itself two seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class cutLaserSpin : MonoBehaviour
{
	private GameObject ship;
	
	private bool isActive = false;
	
	
	public virtual void Start()
	{
		ship = GameObject.Find("shipobj");
	}
	
	public virtual IEnumerator fireCutLaser()
	{
		this.isActive = true;
		yield return new WaitForSeconds(2.0f);
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void FixedUpdate()
	{
		if ((ship))
		{
			transform.position = ship.transform.position;
			if (isActive)
			{
				transform.Rotate(0, 180 * Time.deltaTime, 0);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
