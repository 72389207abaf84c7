/*
 * Pushes the rigidbody with the force set by startMovement for at most 100 physics steps in total,
 * since check never resets.
 */
using System;
using UnityEngine;

[Serializable]
public class recieveRndMovement : MonoBehaviour
{
	private int check;

	private bool move;

	private float x;

	private float y;

	private float z;

	public recieveRndMovement()
	{
	}

	public virtual void FixedUpdate()
	{
		if (move && check < 100)
		{
			rigidbody.AddForce(new Vector3(x, y, z));
			check = checked(check + 1);
		}
	}

	public virtual void startMovement(Vector3 vect, float multiplier)
	{
		// Example: vect (1,0,0), multiplier 2 and factor 2.5 give a force of (5,0,0).
		float factor = UnityEngine.Random.Range(2f, 3.1f);
		x = vect.x * multiplier * factor;
		y = vect.y * multiplier * factor;
		z = vect.z * multiplier * factor;
		move = true;
	}
}
