/*
 * Draws an image button in the top-right corner that opens or closes the pause menu by calling
 * menuButtonPressed on the inGameMenu component. Drawing is switched by enableGUI and disableGUI,
 * and transparency follows fadeIn.
 */
using UnityEngine;

[System.Serializable]
public class instructionsGUIButton : MonoBehaviour {

	private object instructionsGUI;
	private bool allowedToDraw = true;
	public GUISkin asteroidsSkin;
	public Texture2D buttonImage;
	private object menuController;
	
	private float alpha;
	
	// Use this for initialization
	public void Start () {
		object controller = GameObject.Find ("Controller").GetComponent ("ControllerAsteroids3d");
		menuController = GameObject.Find ("inGameMenu").GetComponent("inGameMenu");
	}
	
	public void OnGUI () 
    {
        GUI.skin = asteroidsSkin;
        Color _color = GUI.color;
        _color.a = alpha;
        GUI.color = _color;
		if (allowedToDraw)
			if(GUI.Button (new Rect(Screen.width-buttonImage.width,0,buttonImage.width,buttonImage.height), buttonImage, "instructionsGUIButton"))
				call(menuController, "menuButtonPressed");
			
	}
	public void enableGUI()
	{
	    allowedToDraw = true;
	}
	public void disableGUI()
	{
    	allowedToDraw = false;
	}
 
	public void fadeIn(float a)
	{
		// Values of 0.7 or more are ignored, so alpha stays at the last value below 0.7.
		if (a < 0.7f)
        alpha = a;
	}

	private static object call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method).Invoke(target, args);
	}
	
}
