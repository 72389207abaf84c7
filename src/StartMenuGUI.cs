/*
 * Draws the start menu each GUI pass: a full-screen backdrop, a title, and a box with Play,
 * Highscore and Quit buttons. Each button plays the object's audio. Because of ExecuteInEditMode,
 * it also draws in the editor.
 */
using UnityEngine;

[ System.Serializable ]
[ ExecuteInEditMode ]
public class StartMenuGUI : MonoBehaviour {
	
	public GUISkin gSkin;
	public Texture2D backdrop;
	public AudioClip pressButton;
	
	public void Update () {
		
	}
	
	public void OnGUI () {
		if (gSkin)
			GUI.skin = gSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		
		GUIStyle style = new GUIStyle();
        style.normal.background = backdrop;
		// An empty label whose style background is the backdrop texture. It is drawn first, so
		// everything after it sits on top.
		GUI.Label (new Rect (0,0,Screen.width,Screen.height), "", style);
		
		GUI.Label (new Rect (Screen.width/2 - 300, 50, 600, 100), "Asteroids 3D", "mainMenuTitle");
		
		// The buttons sit at fixed distances from the bottom of the screen: 240, 160 and 80
		// pixels, each 70 pixels tall, inside a 260-pixel box.
		GUI.Box (new Rect (Screen.width/2 - 80, Screen.height - 260, 160, 260), "Menu", "mainMenuBox");
		
		if (GUI.Button (new Rect (Screen.width/2 - 70, Screen.height - 240, 140, 70), "Play")) {
			audio.Play();
			Application.LoadLevel("Asteroids3dv0.20");
		}
		// This button only plays the sound.
		if (GUI.Button (new Rect (Screen.width/2 - 70, Screen.height - 160, 140, 70), "Highscore")) {
			audio.Play();
		}
		// The Quit button is left out on web-player builds.
		if( Application.platform != RuntimePlatform.OSXWebPlayer &&
			Application.platform != RuntimePlatform.WindowsWebPlayer) {
			if (GUI.Button (new Rect (Screen.width/2 - 70, Screen.height - 80, 140, 70), "Quit")) {
				audio.Play();
				Application.Quit();
			}
		}
		
	}
}
