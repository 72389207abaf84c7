/*
 * Steers a homing missile at a GameObject given by lockOn, in three phases. Until hunt's 0.65
 * second delay ends, it only turns toward an impact point predicted by estimateImpactPoint. It
 * then homes on the target's current position using velocity-change forces. Once close, or at the
 * latest 1.5 seconds into homing, it goes kinematic and moves itself forward each step. The
 * javelinController object supplies the smoke and any replacement target; without a target at
 * Start, or when retargeting fails, the missile destroys itself after 2 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class javelinAI : MonoBehaviour
{
	/// <summary>
	/// When true, estimateImpactPoint logs each intermediate value of its prediction.
	/// </summary>
	public	bool	debug = true;
	
	/// <summary>
	/// Holds this component's own GameObject, set in Start; every use of it goes through run-time
	/// property lookups.
	/// </summary>
	private object javelin;
	
	/// <summary>
	/// Target from lockOn or getNewTarget; it is tested for truth every physics step to notice when
	/// it is gone.
	/// </summary>
	private object lockedTarget;
	
	public bool hasTarget = false;
	
	/// <summary>
	/// Slerp factor per second: each step turns deltaTime times this share of the remaining angle,
	/// e.g. 3 × 0.02 = 0.06.
	/// </summary>
	public float javelinTurningSpeed = 3f;
	
	/// <summary>
	/// Set by hunt after its delay; ends the aiming phase and starts force-driven homing.
	/// </summary>
	public bool huntIt = false;
	
	/// <summary>
	/// Set by hunt; it is the velocity added per step while homing and the base of the forward move
	/// per step in manual mode.
	/// </summary>
	public	double	javelinCruiseSpeed;
	
	private object rotation;
	
	private object distanceFromJavelin;
	
	/// <summary>
	/// Read from the rigidbody each step, but estimateImpactPoint replaces it with 100, the speed
	/// its prediction assumes.
	/// </summary>
	private object velocityOfMissile;
	
	public	double	timeToTravel;
	
	private object asteroidVelocity;
	
	private double estimatedDistance;
	
	private object estimatedImpactPosition;
	
	private object asteroidPosition;
	
	private object rotationQ;
	
	private object forceDirection;
	
	/// <summary>
	/// Distance from the missile to the predicted impact point at the last estimate; homing
	/// switches to manual mode within 20% of it.
	/// </summary>
	private float originDistance;
	
	private object realDistanceFromJavelin;
	
	/// <summary>
	/// Final phase flag; nothing in this class clears it once set, and it overrides the homing
	/// block.
	/// </summary>
	public bool huntItManual = false;
	
	public object javelinController;
	
	public object javelinParticleSystem;
	
	
	/// <summary>
	/// A lockOn call made right after the object is created runs before Start, so a target set that
	/// way is already seen here. The flame stays off until hunt turns it on.
	/// </summary>
	public virtual void Start()
	{
		this.javelinController = GameObject.Find("javelinController");
		javelin = this.gameObject;
		javelinParticleSystem = transform.Find("Flame");
		object temp = UnityRuntimeServices.GetProperty(javelinParticleSystem, "particleEmitter");
		RuntimeServices.SetProperty(temp, "emit", false);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelinParticleSystem, "particleEmitter", temp)});
		if (RuntimeServices.ToBool(lockedTarget))
		{
			estimateImpactPoint();
		}
		else
		{
			// With no target at start, the missile removes itself after 2 seconds.
			StartCoroutine(selfDestruct());
		}
	}
	
	public virtual void FixedUpdate()
	{
		velocityOfMissile = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "rigidbody"), "velocity");
		// Aiming phase: this block only sets rotation, turning toward the impact point stored at
		// the last estimate rather than the live target.
		if ((hasTarget && RuntimeServices.ToBool(lockedTarget) && !huntIt))
		{
			rotationQ = Quaternion.LookRotation(((Vector3) (RuntimeServices.InvokeBinaryOperator("op_Subtraction", estimatedImpactPosition, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position")))));
			Quaternion slerper = Quaternion.Slerp(((Quaternion) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "rotation"))), ((Quaternion) (rotationQ)), ((UnityEngine.Time.deltaTime * javelinTurningSpeed)));
			object temp = UnityRuntimeServices.GetProperty(javelin, "transform");
			RuntimeServices.SetProperty(temp, "rotation", slerper);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelin, "transform", temp)});
		}
		else if (hasTarget && !(RuntimeServices.ToBool(lockedTarget)))
		{
			// When the target is lost, asks the controller for a new one; if none comes, it
			// becomes non-kinematic, gets a forward push of 500 once and is destroyed 2 seconds
			// later.
			lockedTarget = getNewTarget();
			if (!(RuntimeServices.ToBool(lockedTarget)))
			{
				object tempX = UnityRuntimeServices.GetProperty(javelin, "rigidbody");
				RuntimeServices.SetProperty(tempX, "isKinematic", false);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelin, "rigidbody", tempX)});
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(javelin, "rigidbody"), "AddForce", new object[]{RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "forward"), 500)}, typeof(MonoBehaviour));
				hasTarget = false;
				StartCoroutine(selfDestruct());
			}
		}
		// Homing phase: this aims at the target's current position instead of the prediction.
		if ((hasTarget && RuntimeServices.ToBool(lockedTarget) && !huntItManual && huntIt))
		{
			playSound();
			rotationQ = Quaternion.LookRotation(((Vector3) (RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position")))));
			Quaternion slerper = Quaternion.Slerp(((Quaternion) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "rotation"))), ((Quaternion) (rotationQ)), ((UnityEngine.Time.deltaTime * javelinTurningSpeed)));
			object temp = UnityRuntimeServices.GetProperty(javelin, "transform");
			RuntimeServices.SetProperty(temp, "rotation", slerper);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelin, "transform", temp)});
			forceDirection = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"));
			// VelocityChange ignores mass and adds cruiseSpeed to the velocity every step, so
			// speed keeps growing; e.g. 2 per step is 100 per second of homing at a 0.02 s step.
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(javelin, "rigidbody"), "AddForceAtPosition", new object[]{RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(forceDirection, "normalized"), javelinCruiseSpeed), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"), UnityEngine.ForceMode.VelocityChange}, typeof(MonoBehaviour));
			realDistanceFromJavelin = Vector3.Distance(((Vector3) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"))), ((Vector3) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"))));
			// E.g. with originDistance 40, manual mode starts within 8 units. Otherwise each step
			// starts another 1.5 second timer, so manual mode begins at most 1.5 s after homing
			// starts.
			if (!(RuntimeServices.UnboxSingle(realDistanceFromJavelin) > originDistance * 0.2f))
			{
				huntItManual = true;
			}
			else
			{
				StartCoroutine(turnManualHunt());
			}
		}
		// This is a separate if rather than an else, so the step that switches to manual mode
		// already runs this block.
		if ((hasTarget && RuntimeServices.ToBool(lockedTarget) && huntItManual))
		{
			playSound();
			rotationQ = Quaternion.LookRotation(((Vector3) (RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position")))));
			Quaternion slerper = Quaternion.Slerp(((Quaternion) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "rotation"))), ((Quaternion) (rotationQ)), ((UnityEngine.Time.deltaTime * javelinTurningSpeed)));
			object temp = UnityRuntimeServices.GetProperty(javelin, "transform");
			RuntimeServices.SetProperty(temp, "rotation", slerper);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelin, "transform", temp)});
			forceDirection = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"));
			// Going kinematic stops physics from moving the rigidbody, so only the Translate below
			// moves the missile.
			object tempX = UnityRuntimeServices.GetProperty(javelin, "rigidbody");
			RuntimeServices.SetProperty(tempX, "isKinematic", true);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(javelin, "rigidbody", tempX)});
			double javelinNewSpeed = javelinCruiseSpeed;
			// Adds only the step time, e.g. cruiseSpeed 2 at a 0.02 s step moves 2.02 units along
			// local forward per step; the field itself stays unchanged.
			javelinNewSpeed += UnityEngine.Time.deltaTime;
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(javelin, "transform"), "Translate", new object[]{0, 0, javelinNewSpeed}, typeof(MonoBehaviour));
		}
	}
	
	/// <summary>
	/// Called every homing and manual step. It restarts the clip only once playback has stopped,
	/// reading the volume from the controller's getMainVolume each time.
	/// </summary>
	public virtual void playSound()
	{
		if (!(RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(javelin, "GetComponent", new object[]{typeof(AudioSource)}), "isPlaying"))))
		{
			RuntimeServices.SetProperty(RuntimeServices.Invoke(javelin, "GetComponent", new object[]{typeof(AudioSource)}), "volume", UnityRuntimeServices.Invoke(GameObject.Find("Controller").GetComponent("ControllerAsteroids3d"), "getMainVolume", new object[0]{  }, typeof(MonoBehaviour)));
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(javelin, "GetComponent", new object[]{typeof(AudioSource)}), "Play", new object[0]{  }, typeof(MonoBehaviour));
		}
	}
	
	/// <summary>
	/// Each running copy sets manual mode after 1.5 seconds, whatever the distance.
	/// </summary>
	public virtual IEnumerator turnManualHunt()
	{
		yield return new WaitForSeconds(1.5f);
		huntItManual = true;
	}
	
	/// <summary>
	/// Only stores the target; the impact estimate comes later, from Start or hunt.
	/// </summary>
	public virtual void lockOn( GameObject target)
	{
		lockedTarget = target;
		hasTarget = true;
	}
	
	/// <summary>
	/// After the delay, ends aiming, lights the flame and spawns a smoke object at the missile's
	/// pose that follows each child named "Flame". It then re-estimates the impact point from the
	/// missile's current position.
	/// </summary>
	public virtual IEnumerator hunt( double cruiseSpeed)
	{
		javelinCruiseSpeed = cruiseSpeed;
		yield return new WaitForSeconds(0.65f);
		huntIt = true;
		object temp = UnityRuntimeServices.GetProperty(this.javelinParticleSystem, "particleEmitter");
		RuntimeServices.SetProperty(temp, "emit", true);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(this.javelinParticleSystem, "particleEmitter", temp)});
		object newSmoke = UnityRuntimeServices.Invoke(RuntimeServices.Invoke(this.javelinController, "GetComponent", new object[]{"javelinController"}), "getSmoke", new object[0]{  }, typeof(MonoBehaviour));
		object missileSmoke = UnityEngine.Object.Instantiate(((UnityEngine.Object) (RuntimeServices.Coerce(newSmoke, typeof(UnityEngine.Object)))), this.transform.position, this.transform.rotation);
		IEnumerator iterator;
		for(iterator = UnityRuntimeServices.GetEnumerator(gameObject.transform);  iterator.MoveNext();  )
		{
			Transform child = ((Transform) (iterator.Current));
			if (child.gameObject.name.Equals("Flame"))
			{
				UnityRuntimeServices.Invoke(RuntimeServices.Invoke(missileSmoke, "GetComponent", new object[]{"missileSmokeFollow"}), "startFollow", new object[]{child.gameObject}, typeof(MonoBehaviour));
				UnityRuntimeServices.Update(iterator, child);
			}
		}
		if (RuntimeServices.ToBool(lockedTarget))
		{
			estimateImpactPoint();
		}
	}
	
	public virtual IEnumerator selfDestruct()
	{
		yield return new WaitForSeconds(2.0f);
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Returns whatever giveNewTarget on the javelinController component gives back; a result that
	/// tests false makes FixedUpdate give up and self-destruct.
	/// </summary>
	[Boo.Lang.DuckTyped()]
	public virtual object getNewTarget()
	{
		return UnityRuntimeServices.Invoke(RuntimeServices.Invoke(javelinController, "GetComponent", new object[]{"javelinController"}), "giveNewTarget", new object[0]{  }, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Predicts by linear extrapolation: time = distance / 100, and position = target position +
	/// target velocity × time. E.g. a target 50 units away gives 0.5 s, and one at (10,0,0) moving
	/// (4,0,0) is predicted at (12,0,0). The target needs a rigidbody.
	/// </summary>
	public virtual void estimateImpactPoint()
	{
		distanceFromJavelin = Vector3.Distance(((Vector3) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"))), ((Vector3) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position"))));
		velocityOfMissile = 100;
		timeToTravel = RuntimeServices.UnboxDouble(RuntimeServices.InvokeBinaryOperator("op_Division", distanceFromJavelin, RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{velocityOfMissile})));
		asteroidPosition = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "transform"), "position");
		asteroidVelocity = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(lockedTarget, "rigidbody"), "velocity");
		// Distance the target covers in that time, e.g. 4 × 0.5 = 2; it is only logged.
		estimatedDistance = RuntimeServices.UnboxDouble(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(asteroidVelocity, "magnitude"), timeToTravel));
		Vector3 asteroidEstimatedPosition = new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(asteroidPosition, "x"), RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(asteroidVelocity, "x"), timeToTravel))), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(asteroidPosition, "y"), RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(asteroidVelocity, "y"), timeToTravel))), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(asteroidPosition, "z"), RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(asteroidVelocity, "z"), timeToTravel))));
		estimatedImpactPosition = asteroidEstimatedPosition;
		// Stored for the 20% switch threshold in FixedUpdate.
		originDistance = Vector3.Distance(((Vector3) (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(javelin, "transform"), "position"))), ((Vector3) (estimatedImpactPosition)));
		// Each log line pairs one value with a label.
		if (debug)
		{
			Debug.Log(RuntimeServices.op_Addition(distanceFromJavelin.ToString(), "avst�nd fr�n jav"));
			Debug.Log(RuntimeServices.op_Addition(velocityOfMissile.ToString(), "missilhastighet"));
			Debug.Log(RuntimeServices.op_Addition(timeToTravel.ToString(), "tid"));
			Debug.Log(RuntimeServices.op_Addition(asteroidPosition.ToString(), "asteroidposition"));
			Debug.Log(RuntimeServices.op_Addition(asteroidVelocity.ToString(), "asteroidhastighet"));
			Debug.Log(RuntimeServices.op_Addition(estimatedDistance.ToString(), "avst�nd om tid"));
			Debug.Log(RuntimeServices.op_Addition(asteroidEstimatedPosition.ToString(), "ber�knad tr�ffpunkt"));
		}
	}
}
