using UnityEngine;

[System.Serializable]
public class textureOffset : MonoBehaviour
{
	public Vector2 nk;
	public float offsetAmountX = 1.0f;
	public float offsetAmountY;
	public object staticX;
	public object staticY;

	public textureOffset()
	{
		nk = new Vector2(0.0f,0.0f);
		offsetAmountX = 1.0f;
	}

	public virtual void Update ()
	{
		// The offset accumulates without bound; with offsetAmountX 1 it grows by one texture width
		// per second.
		nk.x = nk.x + Time.deltaTime*offsetAmountX;
		nk.y = nk.y + Time.deltaTime*offsetAmountY;

		// Accessing renderer.material gives this object its own material instance, so other
		// objects sharing the texture do not scroll.
		renderer.material.mainTextureOffset = new Vector2(nk.x , nk.y);
	}

}
