/*
 * Component with no behavior: its constructor and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyTurret : MonoBehaviour
{
	public enemyTurret()
	{
	}

	public virtual void Update()
	{
	}
}
