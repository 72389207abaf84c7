/*
 * Scrolls the main texture offset of this object's material by offsetAmountX and offsetAmountY
 * units per second, building up from zero.
 */
using UnityEngine;

[System.Serializable]
public class textureOffset : MonoBehaviour
{
	public Vector2 offset;
	public float offsetAmountX = 1.0f;
	public float offsetAmountY;
	public object staticX;
	public object staticY;

	public textureOffset()
	{
		offset = new Vector2(0.0f,0.0f);
		offsetAmountX = 1.0f;
	}

	public virtual void Update ()
	{
		// With offsetAmountX at 1, offset.x rises by 1 every second.
		offset.x = offset.x + Time.deltaTime*offsetAmountX;
		offset.y = offset.y + Time.deltaTime*offsetAmountY;

		renderer.material.mainTextureOffset = new Vector2(offset.x , offset.y);
	}

}
