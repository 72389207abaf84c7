/*
 * Returns the audio clip for a sound name. Only five names are recognised, and any other name
 * returns null, including the names of the other clip fields.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class soundController : MonoBehaviour
{
	public AudioClip missileLaunch;
	public AudioClip missileTransport;
	public AudioClip missileExplosion;
	public AudioClip plasmaBlaster;
	public AudioClip thruster;
	public object asteroidCollision;
	public AudioClip asteroidExplosion2;
	public AudioClip mineBeep;

	virtual public AudioClip  returnSound ( String name   ){
		AudioClip returnValue = null;
		if (name == "missileLaunch")
		{
			returnValue = missileLaunch;
		}
		else if (name == "missileTransport")
		{
			returnValue = missileTransport;
		}
		else if (name == "missileExplosion")
		{
			returnValue = missileExplosion;
		}
		else if (name == "asteroidExplosion2")
		{
			returnValue = asteroidExplosion2;
		}
		else if (name == "mine beep")
		{
			returnValue = mineBeep;
		}
		return returnValue;
	}	
}
