/*
 * generateAsteroids spawns a wave at the points held by GenSpawnPoints, one point after another.
 * At each point it fades a warning sign in and out four times and removes it. It then plays a
 * spawn particle above the point and registers the new asteroid with the controller. While a sign
 * is up, OnGUI draws a red warning label. Through inUse, a call made while a wave is running does
 * nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[Serializable]
public class MakeAsteroids : MonoBehaviour
{
	private int generatedAsteroids;
	public GameObject Asteroid;
	public GenSpawnPoints SpawnPoint;
	public Vector3 Spawn = new Vector3();
	public ControllerAsteroids3d controller;
	private bool showWarning;
	private Vector2 textSize;
	private bool skip;
	public GameObject warningSignPrefab;
	private bool inUse;
	public GUISkin marketSkin;

	public MakeAsteroids() {
		textSize = new Vector2 (190, 40);
	}

	public virtual IEnumerator generateAsteroids (int howMany)
	{
		// A second call during a running wave returns at once and is not queued.
		if(! inUse){
		inUse = true;
		generatedAsteroids++;
		for(int spawnIndex = 0; spawnIndex < howMany; spawnIndex++)
		{			
			Quaternion RanRotation = new Quaternion();
				RanRotation = Quaternion.Euler(UnityEngine.Random.Range(0, 360),UnityEngine.Random.Range(0, 360),UnityEngine.Random.Range(0, 360));
			int ranSpawn = UnityEngine.Random.Range(0, howMany);
			// SP is read by loop index, so it must hold at least howMany entries.
			Spawn = (Vector3)SpawnPoint.SP[spawnIndex];
			GameObject warningSign = (GameObject)Instantiate(warningSignPrefab);
			warningSign.transform.position = Spawn;
			Color warningColor = ((MeshRenderer) warningSign.GetComponent(typeof(MeshRenderer))).material.color;
			warningColor.a = 0;
			((MeshRenderer) warningSign.GetComponent(typeof(MeshRenderer))).material.color = warningColor;
			showWarning = true;
			float alpha;
			// Each pulse raises alpha in steps of about 0.1 and lowers it again, with a wait of at
			// least one frame per step. Four pulses make each warning last about 0.8 s or more.
			// Because the points are handled one after another, the wave takes longer as howMany
			// grows.
			for(int i=0; i<4; i++) {
				for(alpha=0.0f; alpha<1.0f; alpha+=0.1f) {
					warningColor.a = alpha;
					((MeshRenderer) warningSign.GetComponent(typeof(MeshRenderer))).material.color = warningColor;
					yield return new WaitForSeconds(0.01f);
				}
				for(alpha=1.0f; alpha>0.0f; alpha-=0.1f) {
					warningColor.a = alpha;
					((MeshRenderer) warningSign.GetComponent(typeof(MeshRenderer))).material.color = warningColor;
					yield return new WaitForSeconds(0.01f);
				}
			}
			showWarning = false;
			Destroy(warningSign);
			
			// The spawn effect is placed 10 units above the point, with a random rotation.
			UnityEngine.Object tempParticle = Instantiate((UnityEngine.Object)controller.getParticleSystem("roidSpawn"), Spawn + new Vector3(0,10.0f,0), Quaternion.Euler(UnityEngine.Random.Range(0,360),UnityEngine.Random.Range(0,360),UnityEngine.Random.Range(0,360)));
			
			GameObject newAsteroid = Instantiate(Asteroid,Spawn,RanRotation) as GameObject;
			((ControllerAsteroids3d)controller.GetComponent("ControllerAsteroids3d")).addAnActiveAsteroid(newAsteroid);
			
		}
		inUse = false;
		}
	}
	
	public virtual void OnGUI() {
		// The skin is set on every GUI pass, even when no warning is shown.
		GUI.skin = marketSkin;
		if (showWarning) {
			Color contentColor = GUI.contentColor;
			contentColor.b = 0;
			contentColor.g = 0;
			contentColor.r = 1;
			GUI.contentColor = contentColor;
			
			// The label is centred across the screen and sits 115 px above the vertical centre.
			GUI.Label(new Rect(Screen.width/2 - (textSize.x/2), Screen.height/2 - 115, textSize.x, textSize.y), "WARNING: INCOMING ROCKS!!");
		}
	}
}
