/*
 * Draws a shield meter: a background image, plus one progress image from shieldHealthImages picked
 * by shieldHealth in steps of ten. Both are drawn bottom-aligned through a scale matrix into a
 * virtual screen nativeVerticalResolution units high. The progress image appears only while the
 * "shipobj" object found in Start still exists and health is above zero. Other code drives it
 * through setHealth, enableGUI and disableGUI.
 */
using UnityEngine;
using System;

[System.Serializable]
public class shieldGUI : MonoBehaviour{
	
	public GUISkin  asteroidsSkin;
	
	
	public float nativeVerticalResolution= 450;

	/*Shield Imgs & resources*/
	public Texture2D shieldHealthImage;//bg of Shield
	public Texture2D[] shieldHealthImages;//progress
	public Vector2 shieldHealthOffset = new Vector2(0, 0);//Palace in the corner
	public float shieldHealth = 100;
	
	int shieldValue = 50;//START OF SHIELD
	
	public object player;//ControllerAsteroids3d
	
	private bool allowedToDraw=true;
	
	public virtual void Start (){
		player = GameObject.Find("shipobj");
	}

	public virtual void Update (){

		
	}
	
	
	public virtual void OnGUI (){
		Color color= GUI.color;
		// The 0.8 alpha is set before the allowedToDraw check, so it applies even when nothing is
		// drawn.
		color.a = 0.8f;
		GUI.color = color;

	
		if(allowedToDraw){
			// Example: health 73 gives 7.3, and the index below becomes (int)6.3 = 6, the seventh
			// image. Health 5 gives 0.5, and (int)(-0.5) truncates to 0.
			var shieldHealthLvlIndex = Mathf.Clamp(shieldHealth/10, 0, shieldHealthImages.Length);

		
			// Scales all GUI drawing so layout is written for a 450-pixel-high screen, so x positions
			// take the screen's width in that space.
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0),
		                           Quaternion.identity,
		                           new Vector3(Screen.height/ nativeVerticalResolution, Screen.height / nativeVerticalResolution, 1));

			
			GUI.skin = asteroidsSkin;
			// Screen.width * nativeVerticalResolution / Screen.height is the screen width in
			// virtual units: 1280x720 maps to 800. The x offset is measured back from that right
			// edge.
			DrawImageBottomAligned(new Vector2(Screen.width * nativeVerticalResolution / Screen.height - shieldHealthOffset.x, shieldHealthOffset.y), shieldHealthImage);
		
			// Unity's object bool test fails when the ship object is missing or has been
			// destroyed.
			if((player as GameObject) && shieldHealth>0){
				var shieldHealthActiveImage = shieldHealthImages[(int)(shieldHealthLvlIndex-1)];
				DrawImageBottomAligned(new Vector2(Screen.width * nativeVerticalResolution / Screen.height - shieldHealthOffset.x, shieldHealthOffset.y), shieldHealthActiveImage);
			}	
		}
	}	
	
	public virtual void DrawImageBottomAligned (Vector2 pos, Texture2D image){
		// The y coordinate is nativeVerticalResolution - height - pos.y, so pos.y counts upward
		// from the virtual bottom edge.
		GUI.Label(new Rect(pos.x, nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
		
	public virtual void drawTextBottomAligned (Vector2 pos, string text, Vector2 textSize){
		GUI.Label(new Rect(pos.x, nativeVerticalResolution - textSize.y- pos.y, textSize.x, textSize.y), text.ToString());
	}
	
	
	public virtual void setHealth (float health){
		this.shieldHealth= health;
	}
	
	public virtual void enableGUI (){
		this.allowedToDraw = true;
	}

	public virtual void disableGUI (){
		this.allowedToDraw = false;
	}
	
}
