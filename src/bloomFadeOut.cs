/*
 * Once fadeOut is called, raises bloomThreshhold on this object's BloomAndFlares by 0.01 every
 * physics step, so 100 steps add 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bloomFadeOut : MonoBehaviour
{
	private bool fade;

	private object bloom;

	public virtual void Start()
	{
		bloom = gameObject.GetComponent(typeof(BloomAndFlares));
	}

	public virtual void FixedUpdate()
	{
		if (fade)
		{
			RuntimeServices.SetProperty(bloom, "bloomThreshhold", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(bloom, "bloomThreshhold"), 0.01f));
		}
	}

	public virtual void fadeOut()
	{
		fade = true;
	}
}
