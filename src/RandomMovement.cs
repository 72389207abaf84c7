/*
 * Gives target a random push: Start draws x and z from 200 to 309, and FixedUpdate applies that
 * force in target's local frame for the first 100 physics steps.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RandomMovement : MonoBehaviour
{
	public GameObject target;

	public int check;

	public object x;

	public object y;

	public object z;

	public virtual void Start()
	{
		x = UnityEngine.Random.Range(200, 310);
		z = UnityEngine.Random.Range(200, 310);
	}

	public virtual void FixedUpdate()
	{
		if (check < 100)
		{
			target.rigidbody.AddRelativeForce(new Vector3(RuntimeServices.UnboxSingle(x), 0f, RuntimeServices.UnboxSingle(z)));
			check++;
		}
	}
}
