/*
 * Runs the in-game pause menu. While show is true, each OnGUI call draws one of two panels: the
 * main panel with Resume, Instructions and the SFX and music sliders, or a panel listing the key
 * bindings. Start reads saved volumes from a volumeStartMenu component and applies them to the
 * "MusicStreamer" source and to every other AudioSource. An object named "volumeStartMenuOld" is
 * preferred and renamed to "volumeStartMenu". Pausing flips Time.timeScale between 0 and 1 in
 * pauseGame, which menuButtonPressed and Resume call alongside flipping show. Resume also calls
 * back to the preGameMenuButton on "settingsGUI" so its state stays in step.
 */
using UnityEngine;


[System.Serializable]
public class preGameMenu : MonoBehaviour{

	/// <summary>
	/// Gates all drawing in OnGUI; menuButtonPressed and Resume change it together with a pauseGame
	/// call, while showMenu sets it alone.
	/// </summary>
	public bool show= false;
	/// <summary>
	/// Selects the panel; the Instructions button sets it and the Return button clears it, and show
	/// itself is unaffected.
	/// </summary>
	private bool viewInstructions = false;
	public GUISkin asteroidsSkin;
	
	/// <summary>
	/// Main panel size in pixels, centred with integer division: on a 1280x720 screen the group
	/// starts at x = 640 - 200 = 440 and y = 360 - 130 = 230.
	/// </summary>
	private int mainSizeX = 400;
	private int mainSizeY = 261;
	
	private int instrSizeX = 370;
	private int instrSizeY = 242;
	
	
	private Vector2 scrollViewVector = Vector2.zero;
	
	private int  textSpacing = 5;
	
	/// <summary>
	/// SFX slider value, applied to every AudioSource except those on objects named
	/// "MusicStreamer".
	/// </summary>
	private float currentVolume;//Get values from VolumeStartManuOld eventually
	private float currentMusicVolume;//Get values from VolumeStartManuOld eventually
	/// <summary>
	/// The sliders below pass maxVolume as the top value and minVolume as the bottom, so dragging
	/// up raises the volume.
	/// </summary>
	private float maxVolume=1;
	private float minVolume=0.0001f;
	
	private AudioSource musicStreamer;
	/// <summary>
	/// Base music level read from the streamer in Start; the music slider scales it, so a slider at
	/// 1 restores the starting level.
	/// </summary>
	private float musicStreamerConstant=1;
	
	private AudioSource[] audioList;//list of all AudioSources
	
	
	private int sliderWidth=21;
	private int sliderHeight=181;
	
	
	/// <summary>
	/// Only pauseGame changes this, each call flipping it along with Time.timeScale.
	/// </summary>
	private bool paused = false;
	
	private volumeStartMenu volumeStartMenu;
	
