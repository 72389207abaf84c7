/*
 * Maps an effect name to the particle prefab that should be spawned for it. For "laserHit" the
 * prefab also depends on the laser power level stored by updateLaserPowerLevel.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class particleController : MonoBehaviour
{
	public GameObject yellowLaserHit;
	public GameObject orangeLaserHit;
	 public GameObject redLaserHit;
	 public GameObject blueLaserHit;
	 public GameObject missileHit;
	 public GameObject asteroidExplosion;
	 public GameObject mineHit;
	 public GameObject insanity;
	 public GameObject mineralCollected;
	 public GameObject roidSpawn;
	 /// <summary>
	 /// Starts at 1, and only the values 1 to 4 select a laser-hit prefab.
	 /// </summary>
	 int laserPowerLevel = 1;
	
	 virtual public void  updateLaserPowerLevel ( int newLaserPowerLevel   ){
		// Stored without a range check. A level of 5 or 0 makes "laserHit" return null.
		laserPowerLevel = newLaserPowerLevel;
	}
	
	 virtual public GameObject  returnParticles ( String name   ){
			GameObject returnValue = null;

			if (name == "laserHit")
					{
						// For example, after updateLaserPowerLevel(3) a "laserHit" request returns
						// redLaserHit.
						if (laserPowerLevel == 1)
						{
							returnValue = yellowLaserHit;
						}
					 	else if (laserPowerLevel == 2)
					 	{
					 		returnValue = orangeLaserHit;
					 	}
					 	else if (laserPowerLevel == 3)
					 	{
					 		returnValue = redLaserHit;
					 	}
					 	else if (laserPowerLevel == 4)
					 	{
					 		returnValue = blueLaserHit;
					 	}
					} 
					else if (name == "missileHit")
					{
						returnValue = missileHit;
					}
					else if (name == "asteroidKill")
					{
						returnValue = asteroidExplosion;
					}
					else if (name == "mineHit")
					{
						returnValue = mineHit;
					}
					else if (name == "insanity")
					{
						returnValue = insanity;
					}
					else if (name == "mineralCollected")
					{
						returnValue = mineralCollected;
					} else if (name == "roidSpawn")
					{
						returnValue = roidSpawn;
					}

					// Unknown names return null, so callers must check the result before they
					// instantiate it.
					return returnValue;		
	}
}
