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

	/// <summary>
	/// Lowers GUI texture alpha by fadeConstant per second; at 1 it fades out in about one second
	/// and stops at or just below zero.
	/// </summary>
	public virtual void Update()
	{
		if (!(((Component) this).guiTexture.color.a <= 0f))
		{
			float num = ((Component) this).guiTexture.color.a - this.fadeConstant * Time.deltaTime;
			Color color = ((Component) this).guiTexture.color;
			float num2 = num;
			color.a = num2;
			Color color2 = (((Component) this).guiTexture.color = color);
		}
	}
}
