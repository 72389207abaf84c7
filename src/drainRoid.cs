/*
 * Drains the ship while it sits inside this enemy's trigger. Each stay callback tells the force
 * field it is colliding and stretches the drain beam from this object to the ship; leaving the
 * trigger reports no collision and collapses the beam back onto this object. The ship is
 * recognized only by its GameObject name.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class drainRoid : MonoBehaviour
{
	private object controller;

	private object forceField;

	private object drainBeam;

	public drainRoid()
	{
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		// The force field may be absent from the scene; then forceField stays null and the drain
		// calls below are skipped, while the beam still follows the ship.
		if (GameObject.Find("Force field"))
		{
			forceField = GameObject.Find("Force field").GetComponent("forceField");
		}
		drainBeam = GetComponentInChildren(typeof(beamStartToEnd));
		UnityRuntimeServices.Invoke(drainBeam, "setDrawPoints", new object[] { transform, transform }, typeof(MonoBehaviour));
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name.Equals("shipobj"))
		{
			if (forceField != null)
			{
				UnityRuntimeServices.Invoke(forceField, "isColliding", new object[] { true }, typeof(MonoBehaviour));
			}
			// This runs on every physics step while the two overlap, so the beam end follows the
			// moving ship.
			UnityRuntimeServices.Invoke(drainBeam, "setDrawPoints", new object[] { transform, other.transform }, typeof(MonoBehaviour));
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name.Equals("shipobj"))
		{
			if (forceField != null)
			{
				UnityRuntimeServices.Invoke(forceField, "isColliding", new object[] { false }, typeof(MonoBehaviour));
			}
			UnityRuntimeServices.Invoke(drainBeam, "setDrawPoints", new object[] { transform, transform }, typeof(MonoBehaviour));
		}
	}
}
