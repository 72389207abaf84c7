/*
 * Turns player input into weapon commands on the "ControllerAsteroids3d" component of the object
 * named "Controller". The special button fires only while market is false and an object tagged
 * "asteroid" or "killable" exists. The scroll wheel cycles through slots 0 to 5, wrapping at the
 * ends and skipping locked slots. The current slot is sent to the controller's
 * weaponGUISelectWeapon every frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class fireWeapon : MonoBehaviour
{
	public	object	controller;
	
	public	int	weapon = 0;
	
	private bool market = false;
	
	
	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}
	
	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire Special 1") && !market)
		{
			GameObject asteroid = GameObject.FindWithTag("asteroid");
			if (asteroid || GameObject.FindWithTag("killable"))
			{
				UnityRuntimeServices.Invoke(controller, "fireSpecial", new object[0]{  }, typeof(MonoBehaviour));
			}
		}
		if (Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			if (weapon < 5)
			{
				weapon++;
			}
			else
			{
				weapon = 0;
			}
			// Scrolling up from 5 wraps to 0; if slot 0 is locked, this keeps stepping to 1, 2 and
			// on until getUnlockedWeapon returns true.
			while (!(RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{weapon}))))
			{
				if (weapon < 5)
				{
					weapon++;
				}
				else
				{
					weapon = 0;
				}
			}
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			if (weapon > 0)
			{
				weapon--;
			}
			else
			{
				weapon = 5;
			}
			while (!(RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{weapon}))))
			{
				if (weapon > 0)
				{
					weapon--;
				}
				else
				{
					weapon = 5;
				}
			}
		}
		// Keys 1 to 6 select slots 0 to 5 and do nothing for a locked slot; if several keys go
		// down in one frame, the later check wins.
		if ((Input.GetKeyDown(KeyCode.Alpha1) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{0}))))
		{
			weapon = 0;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha2) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{1}))))
		{
			weapon = 1;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha3) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{2}))))
		{
			weapon = 2;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha4) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{3}))))
		{
			weapon = 3;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha5) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{4}))))
		{
			weapon = 4;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha6) && RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]{5}))))
		{
			weapon = 5;
		}
		UnityRuntimeServices.Invoke(controller, "weaponGUISelectWeapon", new object[]{weapon}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Each call flips market, so the first call blocks the special fire and the next call allows
	/// it again.
	/// </summary>
	public virtual void CheckDisableWeapons()
	{
		if (market)
		{
			market = false;
		}
		else
		{
			market = true;
		}
	}
}
