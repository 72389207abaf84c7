/*
 * Tumbles this object at a random constant rate: Start picks whole per-axis speeds from -8 to 7
 * degrees per second, and Update applies them scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateAsteroid : MonoBehaviour
{
	private int XAxisRotateSpeed;

	private int YAxisRotateSpeed;

	private int ZAxisRotateSpeed;

	public virtual void Start()
	{
		XAxisRotateSpeed = UnityEngine.Random.Range(-8, 8);
		YAxisRotateSpeed = UnityEngine.Random.Range(-8, 8);
		ZAxisRotateSpeed = UnityEngine.Random.Range(-8, 8);
	}

	public virtual void Update()
	{
		transform.Rotate((0f - Time.deltaTime) * XAxisRotateSpeed, (0f - Time.deltaTime) * YAxisRotateSpeed, (0f - Time.deltaTime) * ZAxisRotateSpeed);
	}
}
