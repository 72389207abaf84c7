/*
 * Draws a version label in the bottom-left corner using this component's alpha. After fadeOut is
 * called, FixedUpdate lowers alpha by 0.05 each physics step.
 */
using UnityEngine;

[System.Serializable]
public class versionAndRoidsGUI : MonoBehaviour{
	
	public GUISkin  skin;
	
	private bool fade;

	private float alpha = 1;
	
	
/*---------------------------------------------------------------------------------
	Unitys builtin function
----------------------------------------------------------------------------------*/
	public virtual void OnGUI (){
		GUI.skin = skin;
		Color color= GUI.color;
		color.a = alpha;
		GUI.color = color;

		GUI.Label(new Rect(2, Screen.height - 25, 100, 50), "'ROIDS V 1.1");
	}
	
	public virtual void FixedUpdate (){ 
		if(fade){
			// Each FixedUpdate step subtracts 0.05 with no lower bound. While Time.timeScale is 0,
			// FixedUpdate does not run, so the fade halts during a pause.
			this.alpha -= .05f;
		}
	}
	
/*---------------------------------------------------------------------------------
	Our functions
----------------------------------------------------------------------------------*/
	public virtual void fadeOut (){
		this.fade = true;
	}
}
