/*
 * Spawns a random core prefab chosen by the controller at this object's position and rotation
 * whenever drop is called.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dropKreditsCore : MonoBehaviour
{
	public object controller;

	public virtual void Update()
	{
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}

	public virtual void drop()
	{
		// controller is assigned in Start, so drop depends on Start having run.
		object core = UnityRuntimeServices.Invoke(controller, "getRandomCore", new object[0], typeof(MonoBehaviour));
		UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(core, typeof(UnityEngine.Object)), transform.position, transform.rotation);
	}
}
