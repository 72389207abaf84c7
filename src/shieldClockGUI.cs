/*
 * Shows shield health by sliding this object's material texture horizontally. setHealth and
 * updateMaxHealth store a value and recompute the offset between the fixed empty and full
 * positions. The remaining methods only set the alpha of the material color.
 */
using UnityEngine;
using System;

[System.Serializable]
public class shieldClockGUI : MonoBehaviour{
	/*Settings*/
	float full = .537f;//On the shieldClock
	float empty = .1205f;//On the shieldClock
	
	/*Inputs*/
	private float health;
	private float maxHealth;
	private object controller;//ControllerAsteroids3d
	
	public virtual void Start (){
		controller = GameObject.Find("Controller").GetComponent(typeof(ControllerAsteroids3d));
		maxHealth = ((ControllerAsteroids3d)this.controller).getShieldMaxHealth();
	}
	
	public virtual void updateClock(){
		// The maximum comes from the controller in Start; health is not clamped, so values outside
		// 0 to max push the offset past the full or empty position.
		var fraction = health/maxHealth; //normalize myself 0..1 interval
		// Example: health 50 of 100 gives fraction 0.5 and position 0.4165 * 0.5 + 0.1205 =
		// 0.32875, applied as offset -0.32875.
		var position = (full-empty)*fraction + empty;
	    renderer.material.mainTextureOffset = new Vector2(-position, 0);//Moves the shieldclock for textureObsolete
	}
	
	
	public virtual void setHealth (float newHelath){
		health = newHelath;
		updateClock();
	}
	
	public virtual void updateMaxHealth (float newMaxHelath){
		maxHealth = newMaxHelath;
		updateClock();
	}

	public virtual void deactivate (){
		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
	}
	public virtual void activate (){
		Color color = renderer.material.color;
		color.a = 1;
		renderer.material.color = color;
	}
	public virtual void fadeIn (float a){
		Color color = renderer.material.color;
		color.a = a;
		renderer.material.color = color;
	}
}
