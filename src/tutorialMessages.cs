/*
 * Start launches two one-off hint checks that show a message through the controller's
 * showMessageBox. After 360 seconds checkWeapons looks at getAmmo for weapons 1 to 4; after 180
 * seconds checkPlasma looks at the ship's laser power and fire rate. Each shows its hint only when
 * no upgrade was found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class tutorialMessages : MonoBehaviour
{
	public object controller;

	public bool didBuyMoreWeapons;

	public bool didBuyBetterPlasma;

	public virtual void Start()
	{
		// controller holds the ControllerAsteroids3d component itself, not its GameObject, so the
		// coroutines call methods on it directly.
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		StartCoroutine_Auto(checkWeapons());
		StartCoroutine_Auto(checkPlasma());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator checkWeapons()
	{
		yield return new WaitForSeconds(360f);
		// A single weapon with ammo above 1 is enough, and didBuyMoreWeapons is never cleared, so
		// the hint is skipped.
		for (int weapon = 1; weapon < 5; weapon = checked(weapon + 1))
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(controller, "getAmmo", new object[1] { weapon }), 1)))
			{
				didBuyMoreWeapons = true;
			}
		}
		if (!didBuyMoreWeapons)
		{
			UnityRuntimeServices.Invoke(controller, "showMessageBox", new object[3] { "Don't forget to buy other types of weapons. They all have their perks.", 5, null }, typeof(MonoBehaviour));
		}
	}

	public virtual IEnumerator checkPlasma()
	{
		yield return new WaitForSeconds(180f);
		// If shipobj no longer exists, there is no plasma gun to hint about and the check ends.
		object laserProperties = null;
		if ((bool)GameObject.Find("shipobj"))
		{
			laserProperties = GameObject.Find("shipobj").GetComponent("laserProperties");
		}
		if (laserProperties == null)
		{
			yield break;
		}
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(laserProperties, "GetPower", new object[0]), 1)))
		{
			didBuyBetterPlasma = true;
		}
		// Either upgrade alone suppresses the hint; power 1 with fire rate 2 still counts as
		// bought.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(laserProperties, "GetFirerate", new object[0]), 1.5f)))
		{
			didBuyBetterPlasma = true;
		}
		if (!didBuyBetterPlasma)
		{
			UnityRuntimeServices.Invoke(controller, "showMessageBox", new object[3] { "You can upgrade your Plasma weapon to fire more powerful rounds and more rapidly. Look for it in the market", 8, null }, typeof(MonoBehaviour));
		}
	}

	public virtual void Main()
	{
	}
}
