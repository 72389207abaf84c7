/*
 * Fires a fan of lasers from four named turrets when the f key is pressed and the game is not
 * paused. Each turret yields two shots from the shared FireOrigin position: one along the turret's
 * rotation and one turned to face the opposite yaw. Every shot ignores the collider of the object
 * named enemy, takes its volume from the controller and moves at speed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemy : MonoBehaviour
{
	public Rigidbody laser;

	public float speed;

	public Transform FireOrigin;

	private object controller;

	private object laserTargetPosition;

	public bool TakeAim;

	private object playerShip;

	private int timeOfLastShot;

	private object timeSinceLastShot;

	private UnityScript.Lang.Array turrets;

	private Rigidbody laserClone;

	private Quaternion rotation180;

	public enemy()
	{
		speed = 10f;
		TakeAim = true;
		turrets = new UnityScript.Lang.Array();
		rotation180 = Quaternion.identity;
	}

	public virtual void Start()
	{
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		playerShip = GameObject.Find("shipobj");
		turrets.Add(GameObject.Find("enemyTurret1"));
		turrets.Add(GameObject.Find("enemyTurret2"));
		turrets.Add(GameObject.Find("enemyTurret3"));
		turrets.Add(GameObject.Find("enemyTurret4"));
	}

	public virtual void FireLaser()
	{
		for (int i = 0; i < 4; i++)
		{
			Transform turret = ((GameObject)turrets[i]).transform;
			SpawnLaser(turret.rotation);
			// Setting eulerAngles replaces the whole rotation and keeps only yaw: a turret at yaw
			// 30 gives a shot at yaw 210 with zero pitch and roll.
			rotation180.eulerAngles = new Vector3(0f, 180f + turret.rotation.eulerAngles.y, 0f);
			SpawnLaser(rotation180);
		}
		timeOfLastShot = checked((int)Time.time);
	}

	private void SpawnLaser(Quaternion rotation)
	{
		laserClone = (Rigidbody)UnityEngine.Object.Instantiate(laser, FireOrigin.transform.position, rotation);
		Physics.IgnoreCollision(laserClone.collider, GameObject.Find("enemy").collider);
		RuntimeServices.SetProperty(laserClone.GetComponent("AudioSource"), "volume", UnityRuntimeServices.Invoke(controller, "getMainVolume", new object[0], typeof(MonoBehaviour)));
		laserClone.velocity = laserClone.transform.forward * speed;
	}

	public virtual void Update()
	{
		if (!(Time.timeScale <= 0f) && Input.GetKeyDown("f"))
		{
			FireLaser();
		}
	}
}
