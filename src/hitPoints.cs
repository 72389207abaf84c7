using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class hitPoints : MonoBehaviour
{
	private float hitPointsLeft;
	
	private float laserdamageMultiplier;
	
	public bool isKillable = false;
	
	
	public virtual void Start()
	{
		// Checks run in order and the first match wins; a name matching none leaves hitPointsLeft
		// at 0. With integer arguments Random.Range excludes the maximum, so "stor" gets 6 to 9.
		if (gameObject.name.Contains("stor"))
		{
			hitPointsLeft = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("Mellan"))
		{
			hitPointsLeft = UnityEngine.Random.Range(3, 5);
		}
		else if (gameObject.name.Contains("Liten"))
		{
			hitPointsLeft = UnityEngine.Random.Range(1, 3);
		}
		else if (gameObject.name.Contains("drain"))
		{
			hitPointsLeft = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("disruptor"))
		{
			hitPointsLeft = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("iron"))
		{
			hitPointsLeft = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("isruptor"))
		{
			hitPointsLeft = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("rainroid"))
		{
			hitPointsLeft = UnityEngine.Random.Range(8, 12);
		}
		if ((GameObject.Find("shipobj") != null))
		{
			// The damage multiplier is read once at start; without "shipobj" it stays 0, so hits
			// never reduce hitPointsLeft.
			laserdamageMultiplier = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(GameObject.Find("shipobj").GetComponent("laserProperties"), "GetPower", new object[0]{  }, typeof(MonoBehaviour)));
		}
	}
	
	public virtual void hit()
	{
		// Each hit removes the multiplier, e.g. hitPointsLeft 3 with multiplier 1.5 becomes 1.5, then 0.
		if (hitPointsLeft > 0)
		{
			hitPointsLeft -= 1 * laserdamageMultiplier;
		}
		if (hitPointsLeft <= 0)
		{
			isKillable = true;
		}
	}
	
	public virtual bool getIsKillable()
	{
		return isKillable;
	}
}
