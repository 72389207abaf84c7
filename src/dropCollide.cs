/*
 * Gives each dropped mineral a credit value from its object name, awards it when the ship or force
 * field touches it, and removes it on a timer. Start sets the value and starts disappear. After 15
 * seconds Start shows a one-time tractor-beam hint and records the base colour. disappear turns on
 * flashing at 21 seconds and destroys the object at 25. On pickup the mineral is moved far away
 * rather than destroyed, so its sound can finish; Update destroys it once readyToDie is set and
 * the audio has stopped.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dropCollide : MonoBehaviour
{
	private int amount;

	public object controller;

	private AudioClip pickUp;

	private string type;

	private object metrics;

	private bool readyToDie;

	private bool flash;

	private float red;

	private float green;

	private float blue;

	private float timeSinceStart;

	private float flashSpeed;

	public virtual void Awake()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		metrics = GameObject.Find("metricsManager").GetComponent("metricsManager");
	}

	public virtual IEnumerator Start()
	{
		pickUp = (AudioClip)UnityRuntimeServices.Invoke(controller, "getResource", new object[] { "pickUp" }, typeof(MonoBehaviour));
		// Small minerals need an exact clone name, big ones only a substring. The checks are
		// independent, so if several match the last wins; an unmatched name leaves amount at 0.
		if (gameObject.name == "blue mineral(Clone)")
		{
			amount = 10;
		}
		if (gameObject.name == "green mineral(Clone)")
		{
			amount = 15;
		}
		if (gameObject.name == "red mineral(Clone)")
		{
			amount = 20;
		}
		if (gameObject.name.Contains("big blue"))
		{
			amount = 50;
		}
		if (gameObject.name.Contains("big green"))
		{
			amount = 60;
		}
		if (gameObject.name.Contains("big red"))
		{
			amount = 75;
		}
		StartCoroutine(disappear());
		yield return new WaitForSeconds(15);
		// The controller's flag makes this hint appear once overall, not once per mineral.
		if (!RuntimeServices.ToBool(RuntimeServices.Invoke(controller, "crystalsMessageShown", new object[0])))
		{
			UnityRuntimeServices.Invoke(controller, "showMessageBox", new object[] { "Don't forget to use the tractor beam (Left Shift) to collect crystals.", 5, null }, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(controller, "setCrystalsMessageShown", new object[0], typeof(MonoBehaviour));
		}
		// Read after the 15-second wait, before flashing starts at 21 seconds; Update pulses
		// upward from these values.
		red = renderer.materials[0].color.r;
		blue = renderer.materials[0].color.b;
		green = renderer.materials[0].color.g;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "shipobj" || collision.gameObject.name == "playership" || collision.gameObject.name == "Force field")
		{
			if (collision.gameObject != null)
			{
				UnityRuntimeServices.Invoke(controller, "giveKredits", new object[] { amount }, typeof(MonoBehaviour));
			}
			UnityRuntimeServices.Invoke(metrics, "UpdateCreditsPickedUp", new object[] { amount }, typeof(MonoBehaviour));
			if (gameObject)
			{
				// The collection effect spawns 5 units along world X from the mineral.
				UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[] { "ControllerAsteroids3d" }), "getParticleSystem", new object[] { "mineralCollected" }), gameObject.transform.position + new Vector3(5f, 0f, 0f), gameObject.transform.rotation);
				if (gameObject.name == "blue mineral(Clone)")
				{
					type = "blue";
				}
				else if (gameObject.name == "green mineral(Clone)")
				{
					type = "green";
				}
				else if (gameObject.name == "red mineral(Clone)")
				{
					type = "red";
				}
				else if (gameObject.name.Contains("big blue"))
				{
					type = "blueCore";
				}
				else if (gameObject.name.Contains("big green"))
				{
					type = "greenCore";
				}
				else if (gameObject.name.Contains("big red"))
				{
					type = "redCore";
				}
				UnityRuntimeServices.Invoke(GameObject.Find("mineralTextController").GetComponent("mineralTextController"), "showTextAtPosition", new object[] { type, gameObject.transform.position, "+" + amount.ToString() }, typeof(MonoBehaviour));
				// Moving the object far off takes it out of play while its AudioSource stays alive
				// to play the pickup sound.
				transform.position = new Vector3(30000f, 0f, 0f);
				audio.volume = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(controller, "getMainVolume", new object[0], typeof(MonoBehaviour)));
				audio.Play();
				readyToDie = true;
			}
		}
	}

	public virtual void Update()
	{
		// The flash clock runs 15 times faster than real time, so each PingPong sweep is short.
		timeSinceStart += Time.deltaTime * flashSpeed;
		if (flash)
		{
			if (gameObject.name == "red mineral(Clone)")
			{
				// PingPong keeps the channel between its base value and 1. With green 0.4 it
				// sweeps 0.4 to 1.0 and back as timeSinceStart grows.
				float newGreen = Mathf.PingPong(timeSinceStart, 1f - green) + green;
				Color color = renderer.materials[0].color;
				color.g = newGreen;
				renderer.materials[0].color = color;
				float newBlue = Mathf.PingPong(timeSinceStart, 1f - blue) + blue;
				Color blueColor = renderer.materials[0].color;
				blueColor.b = newBlue;
				renderer.materials[0].color = blueColor;
			}
			else if (gameObject.name == "green mineral(Clone)")
			{
				float newGreen = Mathf.PingPong(timeSinceStart, 1f - green) + green;
				Color color = renderer.materials[0].color;
				color.g = newGreen;
				renderer.materials[0].color = color;
			}
			else if (gameObject.name == "blue mineral(Clone)")
			{
				float newGreen = Mathf.PingPong(timeSinceStart, 1f - green) + green;
				Color color = renderer.materials[0].color;
				color.g = newGreen;
				renderer.materials[0].color = color;
			}
		}
		// readyToDie is only set by a pickup; the timed destroy in disappear runs on its own.
		if (readyToDie && !audio.isPlaying)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual IEnumerator disappear()
	{
		yield return new WaitForSeconds(21);
		flash = true;
		yield return new WaitForSeconds(4);
		UnityEngine.Object.Destroy(gameObject);
	}

	public dropCollide()
	{
		flashSpeed = 15f;
	}
}
