using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class blinkingLight : MonoBehaviour
{
	public float secondsLit;

	private bool blinking;

	/// <summary>
	/// Starts a new blink coroutine once the last one has ended, so only one runs at a time.
	/// </summary>
	public virtual void Update()
	{
		if (!blinking)
		{
			StartCoroutine_Auto(blink());
		}
	}

	public virtual System.Collections.IEnumerator blink()
	{
		// Light goes dark first, then back to full after secondsLit, and stays lit as long.
		blinking = true;
		RuntimeServices.SetProperty(gameObject.GetComponent(typeof(Light)), "intensity", 0);
		yield return new WaitForSeconds(secondsLit);
		RuntimeServices.SetProperty(gameObject.GetComponent(typeof(Light)), "intensity", 1);
		yield return new WaitForSeconds(secondsLit);
		blinking = false;
	}
}
