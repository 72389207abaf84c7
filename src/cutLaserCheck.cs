/*
 * Hands every object that enters this trigger to the call coroutine of the ControllerAsteroids3d
 * component, started on that controller.
 */
using UnityEngine;

[System.Serializable]
public class cutLaserCheck : MonoBehaviour
{
	public dynamic controller;

	public virtual void Update()
	{
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		controller.StartCoroutine(controller.call(collision.gameObject));
	}
}
