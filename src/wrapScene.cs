/*
 * Wraps its object around a fixed rectangle in x and z. Leaving past one edge puts it on the
 * opposite edge, with y untouched.
 */
using UnityEngine;

[System.Serializable]
public class wrapScene : MonoBehaviour
{
	//variables for the right left top bottom coordinates of our world
	private int left = -30;
	private int right = 277;
	private int top = 197;
	private int bottom = -12;

	public virtual void Update()
	{
		// The x and z axes are checked separately, so an object past a corner wraps on both axes
		// in the same frame.
		if (transform.position.x < left)
		{
			Vector3 position = transform.position;
			position.x = right;
			transform.position = position;
		}
		else if (transform.position.x > right)
		{
			Vector3 position = transform.position;
			position.x = left;
			transform.position = position;
		}

		if (transform.position.z < bottom)
		{
			Vector3 position = transform.position;
			position.z = top;
			transform.position = position;
		}
		else if (transform.position.z > top)
		{
			Vector3 position = transform.position;
			position.z = bottom;
			transform.position = position;
		}
	}

	/// <summary>
	/// The edges are packed in x, y, z, w as left, right, top, bottom, which gives (-30, 277, 197,
	/// -12) and not min/max order.
	/// </summary>
	public virtual Vector4 getWrapSceneCoordinates()
	{
		return new Vector4(left, right, top, bottom);
	}
}
