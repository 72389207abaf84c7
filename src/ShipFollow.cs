using System;
using UnityEngine;

/// <summary>
/// Keeps this object over target on x and z while copying the y rotation of the object named
/// "Cube".
/// </summary>
[Serializable]
public class ShipFollow : MonoBehaviour
{
	public Transform target;

	public virtual void Update()
	{
		float y = GameObject.Find("Cube").transform.eulerAngles.y;
		float x = target.position.x;
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
		float z = target.position.z;
		Vector3 position2 = transform.position;
		position2.z = z;
		transform.position = position2;
		Vector3 rotation = transform.eulerAngles;
		// Copies the yaw as an Euler angle, keeping this object's own pitch and roll.
		rotation.y = y;
		transform.rotation = Quaternion.Euler(rotation);
		MonoBehaviour.print(transform.rotation.y);
	}
}
