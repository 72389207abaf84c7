/*
 * Drives the player ship each physics step from input: turning, forward and reverse thrust, a
 * brake, a speed cap, optional drag and wrapping at the play field edges. Start finds the effect
 * objects, the ControllerAsteroids3d component and its audio clips by name. Update reads the
 * bullet-time flag from that controller and sets the turn and thrust strengths that FixedUpdate
 * applies. All three engine sounds share one AudioSource, so each branch loads its own clip and
 * stops playback only if its clip is still loaded. Tractor beam and bullet time requests go to the
 * controller through late-bound Invoke calls.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ControlShip : MonoBehaviour {
	
	/// <summary>
	/// Update overwrites this every frame with 280, or 600 in bullet time, so an inspector value
	/// lasts only until the first frame.
	/// </summary>
	public int rotateSpeed = 280; //higher = faster rotation
	/// <summary>
	/// Update also overwrites this every frame, with 8000, or 16000 in bullet time.
	/// </summary>
	public int thrustSpeed = 8000; //higher = faster forward max speed
	/// <summary>
	/// Right edge of the wrap area; the left edge is fixed at -20 in FixedUpdate, so by default the
	/// field spans 266 units on x.
	/// </summary>
	public int fieldWidth = 246; //higher = play field gets bigger (right & left -border)
	/// <summary>
	/// Top edge on z; the bottom is fixed at -4, so by default the field spans 189 units on z.
	/// </summary>
	public int fieldHeight = 185; //higher = play field gets bigger (top & bottom -border)
	
	public object AB; //your afterburner / fire effect in back of your ship
	public object FB1; //firebreaker left
	public object FB2; //firebreaker right
	
	public object controller;
	
	public bool isBulletTime;
	
	public object boosterReverseClip;
	public object boosterClip;
	public object boosterBrakeClip;
	
	public bool stopPressed = false;
	public bool forwardPressed = false;
	public bool backwardPressed = false;
	
	/// <summary>
	/// Cap on velocity magnitude, enforced each physics step after thrust has been added.
	/// </summary>
	public int MAX_SPEED = 400;
	
	public bool damping = true;
	/// <summary>
	/// Multiplier applied once per physics step while coasting; at 0.99, speed halves after about
	/// 69 steps.
	/// </summary>
	public double dampingConstant = 0.99f;
	
	/// <summary>
	/// Remembers that the beam was requested, so exactly one release call is sent when the button
	/// is let go.
	/// </summary>
	public bool hasTractorBeamed = false;
	
	private object menuController;
	// Use this for initialization
	public virtual void Start () {
		AB = GameObject.Find("afterburn");
		FB1 = GameObject.Find("FBLeft");
		FB2 = GameObject.Find("FBRight");
		
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		
		//audio setup
		AudioSource clip = new AudioSource();
		boosterReverseClip = controller.Invoke("getResource", new System.Object[1] {"boosterReverse"});
		boosterClip = controller.Invoke("getResource",new System.Object[1] {"booster"});
		
		boosterBrakeClip = controller.Invoke("getResource",new System.Object[1] {"boosterBrake"});
		
		menuController = GameObject.Find("inGameMenu").GetComponent("inGameMenu");
	}

	// Update is called once per frame
	public virtual void Update () {
		
		// Read every frame, so a toggle made anywhere through the controller changes the ship's
		// speeds on the next frame.
		isBulletTime = (bool)controller.Invoke("getBulletTime",new System.Object[0]);
		
		if (isBulletTime) {
			rotateSpeed = 600;
			thrustSpeed = 16000;
		}
		else{
			rotateSpeed = 280;
			thrustSpeed = 8000;
		}
		
		// Only flips the controller's flag; the speed change follows on the next Update, once the
		// new flag is read back.
		if (Input.GetButtonDown("Bullet Time")) {
			if (!isBulletTime) {
				controller.Invoke("setBulletTime",new System.Object[1] {true});
						
			}
			else{
				controller.Invoke("setBulletTime",new System.Object[1] {false});
			}
		}
	}
	
	public virtual void FixedUpdate () {
		//always off. Change them to on when you need them
		AB.Invoke("SetActiveRecursively", new System.Object[] {false} );
		FB1.Invoke("SetActiveRecursively", new System.Object[] {false} );
		FB2.Invoke("SetActiveRecursively", new System.Object[] {false} );
		
		transform.Rotate(Vector3.up * Input.GetAxis ("Turn") * rotateSpeed * Time.deltaTime);
		
		if (Input.GetButton("Forward Thrust")) {
			
			forwardPressed = true;
			
			rigidbody.AddRelativeForce(Vector3.forward * thrustSpeed);
		
			AB.Invoke("SetActiveRecursively", new System.Object[] {true} );
			
			// If forward and backward are both held, the backward branch replaces this clip in the
			// same step.
			audio.clip = (AudioClip)boosterClip;
			if (!audio.isPlaying) {
				audio.Play();
			}
		}
		else{
			forwardPressed = false;
			
			// Stops only its own clip, so releasing forward does not cut off a reverse or brake
			// sound that is playing.
			if (audio.clip == boosterClip) {
				audio.Stop();
			}
		}
		
		if (Input.GetButton("Backward Thrust")) {
			
			backwardPressed = true;
			rigidbody.AddRelativeForce(-Vector3.forward * thrustSpeed);
		
			FB1.Invoke("SetActiveRecursively", new System.Object[] {true} );
			FB2.Invoke("SetActiveRecursively", new System.Object[] {true} );
			
			audio.clip = (AudioClip)boosterReverseClip;
			if (!audio.isPlaying) {
				audio.Play();
			}
			
		}
		else {
			backwardPressed = false;
			
			if (audio.clip == boosterReverseClip) {
				audio.Stop();
			}
		}
		
		// Each pass scales velocity down by 1% until it is at or below MAX_SPEED; for example, 410
		// becomes 405.9, then 401.8, then 397.8, taking three passes.
		while (rigidbody.velocity.magnitude > MAX_SPEED) {
			rigidbody.velocity = rigidbody.velocity * 0.99f;	
		}
		
		
		// Braking is ignored while either thrust button is held; while it applies, it removes 5%
		// of velocity per step.
		if (Input.GetButton("Stop Ship") && !backwardPressed && !forwardPressed) {
			
			stopPressed = true;
			
			rigidbody.velocity = rigidbody.velocity * 0.95f;
			AB.Invoke("SetActiveRecursively", new System.Object[] {true} );
			FB1.Invoke("SetActiveRecursively", new System.Object[] {true} );
			FB2.Invoke("SetActiveRecursively", new System.Object[] {true} );
			
			audio.clip = (AudioClip)boosterBrakeClip;
			if (!audio.isPlaying) {
				audio.Play();
			}
		}
		else{
			stopPressed = false;
			
			if (audio.clip == boosterBrakeClip) {
				audio.Stop();
			}
			
		}
		
		
		
		
		// The beam is requested only while an object named shipobj exists; the true call repeats
		// in every step the button is held.
		if (GameObject.Find("shipobj")) { //if it exists
			if (Input.GetButton("Tractor Beam")) {
				controller.Invoke("playerCallTractorBeam",new System.Object[1] {true});
				hasTractorBeamed = true;
			}
			else {
				if (hasTractorBeamed) {
					controller.Invoke("playerCallTractorBeam",new System.Object[1] {false});
					hasTractorBeamed = false;
				}
			
			}
		
		}
		
		
		if (Input.GetKeyDown("n")) {
			//lower speed => true
			damping = !damping;
		}
		// Drag applies only when no thrust or brake input is active, and speeds of 0.0001 or less
		// are left alone.
		if (damping && !backwardPressed && !forwardPressed && !stopPressed) {
			
			if (rigidbody.velocity.magnitude > 0.0001f) {
				rigidbody.velocity = rigidbody.velocity * (float)dampingConstant;
			}
			
		}
		
		
		//borders
		if (transform.position.x < -20)  {
			// Passing x = -20 moves the ship to fieldWidth, and passing fieldWidth moves it to
			// -20, keeping y and z; for example, x = -20.5 becomes 246.
			Vector3 wrappedPosition = transform.position;
			wrappedPosition.x = fieldWidth;
			transform.position = wrappedPosition;
		}
		else if (transform.position.x > fieldWidth) {
			Vector3 wrappedPosition = transform.position;
			wrappedPosition.x = -20;
			transform.position = wrappedPosition;
		}
		
		// The same wrap on z runs between -4 and fieldHeight, so x and z can both wrap in one step
		// at a corner.
		if (transform.position.z < -4)  {
			Vector3 wrappedPosition = transform.position;
			wrappedPosition.z = fieldHeight;
			transform.position = wrappedPosition;
		}
		else if (transform.position.z > fieldHeight) {
			
			Vector3 wrappedPosition = transform.position;
			wrappedPosition.z = -4;
			transform.position = wrappedPosition;
			
			
		}
		
	}
	
	/// <summary>
	/// Forwards to the inGameMenu component found in Start and returns the result as an untyped
	/// object.
	/// </summary>
	public virtual object getPaused () {
		return menuController.Invoke("getPaused",new System.Object[0]);
	}
}
