/*
 * Drives an enemy that alternates a pause phase with an attack phase on a fixed cycle, restyling a
 * pulsing child effect and a beam for each phase. Update advances a clock and maps it into the
 * cycle. During attack it asks the controller for a tractor beam every frame and stretches the
 * beam to the ship; during pause it tells the controller once to stop and collapses the beam onto
 * itself. Start must have found the controller, pulsator, beam and ship first, and all calls on
 * them are dispatched by name at runtime.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class disruptorRoid : MonoBehaviour
{
	public float durationOfAttack;

	public float pauseBetweenAttacks;

	public float pauseSpeed;

	public float attackSpeed;

	public float attackSize;

	public float pauseSize;

	private object pulsatorScript;

	private float timeSinceStart;

	private float timeSinceRepeat;

	private object controller;

	private bool didSayStop;

	private object ship;

	private object disruptorBeam;

	public disruptorRoid()
	{
		durationOfAttack = 3f;
		pauseBetweenAttacks = 3f;
		pauseSpeed = 5f;
		attackSpeed = 5f;
		attackSize = 15f;
		pauseSize = 15f;
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		pulsatorScript = GetComponentInChildren(typeof(Pulsator));
		RuntimeServices.SetProperty(GetComponent(typeof(lookAt)), "target", GameObject.Find("Main Camera").transform);
		ship = GameObject.Find("shipobj");
		disruptorBeam = GetComponentInChildren(typeof(beamStartToEnd));
		UnityRuntimeServices.Invoke(disruptorBeam, "setDrawPoints", new object[] { transform, transform }, typeof(MonoBehaviour));
	}

	public virtual void Update()
	{
		timeSinceStart += Time.deltaTime;
		// Position within a cycle of durationOfAttack + pauseBetweenAttacks seconds; with the
		// defaults (6 s) a clock of 7.5 gives 1.5, a pause frame, and 4.0 gives an attack frame.
		// The cycle opens with the pause, since 0 <= pauseBetweenAttacks.
		timeSinceRepeat = Mathf.Repeat(timeSinceStart, durationOfAttack + pauseBetweenAttacks);
		if (timeSinceRepeat <= pauseBetweenAttacks)
		{
			// didSayStop makes the stop call fire once per pause phase; the attack branch resets
			// it.
			if (!didSayStop)
			{
				UnityRuntimeServices.Invoke(controller, "enemyCallTractorBeam", new object[] { false }, typeof(MonoBehaviour));
				didSayStop = true;
			}
			UnityRuntimeServices.Invoke(pulsatorScript, "doPingPongStyle", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(pulsatorScript, "setPulseSpeed", new object[] { pauseSpeed }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(pulsatorScript, "setMaxSize", new object[] { pauseSize }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(disruptorBeam, "setDrawPoints", new object[] { transform, transform }, typeof(MonoBehaviour));
		}
		else
		{
			didSayStop = false;
			UnityRuntimeServices.Invoke(controller, "enemyCallTractorBeam", new object[] { true }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(pulsatorScript, "doRepeatStyle", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(pulsatorScript, "setPulseSpeed", new object[] { attackSpeed }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(pulsatorScript, "setMaxSize", new object[] { attackSize }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(disruptorBeam, "setDrawPoints", new object[] { transform, UnityRuntimeServices.GetProperty(ship, "transform") }, typeof(MonoBehaviour));
		}
	}
}
