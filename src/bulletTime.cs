/*
 * Runs slow motion. While the flag is on, each frame lowers Time.timeScale toward 0.3 and drains a
 * meter that holds at most 100. When the flag is off, the scale climbs back to 1 unless the
 * controller reports a pause. Each frame, every AudioSource's pitch is set to the current time
 * scale, and the meter value is sent to the controller's GUI.
 */
using UnityEngine;

[System.Serializable]
public class bulletTime : MonoBehaviour {
	
	public object controller;
	
	public bool paused;
	
	public bool isBulletTime;
	
	private float BTLength = 100; //forsta number is for setting timer const.
	private float BTPenalty = 0.4f; //how much to subtract from each clock-cycle
	
	private AudioSource[] audioList;
	
	
	public virtual void setBulletTime (object on) {
		isBulletTime = (bool)on;
	}
	
	public virtual bool getBulletTime () {
		return isBulletTime;
	}
	
	public virtual void addBulletTime () {
		// Adds 10 without passing 100: 85 becomes 95, and 95 becomes 100.
		if (BTLength <= 90) {
			BTLength = BTLength + 10;
		}
		else {
			BTLength = 100;
		}
		controller.Invoke("setTimeOnGUI",new System.Object[] {BTLength});
	}
	
	public virtual void resetBulletTime () {
		BTLength = 100;
		controller.Invoke("setTimeOnGUI",new System.Object[] {BTLength});
	}
	
	public virtual float getBTLength () {
		return BTLength;
	}
	
	public virtual void Awake () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}

	public virtual void Update () {
		
		
		paused = (bool)controller.Invoke("getPaused",new System.Object[0]);
		
		if (isBulletTime) {
			
			controller.Invoke("setTimeOnGUI",new System.Object[] {BTLength});
			
			if (Time.timeScale > 0.3f) {
				Time.timeScale -= 0.05f;
			}
			// The drain counts frames, not seconds: a full meter lasts 250 frames at 0.4 each,
			// then the flag clears itself.
			if (BTLength > 0) {
			BTLength = BTLength + -BTPenalty;
				
			}
			else{
				isBulletTime = false;
			}
			
			audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			//adjusting all sound to a higher sample.
			for(int currentIndex=0; currentIndex<audioList.Length; currentIndex++)
				audioList[currentIndex].pitch = Time.timeScale;
		}
		else{
			
			// Each frame raises the scale by 0.05 while it is below 1, so coming back from 0.3
			// takes about 14 frames.
			if (Time.timeScale < 1 && !paused) {
				Time.timeScale += 0.05f;
				controller.Invoke("setTimeOnGUI",new System.Object[] {BTLength});
			}
			
			audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			//adjusting all sound to a higher sample.
			for(int currentIndex=0; currentIndex<audioList.Length; currentIndex++)
				audioList[currentIndex].pitch = Time.timeScale;
		}
	}
}
