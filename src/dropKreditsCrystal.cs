/*
 * Asks the controller for a random crystal prefab when drop is called and instantiates it at this
 * object's position and rotation; the controller is looked up in Start.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dropKreditsCrystal : MonoBehaviour
{
	public object controller;

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}

	public virtual void drop()
	{
		if (gameObject != null)
		{
			object crystal = UnityRuntimeServices.Invoke(controller, "getRandomCrystal", new object[0], typeof(MonoBehaviour));
			UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(crystal, typeof(UnityEngine.Object)), transform.position, transform.rotation);
		}
	}
}
