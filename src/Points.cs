/*
 * This is an empty component: its constructor and Update do nothing.
 */
using System;

[Serializable]
public class Points : UnityEngine.MonoBehaviour
{
	public Points ()
	{
	}

	public virtual void Update ()
	{
	}

}
