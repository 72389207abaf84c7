/*
 * Exposes a public UnityScript Array, ObjectArray, and nothing else; Start, Test and Main have
 * empty bodies.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ArrayScript : MonoBehaviour
{
	public UnityScript.Lang.Array ObjectArray = new UnityScript.Lang.Array();

	public virtual void Start()
	{
	}

	public virtual void Test()
	{
	}

	public virtual void Main()
	{
	}
}
