/*
 * Shows an ammo count by sliding the material's texture horizontally to an offset taken from a
 * table. The table is chosen in Start from the GameObject's name. The other methods set the
 * material's alpha.
 */
using UnityEngine;

[ System.Serializable ]
public class ammoGUI : MonoBehaviour {
	private float[] firstOffsets				= new float[11]{0.000f,-0.088f,-0.136f,-0.183f,-0.230f,-0.2765f,-0.324f,-0.3705f,-0.417f,-0.4648f,-0.511f};
	private float[] secondOffsets				= new float[6]{0.000f,-0.135f,-0.2285f, -0.321f, -0.4155f, -0.510f};
	private float[] thirdOffsets				= new float[3]{0.000f,-0.2678f, -0.510f};
	
	private ControllerAsteroids3d controller;
	
	public void Start(){
		controller 		= (ControllerAsteroids3d)GameObject.Find("Controller").GetComponent(typeof(ControllerAsteroids3d));
		if(gameObject.name == "missileAmmo"){
			// The missile table has 11 entries, so updateAmmo accepts counts 0 to 10. The mine and
			// bomb table allows 0 to 5, and the third table allows 0 to 2.
			offsets = firstOffsets;
			updateAmmo(controller.getAmmo(0));
		}else if (gameObject.name == "mineAmmo" || gameObject.name == "bombAmmo"){
			offsets = secondOffsets;
			if(gameObject.name == "mineAmmo")
				updateAmmo(controller.getAmmo(1));
			else
				updateAmmo(controller.getAmmo(2));
		}else{
			// Objects with any other name get the three-entry table, and no initial updateAmmo is
			// done for them.
			offsets = thirdOffsets;
		}
	}
	
	private float[] offsets;
	
	public void updateAmmo(int ammo){
		// The ammo count is used directly as an index into offsets. A count outside the table's
		// range throws. The vertical offset is left unchanged.
		renderer.material.mainTextureOffset = new Vector2(offsets[ammo], renderer.material.mainTextureOffset.y);
	}
	
	public void deactivate(){
		Color col = renderer.material.color;
		col.a = 0;
		renderer.material.color = col;
	}
	
	public void activate(){
		Color col = renderer.material.color;
		col.a = 1;
		renderer.material.color = col;
	}
	
	/// <summary>
	/// Sets alpha straight to the given value. Any animation has to come from the caller, one call
	/// at a time.
	/// </summary>
	public void fadeIn(float input){
		Color col = renderer.material.color;
		col.a = input;
		renderer.material.color = col;
	}
	
	
}
