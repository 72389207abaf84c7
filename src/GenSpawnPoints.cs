/*
 * genSpawnPoint fills SP with howMany random points on the y = 0 plane. With the default field, x
 * is in [0, 300) and z is in [0, 190). MakeAsteroids reads these by index, so it needs at least as
 * many points as the asteroids it spawns.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GenSpawnPoints : MonoBehaviour
{
	public UnityScript.Lang.Array SP;
	public System.Object AreaX;
	public System.Object AreaY;
	public System.Object RanPos;
	public ControlShip fieldRange;
	public int fieldWidth;
	public int fieldHeight;

	public GenSpawnPoints ()
	{
		SP = new UnityScript.Lang.Array();
		fieldWidth = 300;
		fieldHeight = 190;
	}

	public virtual void genSpawnPoint (int howMany)
	{
		for(int i = 0; i < howMany; i++)
		{
			AreaX = fieldWidth;
			AreaY = fieldHeight;
			// The integer Range excludes its max, so x and z are whole numbers from 0 up to 299
			// and 189.
			RanPos = new Vector3(UnityEngine.Random.Range(0,RuntimeServices.UnboxInt32(AreaX)),0,UnityEngine.Random.Range(0,RuntimeServices.UnboxInt32(AreaY))); 
			SP[i] = RanPos;
		}
	}
}
