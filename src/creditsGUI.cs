/*
 * Shows a fading credits window with a BACK button, drawn through Unity's immediate-mode GUI.
 * fadeIn and fadeOut set flags that Update turns into per-frame alpha changes, and a fade-out
 * hides the window once alpha reaches zero. OnGUI applies alpha to GUI.color and draws only while
 * show is true. Before drawing, it checks that all four style names exist in the skin, and it
 * repeats this check on each GUI call until they all do. BACK calls creditsBackButtonPressed on
 * MenuManager.
 */
using UnityEngine;


[System.Serializable]
public class creditsGUI : MonoBehaviour 
{	
	//Awake Values
	
	public bool show = false;
	
	public bool centerWindowOnXAxisOverridingXpos = true;
	/// <summary>
	/// The first flag centers the window horizontally and this one centers it vertically. Each
	/// replaces its position value once, in Start.
	/// </summary>
	public bool centerWindowOnXAxisOverridingYpos = true;
	public double windowXpos = 0.0;
	public double windowYpos = 0.0;
	public double windowWidth = 600;
	public double windowHeight = 500;
	
	public float fadeInSpeed = 0.05f;
	public float fadeOutSpeed = 0.05f;
	
	public GUISkin guiSkin;
	public string labelStyle = "label";
	public string buttonStyle = "button";
	public string boxStyle = "box";
	public string textStyle = "label";
	
	//Awake Values
	//------------
	
	//Private Values
	////////////////
	
	private bool checkStyles = true;
	
	//Fade values
	private bool doFadeIn = false;
	private bool doFadeOut = false;
	
	private double alpha = 0.0;
	
	//Stats list and alternatives
	private int listCase = 0;
	
	//Scroll Position
	private Vector2 scrollPosition;
	
	//Check scores when awaken
	private bool doCheckScores = false;
	
	private string creditText = "'Roid crafters:\n\n" +
		"Studio - www.studio.example\n\n" + 
		"Programmer: Alex Example\n\n" +
		"Programmer: Sam Sample\n\n" +
		"Graphics: Jamie Placeholder a.k.a JAMIE\n\n" +
		"Creds go to UTEE for their\n" +
		"fantastic software that\n" +
		"made our day, everyday!\n\n" +
		"www.unity3d.com";
	
	private int buttonHeight = 60;
	private int buttonWidth = 120;
	
	//Events
	//--------------------------------------------	
	public virtual void Start()
	{
		// Uses integer half-width, e.g. a 1024-wide screen and a 600-wide window give 512 - 300 =
		// 212. The position is not recomputed if the screen size changes later.
		if(centerWindowOnXAxisOverridingXpos)
			windowXpos = (Screen.width/2) - (windowWidth/2);
			
		if(centerWindowOnXAxisOverridingYpos)
			windowYpos = (Screen.height/2) - (windowHeight/2);
	}

	public virtual void  Update()
	{
		// alpha stops at the first value at or above 1.0, which can overshoot by up to one step.
		if(doFadeIn)
		{
			// Fade-in moves alpha up by fadeInSpeed per frame, and fade-out moves it down by
			// fadeOutSpeed per frame.
			if(alpha < 1.0) 
				alpha = alpha + fadeInSpeed;
			else
				doFadeIn = false;
		}
		
		if(doFadeOut)
		{
		
			if(alpha > 0.0) 
				alpha = alpha - fadeOutSpeed;
			else
			{
				// Only a completed fade-out clears show. fadeIn is what sets it again.
				doFadeOut = false;
				show = false;
			}
			
		}
	}
	
	public virtual void  OnGUI()
	{
		
		//Load skin
		GUI.skin = guiSkin;
		
		//Set transparency
		Color c = GUI.color;
		// Alpha is applied even when nothing is shown.
		c.a = (float)alpha;
		GUI.color = c;
		
		if(show)
		{
			if(checkStyles)
				performCheckOfStyles();
		
			// This is a separate test, so drawing starts in the same call where the styles first
			// pass.
			if(!checkStyles)
				DrawHighscoreGUI();
		}
	}
	
	public virtual void  performCheckOfStyles()
	{
		if(GUI.skin.FindStyle(labelStyle) == null)
		{
			Debug.LogWarning("No style named \"" + labelStyle + "\" could be found");
		}
				
		else if(GUI.skin.FindStyle(buttonStyle) == null)
		{
			Debug.LogWarning("No style named \"" + buttonStyle + "\" could be found");
		}
		
		else if(GUI.skin.FindStyle(boxStyle) == null)
		{
			Debug.LogWarning("No style named \"" + boxStyle + "\" could be found");
		}
		
		else if(GUI.skin.FindStyle(textStyle) == null)
		{
			Debug.LogWarning("No style named \"" + textStyle + "\" could be found");
		}
		
		else
			checkStyles = false;
	}
	
	public virtual void  DrawHighscoreGUI()
	{
		//Start Painting
		GUI.BeginGroup(new Rect((float)windowXpos, (float)windowYpos, (float)windowWidth, (float)(windowHeight + buttonHeight + 4)));
		GUI.Box(new Rect(0, 0, (float)windowWidth, (float)windowHeight), "", boxStyle);
		
		
		//Start Another 
		GUILayout.BeginArea(new Rect(10, 10, (float)(windowWidth - 10), (float)(windowHeight - 10 + buttonHeight + 4)));
		
		//Start Content Vertical
		GUILayout.BeginVertical();
		
		//Start Content Horizontal
		GUILayout.BeginHorizontal();
		
		GUILayout.Space(20);
		
		//Draw Labels
		GUILayout.BeginVertical();
		GUILayout.Space(20);
		
		GUILayout.Label(creditText, labelStyle);
		
		GUILayout.Space(20);
		GUILayout.EndVertical();
		
		GUILayout.Space(20);
		//End Content Horizontal
		GUILayout.EndHorizontal();
		
		GUILayout.Space(17);
		
		//Start Content h
		GUILayout.BeginHorizontal();
		
		// Pushes the BACK button toward the right. For a 600-wide window, the space is 600 - 10 -
		// 120 = 470 units.
		GUILayout.Space((float)(windowWidth - 10 - buttonWidth));
		
		if(GUILayout.Button("BACK", buttonStyle)) 
		{
			((dynamic)GameObject.Find("MenuManager").GetComponent("MenuManager")).creditsBackButtonPressed();
		}
		
		GUILayout.EndHorizontal();
		//End Content
		GUILayout.EndVertical();
		
		//End Area
		GUILayout.EndArea();
		
		//End Painting
		GUI.EndGroup();
	}
	
	
	//Custom Methods
	//--------------------------------------------	
	public virtual void fadeIn()
	{
		show = true;
		doFadeIn = true;
		doFadeOut = false;
	}
	
	public virtual void fadeOut()
	{
		// show stays true until Update finishes the fade.
		doFadeOut = true;
		doFadeIn = false;
	}
	
	public virtual void showGUI()
	{
		show = true;
	}
	
	/// <summary>
	/// Hides the window at once without touching alpha or the fade flags. A fade-out still running
	/// will set show to false again.
	/// </summary>
	public virtual void hideGUI()
	{
		show = false;
	}
	
}
