/*
 * Grows a flat effect from zero scale in x and z by growth units per second, then destroys it
 * after length seconds; the defaults leave it about 0.25 units wide.
 */
using System;
using UnityEngine;

[Serializable]
public class laserImpactShockwave : MonoBehaviour
{
	public float length;

	public float growth;

	private float startTime;

	public laserImpactShockwave()
	{
		length = 0.25f;
		growth = 1f;
	}

	public virtual void Start()
	{
		startTime = Time.time;
		transform.localScale = new Vector3(0f, 0f, 0f);
	}

	public virtual void Update()
	{
		if (!(Time.time - startTime >= length))
		{
			transform.localScale += new Vector3(growth * Time.deltaTime, 0f, growth * Time.deltaTime);
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
