/*
 * On start, gives the rigidbody an instant velocity change of 20 toward negative z.
 */
using UnityEngine;

[System.Serializable]
public class bombDrop : MonoBehaviour
{
	public bombDrop()
	{

	}

	public virtual void Start()
	{
		rigidbody.AddForce(Vector3.forward * -20, ForceMode.VelocityChange);
	}
}
