/*
 * Registers its own game object with the controller as an active asteroid when Start runs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class registerAsteroid : MonoBehaviour
{
	public object controller;

	public virtual void Main()
	{
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		UnityRuntimeServices.Invoke(controller, "addAnActiveAsteroid", new object[] { gameObject }, typeof(MonoBehaviour));
	}
}
