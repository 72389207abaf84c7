/*
 * On Start, hands the controller's ControllerAsteroids3d component three references through
 * late-bound calls: this ship's GameObject, the object named "Force field" as its shield, and the
 * destroyPlayerShip component on this ship.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class registerPlayerShip : MonoBehaviour
{
	public object controller;

	public virtual void Update()
	{
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller");
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "registerPlayerShip", new object[1] { base.gameObject }, typeof(MonoBehaviour));
		// GameObject.Find returns only active objects, so a shield that is inactive at this point
		// is passed as null.
		GameObject playerShield = GameObject.Find("Force field");
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "registerPlayerShield", new object[1] { playerShield }, typeof(MonoBehaviour));
		object destroyScript = base.gameObject.GetComponent("destroyPlayerShip");
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "registerPlayerDestroyScript", new object[1] { destroyScript }, typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
