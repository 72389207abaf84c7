/*
 * When two asteroid-tagged objects collide, this plays the controller's crash sound, louder for
 * harder hits. The hit volume is the relative speed capped at 10, times the controller's main
 * volume, divided by 10. Start needs an object named Controller with a ControllerAsteroids3d
 * component.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class collisionAudioCheck : MonoBehaviour
{
	public System.Object me;
	private System.Object controller;
	private float playVolume;
	private System.Object mainVolume;
	private float maxVolume;
	private System.Object volume;

	public virtual void Start ()
	{
		me = gameObject;
		
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		
	}

	public virtual void Update ()
	{
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if(RuntimeServices.ToBool(me) && collision != null && RuntimeServices.EqualityOperator(((GameObject)me).gameObject.tag, "asteroid") && RuntimeServices.EqualityOperator(collision.gameObject.tag, "asteroid"))
		{
			volume = collision.relativeVelocity.magnitude;
			// With a main volume of 1, a relative speed of 25 is capped to 10 and plays at full
			// volume. A speed of 4 plays at 0.4.
			if(RuntimeServices.UnboxInt32(volume) > 10) {
				volume = 10;
			}
			maxVolume = 10;
			mainVolume = ((ControllerAsteroids3d)controller).getMainVolume();
			AudioSource.PlayClipAtPoint(((ControllerAsteroids3d)controller).getCrashSound(), ((GameObject)me).transform.position, RuntimeServices.UnboxSingle(mainVolume) * RuntimeServices.UnboxSingle(volume) / maxVolume);
		}
	}
}
