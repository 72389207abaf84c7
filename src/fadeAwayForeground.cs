/*
 * Fades the GUITexture by fadeConstant alpha per second and stops once alpha reaches zero, so the
 * default of 1 clears full opacity in about a second.
 */
using System;
using UnityEngine;

[Serializable]
public class fadeAwayForeground : MonoBehaviour
{
	public float fadeConstant;

	public fadeAwayForeground()
	{
		fadeConstant = 1f;
	}

	public virtual void Update()
	{
		if (!(guiTexture.color.a <= 0f))
		{
			float alpha = guiTexture.color.a - this.fadeConstant * Time.deltaTime;
			Color color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
		}
	}
}
