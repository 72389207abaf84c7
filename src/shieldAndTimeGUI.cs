/*
 * Draws a frame image near the bottom-right corner and switches shield-level indicator lights on
 * or off. Start reads the maximum shield health from the ControllerAsteroids3d on "Controller". It
 * also fixes the frame position from the screen size at that moment. OnGUI draws only while
 * canDraw is set, using the alpha given to fadeIn. enableGUI and disableGUI flip canDraw and
 * toggle the "Plane" child renderers of the first shieldLvl - 1 entries in shieldLights.
 * increaseShieldLvl raises that count by one.
 */
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
public class shieldAndTimeGUI : MonoBehaviour{
	
	/*Shild Bottom Left Part*/
	public Texture2D BGPicture;
	
	private Vector2 BGOffset;
	
	public GameObject[] shieldLights;	
	
	public int shieldHealth = 100;
	public double shieldHealthIndex;
	private double maxHealth = 100;

	public bool canDraw=true;
	
	public object controller;//ControllerAsteroids3d
	
	public object player;//ControllerAsteroids3d
	
	
	/// <summary>
	/// Starts at 0, so the frame stays invisible until fadeIn supplies an alpha.
	/// </summary>
	private float alpha;
	
	/*Weapon boost*/ 
	private int shieldLvl = 1;//First one wich runs when app start
	
	
	public virtual void Start (){
		controller =  GameObject.Find("Controller").GetComponent( typeof(ControllerAsteroids3d));
		player = GameObject.Find("Controller").GetComponent(typeof(ControllerAsteroids3d));
		
		// Computed once in Start: a 1280x720 screen gives (1070, 626), so a later resize does not
		// move the frame.
		BGOffset = new Vector2(Screen.width - 210, Screen.height - 94);//210 and 94 come from the bottom frame graphics
		
	
		maxHealth =  ((ControllerAsteroids3d)this.controller).getShieldMaxHealth();
		
	}

	public virtual void OnGUI (){
		if(canDraw){
			
			//FadeIn/FadeOut
			Color color= GUI.color;
			color.a = alpha;
			GUI.color = color;
		
			
			/*Bottom left part*/
			drawBG();
			
		}
	}
	
	
	/*Functions which controlls bottom left part*/
	
	public virtual void drawBG (){
		GUI.Label(new Rect(BGOffset.x, BGOffset.y, BGPicture.width, BGPicture.height), BGPicture);
	}
	
	
//---------------------------------------------------------------------------------------------------------------------------------- 		
	
	/*Our self created functions*/
	public virtual void setHealth (float health){
		// The cast truncates, so 57.9 is stored as 57.
		shieldHealth = (int)health;
	}
	
	public virtual void setTimeAmount (float time){
		
	}
	
	public virtual void enableGUI (){
		canDraw = true;
		lightsOn();
	}
	
	public virtual void disableGUI (){
		canDraw = false;
		lightsOff();
	}
	
	public virtual void fadeIn (float a){
		alpha=a;
	}
	
	
	public virtual void updateMaxHealth (double max){
		maxHealth = max;
	}


//------------------- Weapon boost ---------------------------

	public virtual void increaseShieldLvl (){
		shieldLvl = shieldLvl+1;//shieldLvl++ gives an javascript-error
	}
	public virtual int  getShieldLvl (){
		return shieldLvl;
	}
	
	public virtual void lightsOn (){
		// For shieldLvl 3 this toggles indices 0 and 1, so shieldLights needs at least shieldLvl -
		// 1 entries, each with a child named "Plane".
		for(var i = 0; i < (shieldLvl -1); i++){
	            var plane = shieldLights[i];
	            plane.transform.Find("Plane").renderer.enabled = true;
		}
	}
	
	public virtual void lightsOff (){
		for(var i = 0; i < (shieldLvl -1); i++){
		          var plane = shieldLights[i];
		          plane.transform.Find("Plane").renderer.enabled = false;
		}
	}

}
