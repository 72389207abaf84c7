/*
 * Draws a bullet-time meter with Unity's immediate-mode GUI, choosing one image from
 * BTLengthImages according to BTLength. Layout uses a virtual screen nativeVerticalResolution
 * units tall, so sizes scale with the screen height. enableGUI and disableGUI switch drawing on
 * and off.
 */
using UnityEngine;

[System.Serializable]
public class bulletTimeGUI : MonoBehaviour 
{
	public GUISkin asteroidsSkin;
	public float nativeVerticalResolution = 450;
	
	//Bullet Time Length
	
	public Texture2D[] BTLengthImages;
	public Vector2 BTLengthOffset = new Vector2(0, 0);
	public float BTLength = 100;
	
	//Objects
	public object player; 
	public object controller;
	
	private bool allowedToDraw = true;
	
	//Events
	//--------------------------------------------	
	public virtual void Start()
	{
		player = GameObject.Find("shipobj");
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
	}
	
	public virtual void OnGUI()
	{
		float imageNumber;
		Texture2D lifeImage;
		float transparency = 0.8f;
		
		//Set alpha
		Color c = GUI.color;
		// Everything this component draws is 80% opaque.
		c.a = transparency;
		GUI.color = c;
		
		if(allowedToDraw)
		{
			//Life image
			imageNumber = Mathf.Clamp(BTLength/10, 0, BTLengthImages.Length);
			
			// Scales the GUI so layout coordinates assume a screen nativeVerticalResolution pixels
			// tall; x positions take the screen's width in that space.
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.height / nativeVerticalResolution, Screen.height / nativeVerticalResolution, 1));
			
			//Set Skin
			GUI.skin = asteroidsSkin;
			
			
			//Print life
			if((player as Object) && BTLength > 0)
			{
				// With BTLength 45 and ten images, imageNumber is 4.5, and the cast truncates 3.5
				// to index 3, which is the fourth image.
				lifeImage = BTLengthImages[(int)(imageNumber-1)];
				
				// The virtual width is Screen.width scaled into layout units, e.g. 1600×900 with
				// 450 gives 800. BTLengthOffset.x is therefore measured leftward from the right
				// edge.
				DrawImageBottomAligned(new Vector2(Screen.width * nativeVerticalResolution / Screen.height - BTLengthOffset.x, BTLengthOffset.y), lifeImage);
			}
			
		}
	}
	
	public virtual void  DrawImageBottomAligned(Vector2 pos, Texture2D image)
	{
		// Flips y so that pos.y is the distance from the bottom of the virtual screen to the
		// image's bottom edge.
		GUI.Label(new Rect(pos.x, nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
	
	public virtual void  drawTextBottomAligned(Vector2 pos, string text, Vector2 textSize)
	{
		GUI.Label(new Rect(pos.x, nativeVerticalResolution - textSize.y - pos.y, textSize.x, textSize.y), text.ToString());
	}
	
	public virtual void  enableGUI()
	{
		allowedToDraw = true;
	}
	
	public virtual void  disableGUI()
	{
		allowedToDraw = false;
	}
}
