/*
 * Shows a "Click to play" label in the bottom-right corner that fades in or out when fadeIn or
 * fadeOut is called. Update moves alpha by a fixed step each frame, and a finished fade-out clears
 * show. OnGUI draws only while show is set, and only after the skin has been found to contain
 * "menuSkipText"; until then each call logs a warning.
 */
using UnityEngine;

[System.Serializable]
public class skipIntroGUI : MonoBehaviour{
	
	public bool show;
	
	public float fadeInSpeed = .05f;
	
	public float fadeOutSpeed = .05f;
	
	public GUISkin  guiSkin;
	
	private string labelStyle = "menuSkipText";
	
	private bool checkStyles = true;
	
	private bool doFadeIn;
	
	private bool doFadeOut;

	public double alpha;
	
	private int listCase;
	
	private Vector2  scrollPosition; 
	
	private bool doCheckScores;
	
	public float buttonHeight= 21;
	
	public float buttonWidth = 80;
	
//----------------------------------------------------------------------------------------------------
//                                 Unitys functions
//----------------------------------------------------------------------------------------------------
	
	public virtual void Update (){
		// Same stepping as the skip-animation prompt: fadeInSpeed per frame in, fadeOutSpeed per
		// frame out.
		if(doFadeIn){
			if(this.alpha<1){
				// With the default 0.05 step a fade from 0 to 1 takes about 20 frames, roughly a
				// third of a second at 60 frames per second.
				this.alpha+=fadeInSpeed;
			}else{
				doFadeIn = false;
			}
		}
		if(doFadeOut){
			if(this.alpha >0){
				this.alpha-=fadeOutSpeed;
			}else{
				doFadeOut = false;
				// Clearing show here stops OnGUI drawing entirely, not just at zero alpha, until
				// fadeIn or showGUI sets it again.
				show = false;
			}
		}
	}


	/*OnGUI, Draws everything*/
	public virtual void OnGUI (){
		GUI.skin = guiSkin;
		var color= GUI.color;
		color.a = (float)alpha;
		// Set before the show check, so this component's alpha also reaches any GUI drawn after it
		// in the same OnGUI pass.
		GUI.color = color;
		
		if(show){
			if(checkStyles) this.performCheckOfStyles();
			if(!checkStyles) DrawHighscoreGUI();
		}
				
	}
	
	
	public virtual void performCheckOfStyles (){
		if(GUI.skin.FindStyle(labelStyle)==null){
			Debug.LogWarning((("No style named \"" + labelStyle) + "\" could be found"));
		}else{
			// Once cleared, the style is never checked again, even if the skin is swapped later.
			checkStyles = false;
		}
	}
	
	
//----------------------------------------------------------------------------------------------------
//                                 Our own functions
//----------------------------------------------------------------------------------------------------

	
	public virtual void DrawHighscoreGUI (){
		//**** Begin The Group Border****
		GUI.BeginGroup(new Rect(Screen.width - buttonWidth - 2, Screen.height - buttonHeight - 2, buttonWidth, buttonHeight));
			
			
			// The layout area covers the whole group, which sits 2 pixels in from the bottom-right
			// corner.
			GUILayout.BeginArea(new Rect(0,0, buttonWidth, buttonHeight));
				
				
				GUILayout.Label("Click to play",  (GUIStyle)labelStyle);
				
				
				
			GUILayout.EndArea();
			
		GUI.EndGroup();
		//**** End The Group Border****
	}
	
	
	public virtual void fadeIn (){
		show = true;
		doFadeIn = true;
		// Both flags are set so the two fades never run together; the last call wins.
		doFadeOut = false;
	}
	
	public virtual void fadeOut (){
		// Leaves show untouched, so the label stays visible while alpha falls.
		doFadeOut = true;
		doFadeIn = false;
	}
	
	public virtual void showGUI (){
		show = true;
	}
	
	public virtual void hideGUI (){
		show = false;
	}
}
