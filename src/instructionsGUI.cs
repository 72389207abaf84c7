/*
 * Draws a "Skip Tutorial" button at the top center, with transparency set through fadeIn. Pressing
 * it tells the tutorialController, hides the button for the rest of the object's life and calls
 * collided on ComboSystem.
 */
using UnityEngine;

[System.Serializable]
public class instructionsGUI : MonoBehaviour {

	public GUISkin asteroidsSkin;
	private bool isActive=true;
	private object tutorialController;
	private bool show = true;
	private float alpha;
	
	// Use this for initialization
	public void Start () {
		tutorialController = GameObject.Find ("LevelController").GetComponent("tutorialController");
	}
	
	public void OnGUI () 
    {
        GUI.skin = asteroidsSkin;
        // alpha starts at 0, so the button is invisible until fadeIn is called.
        Color _color = GUI.color;
        _color.a = alpha;
        GUI.color = _color;
		if (show)
			drawBackgroundPic ();
	}

	public void drawBackgroundPic()
	{
		int width = 133;
		int height = 73;
		// The 133-pixel area is centered horizontally and sits 30 pixels from the top.
		GUILayout.BeginArea (new Rect(Screen.width/2-(width/2), 30, width, height));
		
		GUI.backgroundColor = Color.grey;
		
		if (GUILayout.Button("Skip Tutorial","ShieldUpgrade"))
		{
			call(tutorialController, "playerPressedSkipButton");
			show=false;
			call(GameObject.Find ("ComboSystem").GetComponent("ComboSystem"), "collided");
		}
		
		// Restores the background color for GUI drawn later in the frame.
		GUI.backgroundColor = Color.white;
		
		GUILayout.EndArea ();
	}
	
	public void fadeIn(float a)
	{
        alpha = a;
	}

	private static object call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method).Invoke(target, args);
	}
	
}
