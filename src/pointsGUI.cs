/*
 * Draws a points image and a number anchored to the bottom of the screen, laid out in virtual
 * coordinates 450 units high and scaled to the real screen height. setPointsText stores the value,
 * and enableGUI and disableGUI switch drawing on and off.
 */
using UnityEngine;

[System.Serializable]
public class pointsGUI : MonoBehaviour
{
	
	int pointsText;
	public object pointsBox;
	public GUISkin asteroidsSkin;
	
	public float nativeVerticalResolution=450;
	
	public Vector2 Offset=new Vector2(0, 0);
	public Texture2D pointsPicture;
	
	public Vector2 textOffset=new Vector2(0, 0);
	public Vector2 textSize=new Vector2(0, 0);
	
	bool allowedToDraw=true;

	public virtual void Update () {

	}

	public virtual void OnGUI () {
		GUI.depth=0;
		if(allowedToDraw==true){
	    	GUI.skin = asteroidsSkin;
	    	// Scales all drawing by Screen.height/450 on both axes; at 900 pixels high, each unit
	    	// becomes 2 pixels.
	    	GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.height/nativeVerticalResolution, Screen.height/nativeVerticalResolution, 1));
	    	DrawImageBottomAligned(Offset, pointsPicture);
	    	DrawText(textOffset, textSize, pointsText.ToString());
	    }
	}
	
	public virtual void setPointsText (int points) {
		pointsText=points;
	}
	
	public virtual int getPoints () {
		return pointsText;
	}
	
	public virtual void DrawImageBottomAligned (Vector2 pos, Texture2D image) {
			// Turns a bottom offset into a top y: a 64-high image with pos.y 10 gives 450-64-10 =
			// 376, so its bottom edge sits 10 units above the bottom of the layout.
			GUI.Label(new Rect(pos.x, nativeVerticalResolution-image.height-pos.y, image.width, image.height),image );
	}
	
	public virtual void DrawText (Vector2 pos, Vector2 size, string text) {
			// Anchors text to the bottom in the same way, using size.y as the height.
			GUI.Label(new Rect(pos.x, nativeVerticalResolution-size.y-pos.y, size.x, size.y), text);
	}
	
	public virtual void enableGUI () {
		allowedToDraw=true;
	}
	
	public virtual void disableGUI () {
		allowedToDraw=false;
	}
	
	public virtual void Main () {
	}

}
