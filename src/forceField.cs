/*
 * Runs the player's shield: it follows the ship object, loses health while touching asteroid- or
 * killable-tagged objects (outside the tutorial) or when hit by lasers, and regenerates when free
 * of contact. Collision callbacks set isCollidingCheck and collisionTime, and Update reads them
 * each frame to drain or regenerate health, set the shield's transparency and tint through
 * changeColor, drive the alert circle and report health to the controller. When health runs out,
 * the shieldDied coroutine turns off the shield's collisions, shows the warning text and red
 * camera gradient for five seconds, then revives it at a fifth of maxHealth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class forceField : MonoBehaviour
{
	private float health = 1f;

	public float maxHealth = 5f;

	/// <summary>
	/// Health regained per second while out of contact; setRegeneration adds to it rather than
	/// replacing it.
	/// </summary>
	private float gainValue = 0.3f;

	/// <summary>
	/// Blue and red are kept on a 0 to 255 scale and divided by 255 when used; green is already on
	/// a 0 to 1 scale.
	/// </summary>
	public float colorValueBlue = 255f;

	public float colorValueRed;

	public float colorValueGreen;

	public double collisionMagnitude;

	private bool isCollidingCheck;

	public GameObject ignoreCollision;

	public object ship;

	private bool isDead;

	public object controller;

	/// <summary>
	/// False by default, which stops contact from draining health; setNotTutorial turns the drain
	/// on.
	/// </summary>
	private bool notTutorial;

	/// <summary>
	/// Time of the last contact with an asteroid or killable object; Update ends the colliding
	/// state 0.2 seconds after it.
	/// </summary>
	private float collisionTime;

	private object shieldGUI;

	private object combosystem;

	public bool healing;

	private float timeKeeper;

	private float flashSpeed = 100f;

	private object alertCircle;

	private object noShieldWarning;

	private object camRedGradient;

	private bool showGUI = true;

	private object shieldClockGUI;

	private float laserDamage = 1f;

	/// <summary>
	/// laserDamage is this constant times the value given to setLaserDamage; with 0.3 and an input
	/// of 2 each hit removes 0.6 health.
	/// </summary>
	public float laserConstant = 0.3f;

	public virtual void Start()
	{
		health = maxHealth;
		// Contacts with the ignoreCollision object's collider are excluded so they never count as
		// hits; ignoreCollision must be assigned before Start runs.
		Physics.IgnoreCollision((Collider)RuntimeServices.Coerce(base.gameObject.collider, typeof(Collider)), (Collider)RuntimeServices.Coerce(ignoreCollision.collider, typeof(Collider)));
		Color color = base.renderer.material.color;
		color.a = 0;
		base.renderer.material.color = color;
		controller = GameObject.Find("Controller");
		ship = GameObject.Find("shipobj");
		shieldGUI = GameObject.Find("shieldAndTimeGUI").GetComponent(typeof(shieldAndTimeGUI));
		shieldClockGUI = GameObject.Find("shieldClock").GetComponent("shieldClockGUI");
		alertCircle = GameObject.Find("shieldGUIAlertCircle").GetComponent(typeof(shieldGUIAlertCircle));
		noShieldWarning = GameObject.Find("noShieldWarningText");
		camRedGradient = GameObject.Find("camRedGradient");
	}

	public virtual void setRegeneration(int value)
	{
		gainValue += value;
	}

	public virtual void setMaxHealth(int value)
	{
		// Adds to maxHealth without raising health, so the shield then regenerates up to the new
		// cap; both GUI scripts get the new total.
		maxHealth += value;
		UnityRuntimeServices.Invoke(shieldGUI, "updateMaxHealth", new object[1] { maxHealth }, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(shieldClockGUI, "updateMaxHealth", new object[1] { maxHealth }, typeof(MonoBehaviour));
	}

	public virtual float getHealth()
	{
		return health;
	}

	public virtual void fillShield()
	{
		health = maxHealth;
	}

	public virtual float getMaxHealth()
	{
		return maxHealth;
	}

	public virtual void setLaserDamage(float newLaserDamage)
	{
		laserDamage = laserConstant * newLaserDamage;
	}

	/// <summary>
	/// A hit that leaves health at or below zero, one of exactly the remaining health included,
	/// breaks the shield.
	/// </summary>
	public virtual void hitByLaser()
	{
		// When health is already 0 or less, as while the shield is down, a hit does nothing, so
		// shieldDied is not started twice.
		if (health > laserDamage)
		{
			health -= laserDamage;
		}
		else if (!(health <= 0f))
		{
			health = 0;
			StartCoroutine_Auto(shieldDied());
		}
	}

	public virtual void Update()
	{
		// Only one of the four alert-circle changes happens per frame, and red wins: when contact
		// ends while healing, red is turned off on one frame and blue on at the next.
		if (isCollidingCheck && !RuntimeServices.ToBool(RuntimeServices.Invoke(alertCircle, "getShowRed", new object[0])))
		{
			UnityRuntimeServices.Invoke(alertCircle, "showRed", new object[1] { true }, typeof(MonoBehaviour));
		}
		else if (!isCollidingCheck && RuntimeServices.ToBool(RuntimeServices.Invoke(alertCircle, "getShowRed", new object[0])))
		{
			UnityRuntimeServices.Invoke(alertCircle, "showRed", new object[1] { false }, typeof(MonoBehaviour));
		}
		else if (!isCollidingCheck && healing && !RuntimeServices.ToBool(RuntimeServices.Invoke(alertCircle, "getShowBlue", new object[0])))
		{
			UnityRuntimeServices.Invoke(alertCircle, "showBlue", new object[1] { true }, typeof(MonoBehaviour));
		}
		else if (!isCollidingCheck && !healing && RuntimeServices.ToBool(RuntimeServices.Invoke(alertCircle, "getShowBlue", new object[0])))
		{
			UnityRuntimeServices.Invoke(alertCircle, "showBlue", new object[1] { false }, typeof(MonoBehaviour));
		}
		// The shield copies the ship's position each frame but not its rotation.
		base.transform.position = (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position");
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "healthGUI", new object[1] { health }, typeof(MonoBehaviour));
		if (!isDead)
		{
			float alpha;
			if (isCollidingCheck)
			{
				// During contact, opacity follows remaining health, e.g. 3 of 5 gives alpha 0.6.
				alpha = health / maxHealth;
				Color color = base.renderer.material.color;
				color.a = alpha;
				base.renderer.material.color = color;
				// Health above 0 drains one per second outside the tutorial; a drain past 0 lands
				// in the next branch on a later frame, which clamps to 0 and starts shieldDied,
				// while exactly 0 triggers neither.
				if (!(health <= 0f))
				{
					if (notTutorial)
					{
						health -= 1 * Time.deltaTime;
					}
					changeColor();
				}
				else if (!(health >= 0f))
				{
					health = 0;
					StartCoroutine_Auto(shieldDied());
				}
			}
			else if (!(health >= maxHealth))
			{
				// Out of contact, health climbs by gainValue per second at 0.4 alpha; at 0.3 per
				// second a shield revived at 1 of 5 needs about 13 seconds to refill.
				health += gainValue * Time.deltaTime;
				healing = true;
				changeColor();
				Color color = base.renderer.material.color;
				color.a = 0.4f;
				base.renderer.material.color = color;
			}
			else if (!(health < maxHealth))
			{
				healing = false;
				health = maxHealth;
				Color color = base.renderer.material.color;
				color.a = 0;
				base.renderer.material.color = color;
			}
			// OnCollisionStay keeps refreshing collisionTime, so this ends the colliding state
			// only after 0.2 seconds without contact, even if OnCollisionExit never arrives.
			if (isCollidingCheck && !(Time.time - collisionTime <= 0.2f))
			{
				isColliding(false);
			}
		}
		else if (notTutorial)
		{
			health = 0;
		}
		// With the GUI disabled, the warning that shieldDied shows is hidden again on the next
		// frame.
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(noShieldWarning, "renderer"), "enabled")) && !showGUI)
		{
			object warningRenderer = UnityRuntimeServices.GetProperty(noShieldWarning, "renderer");
			RuntimeServices.SetProperty(warningRenderer, "enabled", false);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(noShieldWarning, "renderer", warningRenderer) });
		}
	}

	public virtual void disableGUI()
	{
		showGUI = false;
		object warningRenderer = UnityRuntimeServices.GetProperty(noShieldWarning, "renderer");
		RuntimeServices.SetProperty(warningRenderer, "enabled", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(noShieldWarning, "renderer", warningRenderer) });
	}

	public virtual void enableGUI()
	{
		showGUI = true;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "asteroid") || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "killable"))
		{
			collided();
			collisionTime = Time.time;
			isColliding(true);
			UnityRuntimeServices.Invoke(combosystem, "collided", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "asteroid") || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "killable"))
		{
			isColliding(true);
			collisionTime = Time.time;
			UnityRuntimeServices.Invoke(combosystem, "collided", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		// Any exit, whatever the tag, clears the colliding state; if another asteroid is still
		// touching, OnCollisionStay sets it again on the next physics step.
		isColliding(false);
	}

	public virtual void collided()
	{
		if (notTutorial)
		{
		}
	}

	public virtual void changeColor()
	{
		// Blue scales with remaining health and red takes the rest, e.g. health 3 of 5 gives blue
		// 153 and red 102.
		colorValueBlue = 255f * (health / maxHealth);
		colorValueRed = 255f - colorValueBlue;
		// While healing, timeKeeper advances 100 per second and PingPong swings green between 0
		// and 100/255, about 0.39; otherwise green and the timer reset.
		if (healing || !(colorValueGreen <= 5f))
		{
			timeKeeper += Time.deltaTime * flashSpeed;
			colorValueGreen = Mathf.PingPong(timeKeeper, 100f) / 255f;
		}
		else
		{
			colorValueGreen = 0;
			timeKeeper = 0;
			healing = false;
		}
		if (!(colorValueBlue < 255f))
		{
			colorValueBlue = 255f;
		}
		else if (!(colorValueBlue > 0f))
		{
			colorValueBlue = 0;
		}
		// Colours are written only when red lies strictly between 0 and 255, that is when health
		// is strictly between 0 and maxHealth; a full shield keeps its last colours.
		if (!(colorValueRed < 255f))
		{
			colorValueRed = 255f;
		}
		else if (!(colorValueRed > 0f))
		{
			colorValueRed = 0;
		}
		else if (!(health <= maxHealth * 0.2f))
		{
			// Above 20% of maxHealth the shield is tinted blue with the green flash at alpha 0.6.
			base.renderer.material.SetColor("_Emission", new Color(0, colorValueGreen, colorValueBlue / 255f, 0.6f));
			base.renderer.material.SetColor("_SpecColor", new Color(0, colorValueGreen, colorValueBlue / 255f, 0.6f));
			base.renderer.material.SetColor("_Color", new Color(0, colorValueGreen, colorValueBlue / 255f, 0.6f));
		}
		else if (!(health > maxHealth * 0.2f))
		{
			// At or below 20% the tint turns red with alpha health/100, e.g. health 1 of 5 gives
			// red 0.8 and alpha 0.01.
			base.renderer.material.SetColor("_Emission", new Color(colorValueRed / 255f, colorValueGreen, 0, health / 100f));
			base.renderer.material.SetColor("_SpecColor", new Color(colorValueRed / 255f, colorValueGreen, 0, health / 100f));
			base.renderer.material.SetColor("_Color", new Color(colorValueRed / 255f, colorValueGreen, 0, health / 100f));
		}
	}

	public virtual void isColliding(bool colliding)
	{
		isCollidingCheck = colliding;
	}

	public virtual IEnumerator shieldDied()
	{
		isDead = true;
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "shieldIsDead", new object[0], typeof(MonoBehaviour));
		// With collision detection off, the dead shield gets no collision callbacks, so contact
		// neither drains it nor restarts this coroutine.
		base.rigidbody.detectCollisions = false;
		object warningRenderer = UnityRuntimeServices.GetProperty(noShieldWarning, "renderer");
		RuntimeServices.SetProperty(warningRenderer, "enabled", true);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(noShieldWarning, "renderer", warningRenderer) });
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(noShieldWarning, "GetComponent", new object[1] { typeof(FadeInAndOut) }), "fadeInAndOut", new object[1] { true }, typeof(MonoBehaviour));
		object gradientRenderer = UnityRuntimeServices.GetProperty(camRedGradient, "renderer");
		RuntimeServices.SetProperty(gradientRenderer, "enabled", true);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(camRedGradient, "renderer", gradientRenderer) });
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(camRedGradient, "GetComponent", new object[1] { typeof(FadeInAndOut) }), "fadeInAndOut", new object[1] { true }, typeof(MonoBehaviour));
		// The warning text and red camera gradient stay up for five seconds before both are hidden
		// again and fadeInAndOut is called with false.
		yield return new WaitForSeconds(5f);
		warningRenderer = UnityRuntimeServices.GetProperty(noShieldWarning, "renderer");
		RuntimeServices.SetProperty(warningRenderer, "enabled", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(noShieldWarning, "renderer", warningRenderer) });
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(noShieldWarning, "GetComponent", new object[1] { typeof(FadeInAndOut) }), "fadeInAndOut", new object[1] { false }, typeof(MonoBehaviour));
		gradientRenderer = UnityRuntimeServices.GetProperty(camRedGradient, "renderer");
		RuntimeServices.SetProperty(gradientRenderer, "enabled", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(camRedGradient, "renderer", gradientRenderer) });
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(camRedGradient, "GetComponent", new object[1] { typeof(FadeInAndOut) }), "fadeInAndOut", new object[1] { false }, typeof(MonoBehaviour));
		// The shield returns at a fifth of maxHealth, e.g. 1 of 5, and regenerates from there once
		// out of contact.
		health = maxHealth * 0.2f;
		isDead = false;
		UnityRuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[1] { "ControllerAsteroids3d" }), "shieldIsAlive", new object[0], typeof(MonoBehaviour));
		base.rigidbody.detectCollisions = true;
	}

	public virtual void setNotTutorial(bool notTut)
	{
		notTutorial = notTut;
	}

	public virtual void Main()
	{
		// combosystem is assigned only here, and both collision handlers call collided on it.
		combosystem = GameObject.Find("ComboSystem").GetComponent("ComboSystem");
	}
}
