/*
 * Attaches a component whose per-frame update does nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class imbaLaser : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
