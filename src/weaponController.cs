/*
 * Manages six special weapons for the player ship: per-weapon ammo counts, countdown reload timers
 * and unlock flags, plus dispatch of a fire request to whichever weapon the controller reports as
 * selected. Awake finds the controller, resource holder, ship and metrics objects by scene name,
 * and later calls reach them by late-bound invocation, so Awake must run before any firing. Each
 * fire method requires its timer at or below zero and positive ammo. It then triggers or spawns
 * the effect, reports one shot to metrics, decrements ammo, refreshes that weapon's ammo display,
 * reloads the timer from reloadTime and asks the controller to show it. Update counts the timers
 * down every frame, and indices 0 to 5 tie Ammo, time, reloadTime and the controller's selection
 * together.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class weaponController : MonoBehaviour
{
	/// <summary>
	/// Holds the ControllerAsteroids3d component found in Awake; because it is typed object, every
	/// method on it is resolved by name at call time, so a misspelled or missing method fails only
	/// when the call runs.
	/// </summary>
	public object controller;

	/// <summary>
	/// Filled in Awake with the six unlock flags in weapon index order, so position 0 is the
	/// missile and position 5 the lightning storm; values are copied at that moment and do not
	/// follow later flag changes.
	/// </summary>
	public UnityScript.Lang.Array unlockedWeapons = new UnityScript.Lang.Array();

	public UnityScript.Lang.Array ammoTime = new UnityScript.Lang.Array(new object[]
	{
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		0
	});

	/// <summary>
	/// Remaining reload seconds per weapon; a weapon may fire only while its entry is at or below
	/// zero, and only slots 0 to 5 are set by the fire methods.
	/// </summary>
	public float[] time = new float[8];

	/// <summary>
	/// Seconds loaded into time after a shot, indexed by weapon 0 to 5; for example firing the big
	/// mine (2) sets time[2] to 10. An index above 5 throws.
	/// </summary>
	public int[] reloadTime = new int[]
	{
		3,
		3,
		10,
		12,
		15,
		25
	};

	/// <summary>
	/// Unlock flags for weapons 0 to 5; fireSpecial overwrites flags 1 to 5 from the controller on
	/// every call, while missileUnlocked keeps only its field value.
	/// </summary>
	public bool missileUnlocked = true;

	public bool mineUnlocked;

	public bool bigMineUnlocked;

	public bool cutLaserUnlocked;

	public bool shockwaveUnlocked;

	public bool lightningStormUnlocked;

	/// <summary>
	/// Starting ammo per weapon: the missile (0) starts with 5 and every other slot with 1.
	/// </summary>
	public int[] Ammo = new int[]
	{
		5,
		1,
		1,
		1,
		1,
		1,
		1,
		1
	};

	public bool canFireJavelinAgain = true;

	public float javelinWaitingTime = 3f;

	public object ship;

	public bool marketGUIActive;

	/// <summary>
	/// Gates fireSpecial as a whole; deactivateWeapons and activateWeapons are the only shown code
	/// that changes it.
	/// </summary>
	public bool canFire = true;

	/// <summary>
	/// Cleared while the shockwave coroutine is running its burst, independently of canFire and the
	/// reload timer.
	/// </summary>
	public bool canFireShockwave = true;

	public bool canFireStorm = true;

	public object resource;

	public object metrics;

	/// <summary>
	/// When set, Start unlocks and buys ammo for all six weapons through the controller.
	/// </summary>
	public bool debugMode;

	public virtual void Awake()
	{
		// GameObject.Find returns null when no object has the name, and the following GetComponent
		// then throws, so these four scene objects must exist before this component wakes.
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		resource = GameObject.Find("resourceGameObject").GetComponent("resourceHolder");
		ship = GameObject.Find("shipobj");
		metrics = GameObject.Find("metricsManager").GetComponent("metricsManager");
		// Push order defines the index mapping, matching the weapon numbers used in fireSpecial
		// and the Ammo and time arrays.
		unlockedWeapons.Push(missileUnlocked);
		unlockedWeapons.Push(mineUnlocked);
		unlockedWeapons.Push(bigMineUnlocked);
		unlockedWeapons.Push(cutLaserUnlocked);
		unlockedWeapons.Push(shockwaveUnlocked);
		unlockedWeapons.Push(lightningStormUnlocked);
	}

	public virtual void Start()
	{
		if (debugMode)
		{
			// Runs once per weapon index 0 to 5; what unlocking and buying do is decided by the
			// controller's methods.
			for (int i = 0; i < 6; i++)
			{
				UnityRuntimeServices.Invoke(controller, "unlockWeapon", new object[]
				{
					i
				}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(controller, "buyAmmo", new object[]
				{
					i
				}, typeof(MonoBehaviour));
			}
		}
	}

	public virtual void Update()
	{
		// The bound is time.Length - 1, which is 7, so slots 0 to 6 count down. A timer is only
		// reduced while positive, so it can finish slightly negative, e.g. 0.01 - 0.016 = -0.006,
		// which still passes the <= 0 ready check.
		for (int i = 0; i < checked(time.Length - 1); i++)
		{
			if (time[i] > 0f)
			{
				time[i] = time[i] - Time.deltaTime;
			}
		}
	}

	public virtual void deactivateWeapons()
	{
		canFire = false;
	}

	public virtual void activateWeapons()
	{
		canFire = true;
	}

	public virtual void subtractAmmo(int weapon)
	{
		// Ammo never goes below zero; calling this at zero leaves the count unchanged.
		if (Ammo[weapon] > 0)
		{
			Ammo[weapon] = checked(Ammo[weapon] - 1);
		}
	}

	public virtual int getAmmo(int weapon)
	{
		return Ammo[weapon];
	}

	public virtual void addAmmo(int weapon)
	{
		// No upper limit; the checked addition throws OverflowException only at int.MaxValue.
		Ammo[weapon] = checked(Ammo[weapon] + 1);
	}

	public virtual int getReloadTime(object whichOne)
	{
		// whichOne must hold a boxed int, or unboxing throws; the int result becomes a float when
		// it is stored into time.
		return reloadTime[RuntimeServices.UnboxInt32(whichOne)];
	}

	/// <summary>
	/// At most one branch fires per call, because the selection is read once into weaponInUse and compared
	/// against 0 to 5.
	/// </summary>
	public virtual void fireSpecial()
	{
		if (canFire)
		{
			object weaponInUse = UnityRuntimeServices.Invoke(controller, "getWeaponInUse", new object[0], typeof(MonoBehaviour));
			if (RuntimeServices.EqualityOperator(weaponInUse, 0) && missileUnlocked == true)
			{
				fireJavelin();
			}
			// Each unlock flag is refreshed from the controller just before its comparison, so the
			// fields track the controller even for weapons that are not selected on this call.
			mineUnlocked = RuntimeServices.UnboxBoolean(UnityRuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]
			{
				1
			}, typeof(MonoBehaviour)));
			if (RuntimeServices.EqualityOperator(weaponInUse, 1) && mineUnlocked == true)
			{
				fireMine();
			}
			bigMineUnlocked = RuntimeServices.UnboxBoolean(UnityRuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]
			{
				2
			}, typeof(MonoBehaviour)));
			if (RuntimeServices.EqualityOperator(weaponInUse, 2) && bigMineUnlocked == true)
			{
				fireBigMine();
			}
			cutLaserUnlocked = RuntimeServices.UnboxBoolean(UnityRuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]
			{
				3
			}, typeof(MonoBehaviour)));
			if (RuntimeServices.EqualityOperator(weaponInUse, 3) && cutLaserUnlocked == true)
			{
				fireCutLaser();
			}
			shockwaveUnlocked = RuntimeServices.UnboxBoolean(UnityRuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]
			{
				4
			}, typeof(MonoBehaviour)));
			if (RuntimeServices.EqualityOperator(weaponInUse, 4) && shockwaveUnlocked == true)
			{
				// The shockwave runs as a coroutine because it pauses between its three waves;
				// fireSpecial returns before the burst ends.
				StartCoroutine_Auto(fireShockwave());
			}
			lightningStormUnlocked = RuntimeServices.UnboxBoolean(UnityRuntimeServices.Invoke(controller, "getUnlockedWeapon", new object[]
			{
				5
			}, typeof(MonoBehaviour)));
			if (RuntimeServices.EqualityOperator(weaponInUse, 5) && lightningStormUnlocked == true)
			{
				fireLightningStorm();
			}
		}
	}

	public virtual void fireJavelin()
	{
		// The launch itself is delegated to the javelinController component, which is looked up by
		// name on every shot.
		if (time[0] <= 0f && getAmmo(0) > 0)
		{
			UnityRuntimeServices.Invoke(GameObject.Find("javelinController").GetComponent("javelinController"), "fireJavelin", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(metrics, "UpdateMissileShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(0);
			UnityRuntimeServices.Invoke(GameObject.Find("missileAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[0]
			}, typeof(MonoBehaviour));
			time[0] = getReloadTime(0);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				0
			}, typeof(MonoBehaviour));
		}
	}

	public virtual void fireMine()
	{
		if (time[1] <= 0f && getAmmo(1) > 0)
		{
			object prefab = UnityRuntimeServices.Invoke(resource, "getResource", new object[]
			{
				"mine"
			}, typeof(MonoBehaviour));
			// The mine spawns at the ship's current position and rotation, read through late-bound
			// transform properties.
			object mine = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(prefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			UnityRuntimeServices.Invoke(metrics, "UpdateMineShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(1);
			UnityRuntimeServices.Invoke(GameObject.Find("mineAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[1]
			}, typeof(MonoBehaviour));
			time[1] = getReloadTime(1);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				1
			}, typeof(MonoBehaviour));
		}
	}

	public virtual void fireBigMine()
	{
		if (time[2] <= 0f && getAmmo(2) > 0)
		{
			object prefab = UnityRuntimeServices.Invoke(resource, "getResource", new object[]
			{
				"mineBig"
			}, typeof(MonoBehaviour));
			object bigMine = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(prefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			// Random.value lies in 0 to 1, so each force component is between 0 and 10 and the
			// mine is always pushed toward non-negative x, y and z.
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(bigMine, "rigidbody"), "AddForce", new object[]
			{
				UnityEngine.Random.value * 10f,
				UnityEngine.Random.value * 10f,
				UnityEngine.Random.value * 10f
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(metrics, "UpdateBombShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(2);
			UnityRuntimeServices.Invoke(GameObject.Find("bombAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[2]
			}, typeof(MonoBehaviour));
			time[2] = getReloadTime(2);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				2
			}, typeof(MonoBehaviour));
		}
	}

	public virtual void fireCutLaser()
	{
		if (time[3] <= 0f && getAmmo(3) > 0)
		{
			object prefab = UnityRuntimeServices.Invoke(resource, "getResource", new object[]
			{
				"cutLaserPrefab"
			}, typeof(MonoBehaviour));
			object cutLaser = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(prefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			// The prefab must carry a cutLaserSpin component, or the call fails.
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(cutLaser, "GetComponent", new object[]
			{
				"cutLaserSpin"
			}), "fireCutLaser", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(metrics, "UpdateLaserShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(3);
			UnityRuntimeServices.Invoke(GameObject.Find("laserAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[3]
			}, typeof(MonoBehaviour));
			time[3] = getReloadTime(3);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				3
			}, typeof(MonoBehaviour));
		}
	}

	public virtual IEnumerator fireShockwave()
	{
		if (time[4] <= 0f && getAmmo(4) > 0 && canFireShockwave)
		{
			// canFireShockwave stays false for the whole burst and returns to true only at the
			// end, so a second press during the burst fires nothing.
			canFireShockwave = false;
			// Volume is read once and reused for all three wave sounds, so a volume change during
			// the burst is not picked up.
			object volume = UnityRuntimeServices.Invoke(controller, "getMainVolume", new object[0], typeof(MonoBehaviour));
			object shockwavePrefab = UnityRuntimeServices.Invoke(resource, "getResource", new object[]
			{
				"mineShockwave"
			}, typeof(MonoBehaviour));
			object shockwave = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(shockwavePrefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			// The heatwave prefab comes from the controller's getResource rather than the resource
			// holder; its DetonatorHeatwave component is configured with size, duration and
			// distortion before Explode is called.
			object heatwave = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]
			{
				"ControllerAsteroids3d"
			}), "getResource", new object[]
			{
				"heatwave"
			}), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "size", 0.7f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "duration", 0.5f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "distortion", 50);
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "Explode", new object[0], typeof(MonoBehaviour));
			// The sound plays only for a volume above zero, at the main camera's position so it is
			// heard at full level regardless of where the ship is.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", volume, 0)))
			{
				PlayAudioClip((AudioClip)RuntimeServices.Invoke(controller, "getResource", new object[]
				{
					"shockwaveSound"
				}), Camera.main.transform.position, RuntimeServices.UnboxSingle(volume));
			}
			// A random pause of 0.15 to 0.3 seconds separates the waves, so the whole burst lasts
			// about 0.3 to 0.6 seconds. Ammo and timer are only updated after the third wave,
			// which is why canFireShockwave, not time[4], blocks a repeat during the burst.
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.15f, 0.3f));
			UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(shockwavePrefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			heatwave = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]
			{
				"ControllerAsteroids3d"
			}), "getResource", new object[]
			{
				"heatwave"
			}), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			// The middle wave uses a smaller heatwave size of 0.5, against 0.7 for the first and
			// third.
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "size", 0.5f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "duration", 0.5f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "distortion", 50);
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "Explode", new object[0], typeof(MonoBehaviour));
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", volume, 0)))
			{
				PlayAudioClip((AudioClip)RuntimeServices.Invoke(controller, "getResource", new object[]
				{
					"shockwaveSound"
				}), Camera.main.transform.position, RuntimeServices.UnboxSingle(volume));
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.15f, 0.3f));
			UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Coerce(shockwavePrefab, typeof(UnityEngine.Object)), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			heatwave = UnityEngine.Object.Instantiate((UnityEngine.Object)RuntimeServices.Invoke(RuntimeServices.Invoke(controller, "GetComponent", new object[]
			{
				"ControllerAsteroids3d"
			}), "getResource", new object[]
			{
				"heatwave"
			}), (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "position"), (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(ship, "transform"), "rotation"));
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "size", 0.7f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "duration", 0.5f);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "distortion", 50);
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(heatwave, "GetComponent", new object[]
			{
				"DetonatorHeatwave"
			}), "Explode", new object[0], typeof(MonoBehaviour));
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", volume, 0)))
			{
				PlayAudioClip((AudioClip)RuntimeServices.Invoke(controller, "getResource", new object[]
				{
					"shockwaveSound"
				}), Camera.main.transform.position, RuntimeServices.UnboxSingle(volume));
			}
			// Metrics, ammo and the reload timer each change once for the whole three-wave burst,
			// not once per wave.
			UnityRuntimeServices.Invoke(metrics, "UpdateCIGShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(4);
			UnityRuntimeServices.Invoke(GameObject.Find("cigAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[4]
			}, typeof(MonoBehaviour));
			time[4] = getReloadTime(4);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				4
			}, typeof(MonoBehaviour));
			canFireShockwave = true;
		}
	}

	public virtual void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// A temporary object carries the AudioSource so the sound plays at a world position and is
		// destroyed after clip.length seconds, when playback has finished.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource audioSource = (AudioSource)go.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Play();
		UnityEngine.Object.Destroy(go, clip.length);
	}

	public virtual void fireLightningStorm()
	{
		if (time[5] <= 0f && getAmmo(5) > 0)
		{
			canFireStorm = false;
			// The storm is run by the lightningStorm component found by name on each shot; this
			// method only handles ammo, timer and reporting around it.
			object lightningStorm = GameObject.Find("lightningStorm").GetComponent("lightningStorm");
			UnityRuntimeServices.Invoke(lightningStorm, "fireLightningStorm", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(metrics, "UpdateStormShots", new object[]
			{
				1
			}, typeof(MonoBehaviour));
			subtractAmmo(5);
			UnityRuntimeServices.Invoke(GameObject.Find("stormAmmo").GetComponent("ammoGUI"), "updateAmmo", new object[]
			{
				Ammo[5]
			}, typeof(MonoBehaviour));
			time[5] = getReloadTime(5);
			UnityRuntimeServices.Invoke(controller, "showTime", new object[]
			{
				true,
				5
			}, typeof(MonoBehaviour));
			canFireStorm = true;
		}
	}

	public virtual void resetTimes()
	{
		// Zeroes slots 0 to 5 so every weapon is ready at once; slots 6 and 7 are left as they
		// are.
		for (int i = 0; i < 6; i++)
		{
			time[i] = 0f;
		}
	}

	public virtual void Main()
	{
	}
}
