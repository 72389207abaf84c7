/*
 * Spins an object at a fixed random rate. Start picks per-axis angles between zero and each
 * maximum, and every frame Update rotates RanRot by them, or this object when RanRot is
 * unassigned.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomRotation : MonoBehaviour
{
	public GameObject RanRot;

	private float RanX;

	private float RanY;

	private float RanZ;

	public float RanXMax;

	public float RanYMax;

	public float RanZMax;

	public RandomRotation()
	{
		RanXMax = 0.3f;
		RanYMax = 0.3f;
		RanZMax = 0.3f;
	}

	public virtual void Start()
	{
		RanX = UnityEngine.Random.Range(0f, RanXMax);
		RanY = UnityEngine.Random.Range(0f, RanYMax);
		RanZ = UnityEngine.Random.Range(0f, RanZMax);
	}

	public virtual void Update()
	{
		if (RanRot)
		{
			RanRot.transform.Rotate(RanX, RanY, RanZ);
		}
		else
		{
			this.transform.Rotate(RanX, RanY, RanZ);
		}
	}
}
