/*
 * These are public handlers for the ship. They switch the afterburner and front-burner object sets
 * on and off, spawn the start-menu bomb, and fire a shockwave with sound. They also blow up each
 * of the three menu asteroids found by name, set the ambient light to white and show the skip
 * control. explode runs as a coroutine on this component, so the delayed Destroy happens only if
 * this component is still running then.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class shipAnimationEvents : MonoBehaviour
{
	public GameObject[] afterburnObjects;
	public GameObject[] frontburnersObjects;
	public GameObject shockwavePrefab;
	public AudioClip shockwaveSound;
	public GameObject startMenuBomb;
	private float mainVolume = 1;
	
	// FIRE THE AFTERBURNERS
	public virtual void afterburnOn () {
		// Every object in the array is switched on. Null entries throw.
		foreach (GameObject burner in afterburnObjects) {
			burner.active = true;
		}
	}
	
	public virtual void afterburnOff () {
		foreach (GameObject burner in afterburnObjects) {
			burner.active = false;
		}
	}
	
	public virtual void frontburnersOn () {
		foreach (GameObject burner in frontburnersObjects) {
			burner.active = true;
		}
	}
	
	public virtual void frontburnersOff () {
		foreach (GameObject burner in frontburnersObjects) {
			burner.active = false;
		}
	}
   
   public virtual void shockwaveBlast () {
   		// The volume is read on each blast, so the current value from volumeStartMenu is used. The
   		// blast throws if that object is absent.
   		mainVolume = ((volumeStartMenu)GameObject.Find("volumeStartMenu").GetComponent("volumeStartMenu")).getMainVolume();
   		Instantiate(shockwavePrefab, transform.position, transform.rotation);
   		PlayAudioClip(shockwaveSound, Camera.main.transform.position, mainVolume);
   }
   
   public virtual void PlayAudioClip(AudioClip clip, Vector3 position, float volume){
      GameObject go = new GameObject("One shot audio");
      go.transform.position = position;
      AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
      source.clip = clip;
	  source.volume = volume;
      source.Play();
      // The temporary object is destroyed once the clip's length has passed.
      Destroy(go, clip.length);
   }
   
   // LAVER EN BOMB FØR BOMBAIMATIONEN;
   public virtual void dropBomb () {
   	 // The bomb spawns at the ship's own position and rotation.
   	 Instantiate(startMenuBomb, transform.position, transform.rotation);
   }
   
   // DESTROY MEINY ASTEROIDS
   public virtual void explodeStart () {
		// If no active object has this name, Find returns null and explode throws at its first
		// access. The same holds for the two handlers below.
		StartCoroutine(explode(GameObject.Find("AsteroidStart")));
   }
   public virtual void explodeHighscore () {
		StartCoroutine(explode(GameObject.Find("AsteroidHighscore")));
   }
   public virtual void explodeCredits () {
		StartCoroutine(explode(GameObject.Find("AsteroidCredits")));
   }
   
   
   public virtual IEnumerator explode (GameObject roid) {
		// All four explosion children must exist. Unlike the bomb's explode, nothing is checked
		// first.
		roid.transform.Find("asteroidExplosion/asteroidExplosionX").gameObject.active = true;
		roid.transform.Find("asteroidExplosion/asteroidExplosionY").gameObject.active = true;
		roid.transform.Find("asteroidExplosion/asteroidExplosionZ").gameObject.active = true;
		roid.transform.Find("asteroidExplosion").gameObject.active = true;
		
		roid.renderer.enabled = false;
		// The wait lets the explosion children play before the asteroid is removed.
		yield return new WaitForSeconds(2.5f);
		Destroy(roid);
   }
   
   public virtual void ambientLight () {
   		// This changes the scene-wide ambient colour. Nothing in these files sets it back.
   		RenderSettings.ambientLight = Color.white;
   }
   
   public virtual void showSkip () {
	   	((skipAnimationGUI)GameObject.Find("skipAnimationGUI").GetComponent("skipAnimationGUI")).showGUI();
		((skipAnimationGUI)GameObject.Find("skipAnimationGUI").GetComponent("skipAnimationGUI")).fadeIn();
   }
	
}
