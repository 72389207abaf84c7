/*
 * On Start, Test passes testObject and the integer 1 to ObjectArray.Add, so the array gains
 * entries once per component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ArrayTest : MonoBehaviour
{
	public UnityScript.Lang.Array ObjectArray = new UnityScript.Lang.Array();

	public string testObject = "hejhej";

	public virtual void Start()
	{
		Test();
	}

	public virtual void Test()
	{
		ObjectArray.Add(testObject, 1);
	}

	public virtual void Main()
	{
	}
}
