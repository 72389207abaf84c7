using UnityEngine;


// The menu's controller: once the intro is over it takes the left clicks on the three menu asteroids
// and joins the camera moves, the highscore and credits windows and the start animation.
[System.Serializable]
public class MenuManager : MonoBehaviour{
	
	public moveCam cam;
	public Animation shipAnimation;
	public solleviaHighScoreGUI highscoreGUI;
	public creditsGUI creditsGUI;
	public skipAnimationGUI skipAnimationGUI;
	public StartMenuGUI startMenuGUI;
	
	private bool inMenu = false;
	private bool inHighscore = false;
	private bool started = false;
	
	public virtual void Update (){
		// The start animation ends in the level; a click while "Click to skip" shows goes there at once.
		if(started){
			if(!shipAnimation.isPlaying || (Input.GetMouseButtonDown(0) && skipAnimationGUI.show)) Application.LoadLevel(1);
			return;
		}
		if(!inMenu || !Input.GetMouseButtonDown(0)) return;
		// The highscore window has no button: a click anywhere closes it and turns the camera back.
		if(inHighscore){
			inHighscore = false;
			cam.setTranslateHighScoreToMainMenu();
			highscoreGUI.fadeOut();
			return;
		}
		RaycastHit hit;
		if(!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) return;
		if(hit.collider.name == "AsteroidStart"){
			started = true;
			cam.setTranslatePlay();
			shipAnimation.Play();
		}else if(hit.collider.name == "AsteroidHighscore"){
			inHighscore = true;
			cam.setTranslateHighScore();
			highscoreGUI.fadeIn();
		}else if(hit.collider.name == "AsteroidCredits"){
			cam.setTranslateCredits();
			creditsGUI.fadeIn();
		}
	}
	
	//Called by intro when its logos are clicked away or its time is up
	public virtual void switchToMenu (){
		inMenu = true;
		startMenuGUI.enabled = true;
	}
	
	//Called by the credits window's BACK button
	public virtual void creditsBackButtonPressed (){
		creditsGUI.fadeOut();
		cam.setTranslateBackFromCredits();
	}
}
