using UnityEngine;

/**
 * Renders the highscore window
 * 
 * public bools: show
 * 
 * public void Start():							calculates center of camera depending on Highscore window size 
 * public void Update():						used for fade in and fade out
 * public void OnGUI():							prepares the environment and draws the HighScoreGUI if boolean "show" is true
 * 
 * public void performCheckOfStyles():			checks if the attributes could be found by asking the guiSkin
 * public void DrawHighscoreGUI():				draws the highscoreGUI
 * public void fadeIn():						starts the fadeIn procedure (setting the alpha value) and turns the show bool true	
 * public void fadeOut():						starts the fadeOut procedure (setting the alpha value), the show bool turns false when finished
 */
 
public class solleviaHighScoreGUI : MonoBehaviour {
  public bool      show = false;					//switches the GUI on or off
  
  public bool centerWindowOnXAxisOverridingXpos = true;
  public bool centerWindowOnXAxisOverridingYpos = true;
  public double windowXpos;
  public double windowYpos;
  public double windowWidth = 600;
  public double windowHeight = 500;
  
  public float     fadeInSpeed = 0.05f;
  public float     fadeOutSpeed = 0.05f;

  public GUISkin   guiSkin;						//GUI skin 
  public string    labelStyle="label";				//label style of the GUI skin 
  public string    buttonStyle="button";			//button style of the GUI skin 
  public string    boxStyle="box";				//box style of the GUI skin 
  public string    textStyle="label";				//text style of the GUI skin 
  
  private bool     checkStyles = true;			//boolean if the check of the GUIStyles has to be performed 
  private bool     doFadeIn     = false;			//boolean if the fade in prodecure has to be done 
  private bool     doFadeOut    = false;			//boolean if the fade out prodecure has to be done
  public   double  alpha;						//alpha value (fade in fade out) 
  
  private int 	   listCase = 0;
  private Vector2 scrollPosition;
  private bool	   doCheckScores      = false;
  
  private string   creditText="Unavailable in this version";  			//text shown in the window
  private int	   buttonHeight = 60;
  private int	   buttonWidth  = 120;
  
  //called when the GUI script is called so all important Variables are set here
  public void Start () {
  	// Centering uses the screen size at Start only; a later change of resolution or window size
  	// leaves the old position.
  	if( centerWindowOnXAxisOverridingXpos){
	   	windowXpos = (Screen.width/2)-(windowWidth/2);			//calculates the center position windowWidth is be set in the script or by the Inspector
	 }
	if( centerWindowOnXAxisOverridingYpos){
		windowYpos = (Screen.height/2)-(windowHeight/2);		//calculates the center position windowHeight is be set in the script or by the Inspector
    }
  }
   	 
  //fade in fade out effect 
  public void Update () {
    // Update adds fadeInSpeed per frame, so a fade from zero in steps of 0.05 takes about 20
    // frames and alpha may end slightly above one.
    if(doFadeIn) {		//when doFadeIn is true with each call of Update the alpha value increases slowly until it reaches one
      if(alpha < 1) {
        alpha += fadeInSpeed;
      } else {
        doFadeIn = false;				//if alpha value is no smaller than one doFadeIn is set false
      }
    }  
    // Fade-out steps by fadeOutSpeed; alpha can go just below zero before show turns false.
    if(doFadeOut) {		//when doFadeOut is true with each call of Update the alpha value decreases slowly until it reaches zero
      if(alpha > 0) {
        alpha -= fadeOutSpeed;
      } else {				//if alpha value is less equal zero doFadeOut is set to false and the GUI is closed
        doFadeOut = false;
        show = false;
      }
    }
  }

  //when called this function converts the alpha value of the GUI to the GUI.color.alpha property and calls the methods
  public void OnGUI () {
    GUI.skin = guiSkin;				//change GUI Skin to the skin variable
    Color guiColor = GUI.color;
    // OnGUI resets the alpha every pass, so a window that is not shown still tints anything drawn
    // after it in this GUI pass while alpha is below one.
    guiColor.a = (float)alpha;		//set color of the GUI to alpha which will be changed by  fade out fadein procedures
    GUI.color = guiColor;
    if(show) {						//if gui should be shown the function checks if everything previous was ok if true it calls the draw function last
      // The check runs on every OnGUI call until all four styles are found, so a missing style
      // logs a warning each call and the window stays blank.
      if(checkStyles) performCheckOfStyles();
      if(!checkStyles) DrawHighscoreGUI();
    }
  }

  //checks if the styles required for the gui could be found on the GUI skin
  public void performCheckOfStyles () {
    // Only the first missing style is reported; a later one shows up only after the earlier one is
    // fixed.
    if(GUI.skin.FindStyle(labelStyle) == null) {
      Debug.LogWarning ("No style named \"" + labelStyle + "\" could be found");				//If the label Style couldn't be found it prints an error message
     } else if(GUI.skin.FindStyle(buttonStyle) == null){
	   Debug.LogWarning ("No style named \"" + buttonStyle + "\" could be found");				//If the button Style couldn't be found it prints an error message
	 } else if(GUI.skin.FindStyle(boxStyle) == null){
	   Debug.LogWarning ("No style named \"" + boxStyle + "\" could be found");					//If the box Style couldn't be found it prints an error message
	 } else if(GUI.skin.FindStyle(textStyle) == null){
	   Debug.LogWarning ("No style named \"" + textStyle + "\" could be found");					//If the text Style couldn't be found it prints an error message
	 } else {
	   checkStyles = false;		//if all styles could be found the function sets the boolean checkStyle to false 
	 }
  }
  
  public void DrawHighscoreGUI(){
    // The group is taller than the box by buttonHeight plus 4 pixels so content below the box is
    // not clipped.
    GUI.BeginGroup(new Rect((float)windowXpos,(float)windowYpos,(float)windowWidth, (float)(windowHeight+buttonHeight+4)));			// Begin a group for GUI elements
      GUI.Box(new Rect(0,0,(float)windowWidth, (float)windowHeight),"", boxStyle);									// Make a box on screen
      // The area starts 10 pixels inside the box but is only 10 pixels narrower, so text can reach
      // the group's right edge.
      GUILayout.BeginArea(new Rect( 10,10,(float)(windowWidth-10),(float)(windowHeight-10+buttonHeight+4) ));				// Begin the area where the text is drawn
        GUILayout.Label(creditText,labelStyle);							
	  GUILayout.EndArea();																				// End the area
    GUI.EndGroup();																						// End the group
  }
  
  //initializes the fadein fadeout procedures
  public void fadeIn() {		//starts the fade in procedure with showing the GUI and allowing the doFadeIn
    // Alpha is not reset here, so fading in after a completed fade out starts from the small value
    // left near zero.
    show = true;
	doFadeIn = true;
	doFadeOut = false;
  }

  //initializes the fadein fadeout procedures
  public void fadeOut(){														//starts the fade out procedure controlled by variable doFadeOut through Update Method
	// A fade in that is still running stops, and the fade out takes over.
	doFadeOut = true;
	doFadeIn = false;
  }

  public void showGUI(){																			//shows the GUI
  	// showGUI and hideGUI switch visibility without touching alpha, so with alpha at zero the
  	// window is shown but invisible.
  	show = true;
  }

  public void hideGUI(){																			//hides the GUI
  	show = false;
  }
}
