using System;
using UnityEngine;

/// <summary>
/// Wraps target around a rectangle of ±155 on x and ±96 on z.
/// </summary>
[Serializable]
public class ResetPosition : MonoBehaviour
{
	private Vector3 oldPosition;

	private Vector3 newPosition;

	private int newBoundarieX;

	private int newBoundarieZ;

	public Transform target;

	public virtual void Start()
	{
		float num = 155f;
		float num2 = 96f;
		newBoundarieX = (int) num;
		newBoundarieZ = (int) num2;
		Debug.Log(newBoundarieZ);
	}

	public virtual void Update()
	{
		if (!(((Component) target).transform.position.x <= (float) newBoundarieX))
		{
			Debug.Log("Hit X");
			// Crossing +155 puts the object on the opposite edge, at -155.
			float x = 0 - newBoundarieX;
			Vector3 position = ((Component) target).transform.position;
			float num = x;
			position.x = num;
			Vector3 vector = (((Component) target).transform.position = position);
		}
		if (!(((Component) target).transform.position.x >= 0 - newBoundarieX))
		{
			Debug.Log("Hit -X");
			float x2 = newBoundarieX;
			Vector3 position2 = ((Component) target).transform.position;
			float num2 = x2;
			position2.x = num2;
			Vector3 vector2 = (((Component) target).transform.position = position2);
		}
		// z uses a relative move of twice the bound, e.g. 97 becomes 97-192 = -95.
		if (!(((Component) target).transform.position.z <= (float) newBoundarieZ))
		{
			Debug.Log("Hit Z");
			Debug.Log(((Component) target).transform.position.z);
			((Component) target).transform.position += new Vector3(0f, 0f, (float) (newBoundarieZ * -2));
		}
		if (!(((Component) target).transform.position.z >= 0 - newBoundarieZ))
		{
			Debug.Log("Hit -Z");
			((Component) target).transform.position += new Vector3(0f, 0f, (float) (newBoundarieZ * 2));
		}
	}
}
