/*
 * Draws an image button in the top-right corner that opens or closes the pause menu through the
 * preGameMenu on "settingsGUI". It hides the highscore and credits GUIs while the menu is open and
 * shows them again when it closes. inMenu records which way the last press went. resumePressed,
 * called by the menu's Resume button, flips inMenu back and re-shows those GUIs. hide only sets
 * the drawing alpha to 0.
 */
using UnityEngine;


[System.Serializable]
public class preGameMenuButton : MonoBehaviour{
	
	private object instructionsGUI;//Obsolete
	
	public GUISkin asteroidsSkin;
	public Texture2D buttonImage;
	
	private preGameMenu menuController;
	
	private float alpha = 1f;
	
	private solleviaHighScoreGUI highscoreGUI;//SolleviaHighScoreGUI
	
	private creditsGUI creditsGUI;//CreditsGUI
	
	private bool inMenu=false;
	
	public virtual void  Start (){
		// All three objects must exist by name when Start runs; the later calls depend on these
		// references.
		menuController = (preGameMenu)GameObject.Find("settingsGUI").GetComponent("preGameMenu");//preGameMenu
		highscoreGUI = (solleviaHighScoreGUI)GameObject.Find("highscoreGUI").GetComponent("solleviaHighScoreGUI");//SolleviaHighScoreGUI
		this.creditsGUI = (creditsGUI)GameObject.Find("CreditsGUI").GetComponent("creditsGUI");//CreditsGUI
	}
	
	public virtual void OnGUI (){
		GUI.skin = asteroidsSkin;
		Color color= GUI.color;
		color.a = alpha;
		GUI.color = color;
		
		// The button's right edge sits on the screen's right edge: for a 64-pixel-wide image on a
		// 1280-wide screen it starts at x = 1216.
		if (GUI.Button(new Rect(Screen.width -  buttonImage.width, 0, buttonImage.width, buttonImage.height), buttonImage , (GUIStyle)"instructionsGUIButton")) {
			this.menuController.menuButtonPressed();
			// Flipped after the menu call, so true here means the menu has just been opened.
			inMenu = !inMenu;
			if(inMenu){
				this.highscoreGUI.hideGUI();//SolleviaHighScoreGUI
				this.creditsGUI.hideGUI();//CreditsGUI
			}else{
				this.highscoreGUI.showGUI();//SolleviaHighScoreGUI
				this.creditsGUI.showGUI();//CreditsGUI
			}
		}
	}
	
	//Function always called when preGameMenu is used:
	public virtual void resumePressed(){
		inMenu = !inMenu;
		this.highscoreGUI.showGUI();//SolleviaHighScoreGUI
		this.creditsGUI.showGUI();//CreditsGUI
	}
	
	
	public virtual void hide (){
		alpha=0;
	}
}
