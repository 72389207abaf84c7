using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class blinkingLight : MonoBehaviour
{
	public float secondsLit;

	/// <summary>
	/// Starts a new blink coroutine every frame, so several overlap at any time.
	/// </summary>
	public virtual void Update()
	{
		StartCoroutine_Auto(blink());
	}

	public virtual System.Collections.IEnumerator blink()
	{
		// Light goes dark first, then back to full after secondsLit.
		RuntimeServices.SetProperty(((Component) this).gameObject.GetComponent(typeof(Light)), "intensity", 0);
		yield return new WaitForSeconds(secondsLit);
		RuntimeServices.SetProperty(((Component) this).gameObject.GetComponent(typeof(Light)), "intensity", 1);
	}
}
