/*
 * These are public handlers for the bomb. proximityBeep plays a beep. Detonate plays the blast and
 * hides the bomb, then spawns a shockwave and removes three named children. It also starts
 * explosions on every asteroid-tagged object except the three menu asteroids, and destroys the
 * bomb. Each sound plays on a temporary object at the camera's position, at the volume read in
 * Start.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class bombAnimationEvents : MonoBehaviour
{
	public AudioClip bombDetonationSound;
	public AudioClip bombProximitySound;
	public GameObject asteroidExplosion;
	public GameObject shockwavePrefab;
	public AudioClip shockwaveSound;
	private float mainVolume = 1;
	
	public virtual void Start () {
		// The scene needs an object named volumeStartMenu with that component. Otherwise Start
		// throws and mainVolume stays 1.
		mainVolume = ((volumeStartMenu)GameObject.Find("volumeStartMenu").GetComponent("volumeStartMenu")).getMainVolume();
	}
	
	public virtual void proximityBeep () {
		PlayAudioClip(bombProximitySound, Camera.main.transform.position, mainVolume);
	}
	
	public virtual void Detonate () {
		PlayAudioClip(bombDetonationSound, Camera.main.transform.position, mainVolume);
		this.renderer.enabled = false;
		shockwaveBlast();
		// Each named child must exist. If one is missing, Find returns null, .gameObject throws,
		// and Detonate stops before explodeRoids runs.
		Destroy(transform.Find("proximityCheck").gameObject);
		Destroy(transform.Find("Spotlight").gameObject);
		Destroy(transform.Find("SpotlightHalo").gameObject);
		explodeRoids();
		
		Destroy(gameObject);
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
   
   public virtual void shockwaveBlast () {
   		Instantiate(shockwavePrefab, transform.position, transform.rotation);
   		PlayAudioClip(shockwaveSound, Camera.main.transform.position, mainVolume);
   }
   
   public virtual void explodeRoids () {
   		GameObject[] asteroids = GameObject.FindGameObjectsWithTag("asteroid");
		foreach (GameObject roid in asteroids) {
			if (roid.name != "AsteroidStart" && roid.name != "AsteroidHighscore" && roid.name != "AsteroidCredits") {
				StartCoroutine(explode(roid));
			}
		}
   }
   
   public virtual IEnumerator explode (GameObject roid) {
   		// Objects whose names contain "Liten" are removed at once with no effect. The others show
   		// their explosion children when present, hide their renderer and are destroyed after 2.5
   		// s.
   		if (! roid.name.Contains("Liten")) {
			// Only X is checked here. Y, Z and the asteroidExplosion parent must then exist as
			// well, or the lines below throw.
			if(roid.transform.Find("asteroidExplosion/asteroidExplosionX")) {
				roid.transform.Find("asteroidExplosion/asteroidExplosionX").gameObject.active = true;
				roid.transform.Find("asteroidExplosion/asteroidExplosionY").gameObject.active = true;
				roid.transform.Find("asteroidExplosion/asteroidExplosionZ").gameObject.active = true;
				roid.transform.Find("asteroidExplosion").gameObject.active = true;
			}
			
			roid.renderer.enabled = false;
			// Timed on the roid: this coroutine ends with the bomb, which Detonate destroys.
			Destroy(roid, 2.5f);
			yield return new WaitForSeconds(2.5f);
		} else {
			Destroy(roid);
		}
   }
	
}
