/*
 * Moves its object along z from where it was on the first Update, fading the first material's
 * alpha by 0.02 per step. It destroys the object after 6 units of travel.
 */
using UnityEngine;

[System.Serializable]
public class showTextAtPosition : MonoBehaviour
{
	private Vector3 pos;
	public float moveSpeed = 1.0f;

	private bool startPositionStored = false;

	public virtual void Update()
	{
		if (startPositionStored == false)
		{
			pos = gameObject.transform.position;
			startPositionStored = true;
		}

		// At 0.125 × moveSpeed per frame, a moveSpeed of 1 needs 48 frames to cover the 6 units.
		if((gameObject.transform.position - pos).z < 6)
		{
			gameObject.transform.position = gameObject.transform.position + new Vector3(0,0,.125f * moveSpeed);

			MeshRenderer meshRenderer = (MeshRenderer)gameObject.GetComponent("MeshRenderer");
			// The fade stops once alpha is no longer above zero.
			if (meshRenderer.materials[0].color.a > 0)
			{
				Material material = meshRenderer.materials[0];
				Color color = material.color;
				color.a -= .02f;
				material.color = color;
			}
		}
		else if((gameObject.transform.position - pos).z >= 6)
		{
			Destroy(gameObject);//marks this object for destruction at the end of Update()
		}
	}
}
