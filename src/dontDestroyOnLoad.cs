/*
 * Keeps this game object alive across scene loads, starting from Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class dontDestroyOnLoad : MonoBehaviour
{
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
}
