/*
 * Draws the score and kredit counters over a background texture. Update copies kredits from the
 * controller and clamps them. setPointsText stores new points, forwards them to the market panel
 * and switches the score label to a bigger style for a short time. OnGUI fades the whole display
 * using the alpha set through fadeIn.
 */
using UnityEngine;

[System.Serializable]
public class pointsAndKreditsGUI : MonoBehaviour
{
	
	public dynamic controller;
	public dynamic marketGUI;
	public Texture2D BG;
	public GUISkin guiSkin;
	public int kredits;
	public int pointsText;
	public bool canDraw=true;
	public bool GUIenable=true;
	
	/// <summary>
	/// Starts at 0, so nothing is visible until fadeIn sets a nonzero alpha.
	/// </summary>
	float alpha;
		
	bool newPoints;
	float newpointsTime;
	/// <summary>
	/// Length of time, in seconds, that the score stays in the bigger style after setPointsText.
	/// </summary>
	float timeBig=	0.2f;
	
	public virtual void Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		marketGUI = GameObject.Find("levelChangeGUI").GetComponent("marketGUI");
	}

	public virtual void OnGUI () {
		GUI.depth=0;
		var myColor=GUI.color;  myColor.a=alpha;  GUI.color=myColor;
		GUI.skin = guiSkin;

		if(canDraw)
			drawPointsAndKreditsGUI(BG.width, BG.height);
	}
	
	public virtual void Update () {
		kredits=controller.getKredits();
		// Clamps to seven digits so the label never shows more than 9999999.
		if(kredits >9999999)	kredits=9999999;

		// GUI visibility is applied here in Update, so enableGUI and disableGUI take effect on the
		// next frame.
		canDraw=GUIenable;
		
		//if newPoints is true and time is quite close, write bigger
		if(newPoints==true && (Time.time - newpointsTime) <= timeBig)
			;
		else
			newPoints=false;
		
	}
	
	public virtual void enableGUI () {
		GUIenable=true;
	}
	
	public virtual void disableGUI () {
		GUIenable=false;
	}
		
	public virtual void setPointsText (int points) {
		newPoints=true;
		newpointsTime=Time.time;
		pointsText=points;
		// The market panel receives the unclamped value; only the displayed pointsText is clamped.
		marketGUI.setPoints(points);
		if(points>9999999)
		pointsText=9999999;
	}
	
	public virtual int getPoints () {
		return pointsText;
	}

	public virtual void drawPointsAndKreditsGUI (object sizex, object sizey) {
		// The group matches the background texture's size, which OnGUI passes in.
		GUI.BeginGroup(new Rect(0, 0, System.Convert.ToSingle(sizex), System.Convert.ToSingle(sizey)));
		GUI.Label(new Rect(0, -14, System.Convert.ToSingle(sizex), System.Convert.ToSingle(sizey)), BG);
		
		GUILayout.BeginArea(new Rect(100,17,System.Convert.ToSingle(sizex),20.5f));
		GUILayout.BeginVertical();
			if(newPoints)
				GUILayout.Label(pointsText.ToString(), "pointsBigger" );
			else
				GUILayout.Label(pointsText.ToString(), "pointsAndKredits" );
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(100,45.6f,System.Convert.ToSingle(sizex),15));
		GUILayout.BeginVertical();
			GUILayout.Label(kredits.ToString(), "pointsAndKredits" );
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUI.EndGroup();
		
	}
	
	public virtual void fadeIn (float a) {
		alpha=a;
	}
	
	public virtual void Main () {
	}

}
