/*
 * Runs the pause menu, which offers Resume, Instructions and Main Menu buttons plus SFX and music
 * volume sliders, and a separate instructions screen. Start reads the main volume from the
 * controller. If a volumeStartMenu object exists, Start takes both volumes from it instead and
 * renames it "volumeStartMenuOld" so later scenes find it under that name. Pausing is a toggle on
 * Time.timeScale, shared by Resume, Main Menu and menuButtonPressed. Unpausing restores 0.3
 * instead of 1 when the controller reports bullet time. Each frame the sliders set every
 * AudioSource except the one named MusicStreamer. The music volume is scaled by the streamer's
 * starting volume.
 */
using UnityEngine;

[System.Serializable]
public class inGameMenu : MonoBehaviour {

	private object controller;
	private object pauser;
	public bool show;
	private bool viewInstructions = false;
	public GUISkin asteroidsSkin;

	/// <summary>
	/// Pixel sizes of the two panels, each centered on screen when drawn.
	/// </summary>
	private int mainSizeX = 400;
	private int mainSizeY = 261;
	private int instrSizeX = 370;
	private int instrSizeY = 242;

	private Vector2 scrollViewVector = Vector2.zero;

	private int textSpacing = 5;

	private float currentVolume;
	private float currentMusicVolume;
	private float maxVolume=1;
	/// <summary>
	/// The sliders pass maxVolume as the top value and this as the bottom, so the top of a slider
	/// is loudest.
	/// </summary>
	private float minVolume = 0.0001f;
	
	//Music Streamer
	private AudioSource musicStreamer;
	/// <summary>
	/// Captured in Start so the music slider scales the streamer's own level, e.g. slider 0.6 with
	/// constant 0.5 gives 0.3.
	/// </summary>
	private float musicStreamerConstant = 1f;
	private AudioSource[] audioList;
	
	//Dimensions of the volume slider control
	private int sliderWidth = 21;
	private int sliderHeight = 181;

	private bool paused;

	private Component volumeStartMenu;
	
	// Use this for initialization
	public void Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		pauser = GameObject.Find("shipobj").GetComponent("ControlShip");
		currentVolume = System.Convert.ToSingle(call(controller, "getMainVolume"));
		
		//Music Streamer
		musicStreamer = (AudioSource)GameObject.Find ("MusicStreamer").GetComponent (typeof(AudioSource));
		musicStreamerConstant = musicStreamer.volume;
		// With no volumeStartMenu found, the music stays at its starting level (1 times the
		// constant).
		currentMusicVolume = 1;
		
