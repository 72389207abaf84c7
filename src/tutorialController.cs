/*
 * Runs the first-level tutorial. Start caches the level changer, the two tutorial object groups
 * and the controller component. Update then decides every frame whether the help is shown, until
 * PlayerDied stops it. The help toggle has priority, and reaching level 2 or pressing skip hides
 * the help and marks the force field as out of tutorial. playerPressedSkipButton clears the
 * tutorial's world state and tops up ammo before setting the skip flag that Update reads.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class tutorialController : MonoBehaviour
{
	int levelInt;
	object levelChangerScript;	
	/// <summary>
	/// Help is visible from the start until the level or the skip flag turns it off.
	/// </summary>
	bool showHelp = true;
	bool playerDied;
	bool playerPressedHelp ;
	bool playerPressedSkip;
	
	object tutorialStuff;
	object tutorialStuffForShip;
	
	object controller;
	
	public virtual void  Start (){
		// Must be set before GetLevel, which calls getLevel on it.
		levelChangerScript = GetComponent(typeof(levelChanger));
		GetLevel();
		tutorialStuff = GameObject.Find("TutorialStuff");
		tutorialStuffForShip = GameObject.Find("TutorialStuffForShip");
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		
		

	}
	
	public virtual void  Update (){
		bool YES = true;

		// Once PlayerDied sets this flag, Update does nothing more for the rest of this object's
		// life.
		if (!(playerDied))
		{

			// The level is read again only while it is 1 or less. Once it is higher, the cached
			// value stays.
			if (levelInt <= 1) GetLevel();
			// A pressed help toggle wins over the level and skip, so help can be turned back on
			// after skipping. While help is off and the level is 2 or more, or skip was pressed,
			// setNotTutorial runs every frame.
			if (playerPressedHelp == YES) showHelp = true;
			else if (levelInt >= 2 || playerPressedSkip == YES) 
			{
				showHelp = false;
				UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("Force field").GetComponent(typeof(forceField)), "setNotTutorial", new object[]{true}, typeof(UnityEngine.MonoBehaviour));
			}
			
				
			// This second test is always the opposite of the first, so exactly one of the two runs
			// each frame.
			if (showHelp)
				DisplayHelp();
			else if (!(showHelp))
				HideHelp();
		}
	}

	virtual public void  playerPressedSkipButton (){
		object asteroidManager = GameObject.Find("asteroidManager").GetComponent(typeof(manageAsteroids));
		
		GameObject[] asteroids = GameObject.FindGameObjectsWithTag("asteroid");
		// Every object tagged "asteroid" is removed through the manager's destroyAsteroid rather
		// than destroyed directly.
		foreach (GameObject asteroid in asteroids)
			UnityScript.Lang.UnityRuntimeServices.Invoke(asteroidManager, "destroyAsteroid", new object[]{asteroid}, typeof(UnityEngine.MonoBehaviour));
		
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("levelChangeGUI").GetComponent(typeof(marketGUI)), "resetKredits", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("pointsAndKreditsGUI").GetComponent(typeof(pointsAndKreditsGUI)), "setPointsText", new object[]{0}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(controller, "DeactivateTutorial", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("countAsteroids").GetComponent(typeof(countAsteroids)), "resetActiveAsteroids", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("ComboSystem").GetComponent("ComboSystem"), "notTutorial", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		
		GameObject[] destroyOnSkipTutorial = GameObject.FindGameObjectsWithTag("destroyOnSkipTutorial");
		for(int i =0;i < destroyOnSkipTutorial.Length; i++)
			UnityEngine.Object.Destroy(destroyOnSkipTutorial[i].gameObject);
			
		// Tops up ammo slot 0 to 5, one addAmmo at a time. If getAmmo returns 3, the loop runs
		// while added < 5 - 3 = 2, so it adds twice. Ammo already at 5 or more gives a limit of 0
		// or less, so nothing is added and nothing is removed.
		object ammoForMissiles = UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponController").GetComponent(typeof(weaponController)), "getAmmo", new object[]{0}, typeof(UnityEngine.MonoBehaviour));
		object added = 0;
		while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", added, RuntimeServices.InvokeBinaryOperator("op_Subtraction", 5, ammoForMissiles))))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponController").GetComponent(typeof(weaponController)), "addAmmo", new object[]{0}, typeof(UnityEngine.MonoBehaviour));
			added = RuntimeServices.InvokeBinaryOperator("op_Addition", added, 1);
		}
		// The missileAmmo GUI shows the controller's getAmmo(0), not the weaponController value
		// read above.
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("missileAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]{RuntimeServices.Invoke(controller, "getAmmo", new object[]{0})}, typeof(UnityEngine.MonoBehaviour));
		
		ammoForMissiles = UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponController").GetComponent(typeof(weaponController)), "getAmmo", new object[]{1}, typeof(UnityEngine.MonoBehaviour));
		added = 0;
		// The same top-up for slot 1 with a target of 2. For example, 0 mines gives two addAmmo(1)
		// calls.
		while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", added, RuntimeServices.InvokeBinaryOperator("op_Subtraction", 2, ammoForMissiles))))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponController").GetComponent(typeof(weaponController)), "addAmmo", new object[]{1}, typeof(UnityEngine.MonoBehaviour));
			added = RuntimeServices.InvokeBinaryOperator("op_Addition", added, 1);
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("mineAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]{RuntimeServices.Invoke(controller, "getAmmo", new object[]{1})}, typeof(UnityEngine.MonoBehaviour));
		
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponClocks").GetComponent("hideRoid"), "hideClocks", new object[]{}, typeof(UnityEngine.MonoBehaviour));
	    UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("weaponClocks").GetComponent("hideRoid"), "showClocks", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		
		// Set last, so the next Update hides the help unless the help toggle is on.
		playerPressedSkip = true;
	}	
	
	public virtual void  playerPressedHelpButton (){
		// Each press flips the toggle. A second press hands control back to the level and skip
		// checks.
		playerPressedHelp = !playerPressedHelp;
	}
	
	public virtual void  GetLevel (){
		levelInt = RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.Invoke(levelChangerScript, "getLevel", new object[]{}, typeof(UnityEngine.MonoBehaviour)));
		// Any level above 1 counts as past the tutorial, so the force field is told at once.
		if (levelInt > 1)
			UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("Force field").GetComponent(typeof(forceField)), "setNotTutorial", new object[]{true}, typeof(UnityEngine.MonoBehaviour));
	}
	
	public virtual void  DisplayHelp (){
		UnityScript.Lang.UnityRuntimeServices.Invoke(tutorialStuff, "SetActiveRecursively", new object[]{true}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(tutorialStuffForShip, "SetActiveRecursively", new object[]{true}, typeof(UnityEngine.MonoBehaviour));
	}
	
	public virtual void  HideHelp (){
		
		UnityScript.Lang.UnityRuntimeServices.Invoke(tutorialStuff, "SetActiveRecursively", new object[]{false}, typeof(UnityEngine.MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(tutorialStuffForShip, "SetActiveRecursively", new object[]{false}, typeof(UnityEngine.MonoBehaviour));	
	}
	
	/// <summary>
	/// Hides only tutorialStuff. tutorialStuffForShip keeps whatever state it had, because Update
	/// stops running from here on.
	/// </summary>
	public virtual void PlayerDied (){
		playerDied = true;
		UnityScript.Lang.UnityRuntimeServices.Invoke(tutorialStuff, "SetActiveRecursively", new object[]{false}, typeof(UnityEngine.MonoBehaviour));
		
	}
}
