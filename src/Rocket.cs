/*
 * This is an empty component: its constructor and Main have no body.
 */
using System;

[Serializable]
public class Rocket : UnityEngine.MonoBehaviour
{
	public Rocket ()
	{
	}

	public virtual void Main ()
	{
	}

}
