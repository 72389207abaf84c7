/*
 * Shows a small "Click to skip" label in the bottom-right corner, faded in and out by stepping
 * alpha in Update after fadeIn or fadeOut is called. Nothing is drawn until the skin is confirmed
 * to contain the "menuSkipText" style; until then every OnGUI call logs a warning. A completed
 * fade-out clears show, while showGUI and hideGUI switch visibility without fading.
 */
using UnityEngine;

[System.Serializable]
public class skipAnimationGUI : MonoBehaviour{
	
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
		// Fade steps of fadeInSpeed and fadeOutSpeed happen per frame, so the speed depends on
		// frame rate.
		if(doFadeIn){
			if(this.alpha<1){
				// alpha is a double stepped by a float, so after about 20 steps from 0 it can land
				// slightly above 1 before the fade stops.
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
				// show is cleared only once alpha has reached 0, so the label remains visible
				// throughout the fade-out.
				show = false;
			}
		}
	}
	
	public virtual void OnGUI (){
		GUI.skin = guiSkin;
		var color= GUI.color;
		// Alpha is applied before the show check, so every control drawn afterwards in this OnGUI
		// call uses it.
		color.a = (float)alpha;
		GUI.color = color;
		
		if(show){
			if(checkStyles) performCheckOfStyles();
			if(!checkStyles) DrawHighscoreGUI();
		}	
	}
	
	public virtual void performCheckOfStyles (){
		if(GUI.skin.FindStyle(labelStyle)==null){
			Debug.LogWarning((("No style named \"" + labelStyle) + "\" could be found"));
		}else{
			checkStyles = false;
		}
	}
	
//----------------------------------------------------------------------------------------------------
//                                 Our own funcitons
//----------------------------------------------------------------------------------------------------
	public virtual void DrawHighscoreGUI (){
		//**** Begin The Group Border****
		GUI.BeginGroup(new Rect(Screen.width - buttonWidth - 2, Screen.height - buttonHeight - 2, buttonWidth, buttonHeight));
			
			
			// The enclosing group is buttonWidth by buttonHeight with a 2-pixel margin: on a
			// 1280x720 screen it starts at (1198, 697).
			GUILayout.BeginArea(new Rect(0,0, buttonWidth, buttonHeight));
				
				
				GUILayout.Label("Click to skip",  (GUIStyle)labelStyle);
				
				
				
			GUILayout.EndArea();
			
		GUI.EndGroup();
		//**** End The Group Border****
	}
	
	
	/// <summary>
	/// Cancels any fade-out in progress, so a fade-in wins even if fadeOut was called earlier in
	/// the frame.
	/// </summary>
	public virtual void fadeIn (){
		show = true;
		doFadeIn = true;
		doFadeOut = false;
	}
	
	/// <summary>
	/// Leaves show set, so the label keeps drawing until Update brings alpha to 0.
	/// </summary>
	public virtual void fadeOut (){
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