	public virtual void  Start (){
		//AudioSource is launched
		if(GameObject.Find("volumeStartMenuOld")) this.volumeStartMenu = (volumeStartMenu)GameObject.Find("volumeStartMenuOld").GetComponent("volumeStartMenu");
		// Read before any change so musicStreamerConstant holds the scene's own music level, not a
		// scaled one.
		musicStreamer = (AudioSource)GameObject.Find("MusicStreamer").GetComponent(typeof(AudioSource));
		musicStreamerConstant = musicStreamer.volume;
		currentMusicVolume=1;
		
		if(this.volumeStartMenu){
			print("yeah!");
			// After the rename, later lookups of "volumeStartMenuOld" no longer find this object,
			// and the lookup by "volumeStartMenu" does.
			this.volumeStartMenu.gameObject.name = "volumeStartMenu";//Last objectr of this volumeStartMenu
			currentMusicVolume = this.volumeStartMenu.getMusicVolume();//Gets the music volume from volumeStartMneuOld
			currentVolume = this.volumeStartMenu.getMainVolume();//Gets the main volume from volumeStartMneuOld
			
			musicStreamer.volume = currentMusicVolume*musicStreamerConstant;
			// Sources are told apart only by their GameObject's name, so any source on an object
			// called "MusicStreamer" keeps its own volume here.
			audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			for (var s= 0; s<audioList.Length;s++){
				if(audioList[s].gameObject.name != "MusicStreamer"){
					audioList[s].volume=currentVolume;
				}
			}
		}else{
			// Reached when no "volumeStartMenuOld" object exists; the settings are then taken from
			// an object already named "volumeStartMenu".
			this.volumeStartMenu = (volumeStartMenu)GameObject.Find("volumeStartMenu").GetComponent("volumeStartMenu");
			if(this.volumeStartMenu){//We do not really need
				currentMusicVolume = this.volumeStartMenu.getMusicVolume();//Gets the music volume from volumeStartMneuOld
				currentVolume = this.volumeStartMenu.getMainVolume();
				
				musicStreamer.volume = currentMusicVolume*musicStreamerConstant;
				
				audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
				foreach (var soundsObject in audioList){
					if(soundsObject.gameObject.name != "MusicStreamer"){
						soundsObject.volume=currentVolume;
					}
				}	
			}
			
		}
	}
	
	
	public virtual void OnGUI(){
		// OnGUI can run several times per frame, and the skin is reassigned on every call before
		// the "InGameMenu..." styles are looked up.
		GUI.skin = asteroidsSkin;
		if(show){
			if (viewInstructions) DrawInstructions();
			else DrawInGameMenu();
		}
	}
	
	
//----------------------------------------------------------------------------------------------------
//                                 Our own funcitons
//----------------------------------------------------------------------------------------------------
	
	
	/*Function for drawing the In-Game menu and in-game volume control GUIs*/	
	public virtual void DrawInGameMenu (){
		GUI.BeginGroup(new Rect(Screen.width / 2 - mainSizeX / 2, Screen.height / 2 - mainSizeY / 2, mainSizeX, mainSizeY));

		//Background
		GUI.Box(new Rect(0, 0, mainSizeX, mainSizeY), string.Empty, (GUIStyle)"InGameMenuBG");
		
		/*Resume Button*/
		if (GUI.Button(new Rect(20,20,150,67), "Resume",  (GUIStyle)"InGameMenuButtons")){
			// The menu was opened through menuButtonPressed, which paused, so this pauseGame call
			// unpauses. The callback afterwards lets preGameMenuButton flip its inMenu flag and
			// re-show the other GUIs.
			show = false;
			this.pauseGame();
			((preGameMenuButton)GameObject.Find("settingsGUI").GetComponent("preGameMenuButton")).resumePressed();
		}
		
		
		/*Instructions button*/
		if (GUI.Button(new Rect(20,97,150,67), "Instructions",  (GUIStyle)"InGameMenuButtons")){
			viewInstructions = true;
		}

		/*Main volume slider*/
		GUI.Label(new Rect(230, 35, 40, 20), "SFX", (GUIStyle)"InGameMenuText");
		
		// Refreshed on every call so sources created after Start also follow the SFX slider.
		audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		currentVolume = GUI.VerticalSlider(new Rect(240, 60, sliderWidth, sliderHeight), currentVolume, maxVolume, minVolume);
		// Pushes the value back on every draw, so the volume settings object always holds the
		// latest slider position.
		if(this.volumeStartMenu) this.volumeStartMenu.setMainVolume(currentVolume);
		foreach (var soundsObject in audioList){
			if(soundsObject.gameObject.name != "MusicStreamer"){
				soundsObject.volume=currentVolume;
			}
		}
		
		/*Music volume slider*/
		GUI.Label(new Rect(310, 35, 40, 20), "Music", (GUIStyle)"InGameMenuText");
		currentMusicVolume = GUI.VerticalSlider(new Rect(320, 60, sliderWidth, sliderHeight), currentMusicVolume, maxVolume, minVolume);
		// Example: a base level of 0.6 with the slider at 0.5 gives a streamer volume of 0.3.
		musicStreamer.volume = currentMusicVolume*musicStreamerConstant;
		if(this.volumeStartMenu) this.volumeStartMenu.setMusicVolume(currentMusicVolume);
			
		GUI.EndGroup();
	}
	
	
	/*Function for drawing the instructions menu*/
	public virtual void DrawInstructions (){
		
		// Same centring as the main panel, using the 370x242 instructions size.
		GUI.BeginGroup(new Rect(Screen.width / 2 - instrSizeX / 2, Screen.height / 2 - instrSizeY / 2, instrSizeX, instrSizeY));//begin group.
		
		GUI.Box(new Rect(0, 0, instrSizeX, instrSizeY), string.Empty, (GUIStyle)"InGameMenuBG"); //Background.

		
		GUILayout.BeginArea(new Rect(10, 10, instrSizeX - 20, instrSizeY -20));
		GUILayout.BeginVertical();
			
			GUILayout.BeginHorizontal(); //Title.
				
				// GetStyle returns the skin's own style object, so changing alignment here alters
				// "InGameMenuText" everywhere this skin is used. That is why each column sets the
				// alignment it needs before drawing.
				GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleCenter;//Aligment in middle
				GUILayout.Label("Function",  (GUIStyle)"InGameMenuText");//Writes Function
				GUILayout.Label("Command",  (GUIStyle)"InGameMenuText");//Writes Command
			
			GUILayout.EndHorizontal();
		
		
			GUILayout.Space(10);
			
			GUILayout.BeginHorizontal();
			
				GUILayout.BeginVertical();//Vertial with function.
				
					GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleLeft;
				
					GUILayout.Label("Forward, backward",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Left, right",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Tractorbeam",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Fire primary",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Fire secondary",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Switch secondary",  (GUIStyle)"InGameMenuText");
					
					// Reset to centred after the left column; the right column then switches to
					// right-aligned, and the title row sets centred again on the next call.
					GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleCenter;
				
				GUILayout.EndVertical();
			
			
				// Fixed 45-pixel gap between the function column and the command column.
				GUILayout.Space(45);
				
				GUILayout.BeginVertical();
								
					GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleRight;
			
					GUILayout.Label("W,S",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("A,D",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Left Shift",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Space or LMB",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("Q or RMB",  (GUIStyle)"InGameMenuText");GUILayout.Space(textSpacing);
					GUILayout.Label("1-6 or Scroll Wheel",  (GUIStyle)"InGameMenuText");
				
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		
			GUILayout.Space(10);
			
			if (GUILayout.Button("Return", (GUIStyle)"InGameMenuButtons", GUILayout.Height(35))){
				viewInstructions = false;
			}
			
		GUILayout.EndVertical();
		GUILayout.EndArea();
		GUI.EndGroup();
	}
	
	
	
	/*This function is called by the preGameMenuButton when the ingame- menu is to be called*/
	public virtual void showMenu (){
		// Shows the menu without touching the pause state, unlike menuButtonPressed.
		show = true;
	}
	
	
	/*Pausing the game - Called from inside and outside*/
	public virtual void pauseGame (){
		// A pure toggle, with no target state: two calls cancel out. A timeScale of 0 stops
		// time-scaled motion, while OnGUI keeps running, so the menu stays usable.
		if(paused){
			Time.timeScale = 1f;//Normal
			paused = false;
		}else if(!paused){
			Time.timeScale = 0;//Pause
			paused = true;
		}
	}
	
	/*To find out whether the game is paused or not right now-*/
	public virtual bool getPaused (){
		return paused;
	}
	

	/// <summary>
	/// Each press flips show and toggles the pause, so opening pauses and closing resumes as long
	/// as the two started in step.
	/// </summary>
	public virtual void menuButtonPressed (){
		if(!show){
			show = true;
			this.pauseGame();
		}else if(show){
			show=false;
			this.pauseGame();
		}
	}
}
