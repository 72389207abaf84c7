/*
 * Destroys the player's ship on contact with an asteroid-tagged object, but only while killable is
 * true; it starts false and only flipKillSwitch changes it from outside. Start fetches the
 * controller component and two prefabs through its getResource method. killShip then spawns four
 * shockwaves over about 0.7 seconds, adds debris, reports game over to the controller and destroys
 * the ship.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class destroyPlayerShip : MonoBehaviour
{
	public object controller;

	public bool killable = false;

	public object shipDebris;

	public object mineShockwave;

	public virtual void Start()
	{
		// Start must have run before any kill, since killShip instantiates the prefabs fetched
		// here and calls the controller.
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		shipDebris = UnityRuntimeServices.Invoke(controller, "getResource", new object[1] { "Dead Player" }, typeof(MonoBehaviour));
		mineShockwave = UnityRuntimeServices.Invoke(controller, "getResource", new object[1] { "mineShockwave" }, typeof(MonoBehaviour));
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Enter and Stay both trigger, so a ship made killable while already touching an asteroid
		// dies on the next physics step.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "asteroid") && killable)
		{
			StartCoroutine_Auto(killShip());
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "asteroid") && killable)
		{
			StartCoroutine_Auto(killShip());
		}
	}

	/// <summary>
	/// killable is cleared at once, so further asteroid contact while the waits run starts no
	/// other copy of this coroutine.
	/// </summary>
	public virtual IEnumerator killShip()
	{
		if (killable)
		{
			killable = false;
			UnityEngine.Object.Instantiate((UnityEngine.Object)mineShockwave, base.gameObject.transform.position, UnityEngine.Random.rotation);
			yield return new WaitForSeconds(0.1f);
			// Random.Range with int arguments returns 1 to 9, so each later shockwave lands 1 to 9
			// units off on every axis, always in the positive direction.
			UnityEngine.Object.Instantiate((UnityEngine.Object)mineShockwave, base.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10)), UnityEngine.Random.rotation);
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Object.Instantiate((UnityEngine.Object)mineShockwave, base.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10)), UnityEngine.Random.rotation);
			yield return new WaitForSeconds(0.1f);
			UnityEngine.Object.Instantiate((UnityEngine.Object)mineShockwave, base.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10)), UnityEngine.Random.rotation);
			UnityEngine.Object.Instantiate((UnityEngine.Object)shipDebris, base.gameObject.transform.position, UnityEngine.Random.rotation);
			UnityRuntimeServices.Invoke(controller, "setGameOverState", new object[1] { true }, typeof(MonoBehaviour));
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void flipKillSwitch(bool canKill)
	{
		// Passing false makes the ship immune again, though a killShip already past its check
		// still finishes.
		killable = canKill;
	}

	public virtual void Main()
	{
	}
}
