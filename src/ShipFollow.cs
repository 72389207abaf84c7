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
		Vector3 position = ((Component) this).transform.position;
		float num = x;
		position.x = num;
		Vector3 vector = (((Component) this).transform.position = position);
		float z = target.position.z;
		Vector3 position2 = ((Component) this).transform.position;
		float num2 = z;
		position2.z = num2;
		Vector3 vector2 = (((Component) this).transform.position = position2);
		float y2 = y;
		Vector3 rotation = ((Component) this).transform.eulerAngles;
		float num3 = y2;
		// Copies the yaw as an Euler angle, keeping this object's own pitch and roll.
		rotation.y = num3;
		Quaternion quaternion = (((Component) this).transform.rotation = Quaternion.Euler(rotation));
		MonoBehaviour.print(((Component) this).transform.rotation.y);
	}
}
