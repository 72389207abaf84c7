using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class hitPoints : MonoBehaviour
{
	private float nx;
	
	private float laserdamageMultiplier;
	
	public bool isKillable = false;
	
	
	public virtual void Start()
	{
		// Checks run in order and the first match wins; a name matching none leaves nx at 0. With
		// integer arguments Random.Range excludes the maximum, so "stor" gets 6 to 9.
		if (gameObject.name.Contains("stor"))
		{
			nx = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("Mellan"))
		{
			nx = UnityEngine.Random.Range(3, 5);
		}
		else if (gameObject.name.Contains("Liten"))
		{
			nx = UnityEngine.Random.Range(1, 3);
		}
		else if (gameObject.name.Contains("drain"))
		{
			nx = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("disruptor"))
		{
			nx = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("iron"))
		{
			nx = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("isruptor"))
		{
			nx = UnityEngine.Random.Range(6, 10);
		}
		else if (gameObject.name.Contains("rainroid"))
		{
			nx = UnityEngine.Random.Range(8, 12);
		}
		if ((GameObject.Find("shipobj") != null))
		{
			// The damage multiplier is read once at start; without "shipobj" it stays 0, so hits
			// never reduce nx.
			laserdamageMultiplier = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(GameObject.Find("shipobj").GetComponent("laserProperties"), "GetPower", new object[0]{  }, typeof(MonoBehaviour)));
		}
	}
	
	public virtual void hit()
	{
		// Each hit removes the multiplier, e.g. nx 3 with multiplier 1.5 becomes 1.5, then 0.
		if (nx > 0)
		{
			nx -= 1 * laserdamageMultiplier;
		}
		if (nx <= 0)
		{
			isKillable = true;
		}
	}
	
	public virtual bool getIsKillable()
	{
		return isKillable;
	}
}