		//Find the volumeStartMenu object:
		if (GameObject.Find ("volumeStartMenu"))
			this.volumeStartMenu = GameObject.Find ("volumeStartMenu").GetComponent("volumeStartMenu");
		// If the game object is found  (this is first level)
		if (this.volumeStartMenu)
		{
			// After renaming, Find("volumeStartMenu") fails in a later scene, so an object still
			// present there is read in the else branch instead.
			GameObject.Find ("volumeStartMenu").gameObject.name = "volumeStartMenuOld";
			currentMusicVolume = System.Convert.ToSingle(call(volumeStartMenu, "getMusicVolume"));
			currentVolume = System.Convert.ToSingle(call(volumeStartMenu, "getMainVolume"));
			
			call(controller, "setMainVolume", currentVolume);
			musicStreamer.volume = currentMusicVolume * musicStreamerConstant;
			
			// The source named MusicStreamer is skipped so the music keeps its own scaled level.
			audioList = (AudioSource[]) FindObjectsOfType(typeof(AudioSource));
			foreach(AudioSource source in audioList)
			{
				if(source.gameObject.name != "MusicStreamer")
					source.volume = currentVolume;
			}
		}
		else
		{
			// Does the same as the branch above, but without renaming.
			if (GameObject.Find ("volumeStartMenuOld"))
				this.volumeStartMenu = GameObject.Find ("volumeStartMenuOld").GetComponent("volumeStartMenu");
			if (this.volumeStartMenu)
			{
				currentMusicVolume = System.Convert.ToSingle(call(volumeStartMenu, "getMusicVolume"));
				currentVolume = System.Convert.ToSingle(call(volumeStartMenu, "getMainVolume"));
			
				call(controller, "setMainVolume", currentVolume);
				musicStreamer.volume = currentMusicVolume * musicStreamerConstant;
				
				audioList = (AudioSource[]) FindObjectsOfType(typeof(AudioSource));
				foreach(AudioSource source in audioList)
				{
					if(source.gameObject.name != "MusicStreamer")
						source.volume = currentVolume;
				}
			}
		}
			
	}

     public void OnGUI() {
		GUI.skin = asteroidsSkin;
        if(show)
		{
			if (viewInstructions)
				DrawInstructions();
			else
            	DrawInGameMenu();
		}

     }


     public void DrawInGameMenu()
     {
        // Integer centering, e.g. 1280x720 gives x = 640-200 = 440 and y = 360-130 = 230.
        GUI.BeginGroup(new Rect(Screen.width/2 - mainSizeX/2, Screen.height/2 - mainSizeY/2, mainSizeX, mainSizeY));
        GUI.Box(new Rect(0,0,mainSizeX, mainSizeY), "", "InGameMenuBG");
        if(GUI.Button(new Rect(20,20,150,67), "Resume", "InGameMenuButtons"))
		{
            // pauseGame toggles, so Resume unpauses a game that was paused when the menu opened.
            show = false;
			pauseGame ();
		}
		if(GUI.Button(new Rect(20,97,150,67), "Instructions", "InGameMenuButtons"))
		{
			viewInstructions = true;
		}
		
        if(GUI.Button(new Rect(20,174,150,67), "Main Menu", "InGameMenuButtons"))
		{
            // Unpauses before loading, because Time.timeScale is global and would otherwise stay 0
            // in the main menu.
            pauseGame ();
			Application.LoadLevel (0);
		}
		
		GUI.Label (new Rect(230,35,40,20), "SFX", "InGameMenuText");
		// Looked up every frame, so sources created since the last frame also follow the slider.
		audioList = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		currentVolume = GUI.VerticalSlider (new Rect (240, 60, sliderWidth, sliderHeight), currentVolume, maxVolume, minVolume);
		// The volume is pushed every frame, whether or not the slider moved.
		call(controller, "setMainVolume", currentVolume);
		if (volumeStartMenu)
			call(volumeStartMenu, "setMainVolume", currentVolume);
		foreach(AudioSource a in audioList)
		{
             if(a.gameObject.name != "MusicStreamer")
                 a.volume = currentVolume;
		}
		
		//Music
		GUI.Label(new Rect(310,35,40,20), "Music", "InGameMenuText");
		currentMusicVolume = GUI.VerticalSlider (new Rect (320, 60, sliderWidth, sliderHeight), currentMusicVolume, maxVolume, minVolume);
		musicStreamer.volume= currentMusicVolume * musicStreamerConstant;
		if(volumeStartMenu)
			call(volumeStartMenu, "setMusicVolume", currentMusicVolume);
		GUI.EndGroup();

     }
	 
	 public void DrawInstructions()
     {
        GUI.BeginGroup(new Rect(Screen.width/2 - instrSizeX/2, Screen.height/2 - instrSizeY/2, instrSizeX, instrSizeY));
        GUI.Box(new Rect(0,0,instrSizeX, instrSizeY), "", "InGameMenuBG");
        GUILayout.BeginArea(new Rect(10,10,instrSizeX-20, instrSizeY-20));
        GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleCenter;
		GUILayout.Label("Function", "InGameMenuText");
		GUILayout.Label ("Command", "InGameMenuText");
		GUILayout.EndHorizontal();
		
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleLeft;
		GUILayout.Label ("Forward, backward", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Left, right", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Tractorbeam", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Fire primary", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Fire secondary", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Switch secondary", "InGameMenuText");
		GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleCenter;
		GUILayout.EndVertical();
		GUILayout.Space (45);
		GUILayout.BeginVertical();
		// This alignment stays on the shared skin style after the method returns, so it also
		// applies to the SFX and Music labels in DrawInGameMenu.
		GUI.skin.GetStyle("InGameMenuText").alignment = TextAnchor.MiddleRight;
		GUILayout.Label ("W,S", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("A,D", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Left Shift", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Space or LMB", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("Q or RMB", "InGameMenuText");
		GUILayout.Space(textSpacing);
		GUILayout.Label ("1-6 or Scroll Wheel", "InGameMenuText");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.Space(10);
		
		if(GUILayout.Button("Return", "InGameMenuButtons", GUILayout.Height(35)))
		{
            viewInstructions = false;
		}
        GUILayout.EndVertical();
        GUILayout.EndArea();
		GUI.EndGroup();
     }
	 
	 public void showMenu()
	 {
		show=true;
	 }

    public void pauseGame()
    {
        // Paused without bullet time resumes at 1, paused with bullet time resumes at 0.3, and not
        // paused stops time at 0.
        if(paused && !(bool)call(controller, "getBulletTime"))
        {
		    Time.timeScale=1;
		    paused=false;
        } else if (paused && (bool)call(controller, "getBulletTime"))
        {
            Time.timeScale = (float)0.3;
            paused=false;
        }
	   else if (!paused)
	   {
		   Time.timeScale=0;
		   paused=true;
	   }
    }
    public bool getPaused()
    {
        return paused;
    }
	
	/// <summary>
	/// Toggles show and pause together, so opening the menu pauses and closing it unpauses.
	/// </summary>
	public void menuButtonPressed()
	{
		if(!show)
		{
			show = true;
			pauseGame();
		}
		else if (show)
		{
			show = false;
			pauseGame();
		}
	}

	private static object call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method).Invoke(target, args);
	}

}
