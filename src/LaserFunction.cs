/*
 * Fires laser shots while the Fire Laser button is held. Update starts tryFiring, which checks the
 * clicked point against fixed areas and the tutorial flag before starting FireLaser. FireLaser
 * spawns a shot prefab chosen by power level, aims it at the clicked point and adds the ship's
 * velocity along that aim. It keeps firing true for one fire interval so no new shot starts
 * sooner. Start must run first, because it fills the references the other methods call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LaserFunction : MonoBehaviour
{
	Rigidbody laser;
	public float speed = 100.0f;
	public Transform FireOrigin;
	private dynamic controller;
	private dynamic laserTargetPosition;
	public bool MouseAim = true;
	private float shotsPerSecond = 1.0f;
	private bool firing;
	private dynamic laserProperties;
	private Rigidbody laserYellow;
	private Rigidbody laserOrange;
	private Rigidbody laserRed;
	private Rigidbody laserBlue;
	private dynamic resourceGO;
	private dynamic metrics;
	private bool market; //desperate attempt for the market to cancel the use of lasers
	private dynamic leftMuzzle;
	private dynamic rightMuzzle;
	private bool tutorial = true;

	public virtual void Start()
	{
		// These components are fetched by string name, so they are held as dynamic and every call
		// on them is bound at run time.
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		metrics = GameObject.Find("metricsManager").GetComponent("metricsManager");


		laserProperties = GetComponent("laserProperties");
		resourceGO = GameObject.Find("resourceGameObject").GetComponent("resourceHolder");
		laserYellow = (Rigidbody)resourceGO.getResource("laserYellow");
		laserOrange = (Rigidbody)resourceGO.getResource("laserOrange");
		laserRed = (Rigidbody)resourceGO.getResource("laserRed");
		laserBlue = (Rigidbody)resourceGO.getResource("laserBlue");
		laser = laserYellow;
		leftMuzzle = GameObject.Find("leftLaserMuzzleFlash").renderer;
		rightMuzzle = GameObject.Find("rightLaserMuzzleFlash").renderer;
	}

	public virtual IEnumerator FireLaser()
	{
		muzzleFlash();
		UseCorrectLaserColor();
		// Firing is set before the wait below and in the same frame the coroutine starts, so
		// Update stops starting tryFiring right away.
		firing = true;

		if (MouseAim == true)
		{
			laserTargetPosition = LaserRaycastPoint.GetMouseClickedPosition();
			laserTargetPosition = new Vector3(laserTargetPosition.x, 0, laserTargetPosition.z); //y,z is used in place of z. set y to zero to avoid messy changes to other code
		}

		Rigidbody laserClone = (Rigidbody)Instantiate(laser, FireOrigin.position, transform.rotation);
		Physics.IgnoreCollision(
			laserClone.collider,
			GameObject.Find("shipobj").collider);
		Physics.IgnoreCollision(
			laserClone.collider,
			GameObject.Find("Force field").collider);

		if (MouseAim == true)
		{
			laserClone.transform.LookAt(laserTargetPosition, Vector3.up);
		}

		((AudioSource)laserClone
			.GetComponent("AudioSource"))
			.volume = controller.getMainVolume();


		// The shot's speed includes the ship's velocity along the aim: with speed 100 and the ship
		// doing 50 along that line, the shot moves at 150.
		laserClone.velocity = (laserClone.transform.forward) * speed + Vector3.Project(((Rigidbody)GetComponent(typeof(Rigidbody))).velocity, laserClone.transform.forward);

		// these check to see if there is a bug with the ship coming to far to a stand still
		if (laserClone.velocity.magnitude < 260)
		{ //duct tape
			// Below 260 the ship's component is subtracted instead: a projection of -200 first
			// gives 100, then 100 + 200 = 300.
			laserClone.velocity = (laserClone.transform.forward) * speed - Vector3.Project(((Rigidbody)GetComponent(typeof(Rigidbody))).velocity, laserClone.transform.forward);
		}
		// The interval is 1 / shotsPerSecond, so a rate of 4 keeps firing true for 0.25 seconds.
		yield return new WaitForSeconds(1 / shotsPerSecond);

		firing = false;
	}

	public virtual void Update()
	{
		//Wait when game is paused.
		if (Time.timeScale <= 0)
			return;

		if (Input.GetButton("Fire Laser") && firing == false && market == false)
		{
			StartCoroutine(tryFiring());
		}
	}

	public virtual IEnumerator tryFiring()
	{
		/* 
		 * plasma phase tutorial
		 */
		Vector3 clickedPosition = LaserRaycastPoint.GetMouseClickedPosition();
		if (clickedPosition.x <= 257.3f && clickedPosition.z > 177.6f)
		{
			// do nothing when clicking planet
		}
		else
		{ //trying to suppress stupid tutorial related errors
			if (tutorial == true)
			{
				// While the tutorial flag is set, only clicks inside this box fire. The clicked
				// point only updates on the frame the button is pressed, so holding the button
				// reuses the last point.
				if (clickedPosition.x > 101.1f && clickedPosition.x < 144.6f && clickedPosition.z > 155.5f && clickedPosition.z < 177.6f)
				{
					GetFirerate();
					StartCoroutine(FireLaser());
					metrics.UpdatePlasmaShots(1);
				}
			}
			else
			{
				GetFirerate();
				StartCoroutine(FireLaser());
				metrics.UpdatePlasmaShots(1);
			}
			
			
			// A shot inside the box clears the tutorial flag one second later. Until then, clicks
			// elsewhere fire nothing and firing stays false, so tryFiring is started again every
			// frame.
			if (tutorial == true && clickedPosition.x > 101.1f && clickedPosition.x < 144.6f && clickedPosition.z > 155.5f && clickedPosition.z < 177.6f)
			{
				yield return new WaitForSeconds(1);
				tutorial = false;
			}
		}
	}	

	public virtual void GetFirerate()
	{
		shotsPerSecond = laserProperties.GetFirerate();
	}

	public virtual void UseCorrectLaserColor()
	{
		dynamic powerLevel = laserProperties.GetPowerLevel();
		// Levels 1 to 4 select yellow, orange, red and blue; any other value keeps the previous
		// prefab.
		if (powerLevel == 1)
		{
			laser = laserYellow;
		}
		else if (powerLevel == 2)
		{
			laser = laserOrange;
		}
		else if (powerLevel == 3)
		{
			laser = laserRed;
		}
		else if (powerLevel == 4)
		{
			laser = laserBlue;
		}
	}

	public virtual void CheckDisableLaser() {
		// Each call flips the flag, and while it is true Update starts no shots.
		market = !market;
	}

	public virtual void muzzleFlash() {
		leftMuzzle.enabled = true;
		rightMuzzle.enabled = true;
	}
}
