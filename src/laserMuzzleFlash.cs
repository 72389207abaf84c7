/*
 * Shows a muzzle flash textured by the ship's laser power level and hides it after timeVisible
 * seconds; nothing here turns the renderer back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class laserMuzzleFlash : MonoBehaviour
{
	public float timeVisible = 0.1f;

	public Texture2D[] flashTextures;

	private int laserPowerLevel = 1;

	public virtual void Update()
	{
		if (base.renderer.enabled)
		{
			laserPowerLevel = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(GameObject.Find("shipobj").GetComponent("laserProperties"), "GetPowerLevel", new object[0], typeof(MonoBehaviour)));
			// Levels 1 to 4 pick flashTextures 0 to 3; any other level keeps the current texture.
			if (laserPowerLevel == 1)
			{
				base.renderer.material.mainTexture = flashTextures[0];
			}
			else if (laserPowerLevel == 2)
			{
				base.renderer.material.mainTexture = flashTextures[1];
			}
			else if (laserPowerLevel == 3)
			{
				base.renderer.material.mainTexture = flashTextures[2];
			}
			else if (laserPowerLevel == 4)
			{
				base.renderer.material.mainTexture = flashTextures[3];
			}
			// A new disappear coroutine starts each frame the renderer stays on; at 60 frames per
			// second and timeVisible 0.1 about six start, and the first hides the flash.
			StartCoroutine_Auto(disappear());
		}
	}

	public virtual IEnumerator disappear()
	{
		yield return new WaitForSeconds(timeVisible);
		base.renderer.enabled = false;
	}

	public virtual void Main()
	{
	}
}
