/*
 * Shows the game-over panel once it is switched on. The panel displays the points read from the
 * controller, a name field that submits the score once, and buttons to restart or go to the main
 * menu. Start finds the controller component by name, centers the panel and fetches the scores
 * after one second. Every controller request goes through call, which invokes a public method by
 * name through reflection. setGameOverState(true) turns drawing on. getPlacement and
 * postToFacebook share placementString and the waiting flag to ask for a placement at most every 3
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameOverGUI : MonoBehaviour {

	#region fields
	public bool isActive = false;
	public Vector2 groupOffset = new Vector2(0,0);
	/// <summary>
	/// The outer group is drawn 200 pixels taller than this size, and the box uses it exactly.
	/// </summary>
	private Vector2 groupSize = new Vector2(600, 450);
	public Vector2 gameOverTextOffset = new Vector2(0,0);
	public Vector2 gameOverTextSize = new Vector2(0,0);
	public string gameOverText = "The derelict of your once glorious ship floats silently through the deadness of space";
	/// <summary>
	/// Position of the inner layout group, relative to the outer group.
	/// </summary>
	public Vector2 nestedGroupOffset = new Vector2(8.19205f,36.95029f);
	public Vector2 nestedGroupSize = new Vector2(900,600);
	public Vector2 labelPos = new Vector2(0,0);
	public Vector2 labelSize = new Vector2(0,0);
	public string[] forbiddenWords = {"Name", "-column-", "-row-"};
	public string submittedString = "Name";
	private object controller;
	private string points = "0";
	public object scores;
	private bool submitted = false;
	/// <summary>
	/// Holds a text containing "not" until a real placement arrives, and getPlacement and
	/// postToFacebook test for that substring.
	/// </summary>
	public string placementString = "not";
	public bool checkAgain = false;
	public GUISkin GUISkinToUse = null;
	public bool wasPostToFacebookPushed=false;
    
    public bool moved = false;
    public float Y;
    public bool showConnect = true;
    public GameObject points3dText;
    public bool waiting=false;

	#endregion fields
	#region methods
	// Use this for initialization
	public IEnumerator Start () {
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		// Centers the panel and moves it 25 pixels down, e.g. on a 1280x720 screen x = 640-300 =
		// 340 and y = 360-225+25 = 160.
		groupOffset = new Vector2(Screen.width/2-groupSize.x/2, Screen.height/2-groupSize.y/2+25);
		// Unity runs an IEnumerator Start as a coroutine, so the scores are requested one second
		// after the object starts.
		yield return new WaitForSeconds(1);
		getScores();
	}
	
	public void sendGameOverStatistics()
	{
		call(controller, "sendGameOverStatistics");
	}
    public void OnGUI()
    {
		GUI.skin = GUISkinToUse;
		if (isActive)
			drawBackGroundBox();
    }
	
	public void setGameOverState (bool status)
	{
		isActive=status;
		if (isActive == true)
		{		
			Debug.Log ("Game over status set");
			// The other GUI is disabled before the statistics are sent.
			call(controller, "disableAllGUI");
			sendGameOverStatistics ();
		}
	}
	
	public bool containsForbiddenWords (object submittedString)
	{
		foreach (string word in forbiddenWords)
		{
			// A name that contains a listed word is refused too: the local highscores part their rows
			// and columns with these words.
			if (((string)submittedString).Contains(word))
				return true;
		}
		return false;
	}
	
	public void drawBackGroundBox() //Group fixed to HUD
	{
		// The extra 200 pixels of height keep the controls below the box from being clipped.
		GUI.BeginGroup(new Rect(groupOffset.x, groupOffset.y, groupSize.x, groupSize.y+200));
		GUI.Label(new Rect(labelPos.x,labelPos.y,labelSize.x,labelSize.y),string.Empty,"gameOverBG");
		GUI.Box(new Rect(0,0,groupSize.x,groupSize.y),gameOverText);
		{
			GUI.BeginGroup(new Rect(nestedGroupOffset.x, nestedGroupOffset.y, nestedGroupSize.x, nestedGroupSize.y+200));
				GUILayout.BeginHorizontal();
					GUILayout.BeginVertical();
						// getPoints is called twice each frame, and points keeps its last value
						// when the result is null, false, zero or empty.
						if(isTrue(call(controller, "getPoints")))
                            points = call(controller, "getPoints").ToString();
						GUILayout.Label("POINTS:");
                        points3dText.GetComponent<TextMesh>().text = points;
                        if(!moved)
                        {
                           
						    // Runs once and moves the 3D text 3 units left for each digit after
						    // the first, e.g. "1234" moves it 9 units, so longer numbers stay in
						    // view.
						    for(int i =1;i<(points3dText.GetComponent<TextMesh>().text.Length);i++)
                                points3dText.transform.position = points3dText.transform.position + points3dText.transform.right * -3;
                            points3dText.renderer.enabled = true;
                            moved= true;
                        }
						// The name goes to the web scores and the local highscores once; a forbidden
						// name (or the placeholder "Name") is refused.
						if (!submitted)
						{
							// TextArea returns the edited text each frame, so the field must be
							// written back.
							submittedString = GUI.TextArea(new Rect(200, 0, 200, 20), submittedString);
							// The forbidden-word check runs only on a click, and a refused name
							// leaves the field open for editing.
							if (GUI.Button(new Rect(410, 0, 150, 20), "Submit score") && !containsForbiddenWords(submittedString))
							{
								call(controller, "submitScore", int.Parse(points), submittedString);
								call(GameObject.Find("highScoreManager").GetComponent("HighScoreManager"), "AddScore", int.Parse(points), submittedString);
								// Set after both calls, so if either call throws, submission is
								// still possible.
								submitted = true;
							}
						}
				
				if (GUILayout.Button("Restart game"))
				{
					// Scene build index 1 restarts the game and index 0 is the main menu.
					Application.LoadLevel(1);
					
				}
				
				if (GUILayout.Button("Main Menu"))
				{
					Application.LoadLevel(0);
				}
				// showConnectButton and hideConnectButton toggle this flag.
				if(showConnect)
					if (GUILayout.Button("Connect to Kongregate"))
						KongregateAPI.isGuest();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUI.EndGroup();
		}
        
		GUI.EndGroup();
	}
	
	public void getScores()
	{
		scores = call(controller, "getScores");
	}
	
	public string getPlacement(object points)
	{
		// Asks again while the string is null or holds "not", but not while waitToCall runs.
		if ((placementString == null || placementString.Contains("not")) && !waiting)
		{
			// Each request starts the 3-second waiting window.
			placementString = call(controller, "getPlacement", points).ToString ();
			StartCoroutine(waitToCall());
		}
		return placementString;
	}
	
	public IEnumerator postToFacebook(object score, object placement)
	{
		// Tests the field, not the placement argument, and each retry passes the current field
		// value on as the placement.
		if (placementString.Contains ("not"))
		{
			getPlacement (score);
			// Tries again next frame, until "not" is replaced; getPlacement asks every 3 seconds.
			yield return null;
			StartCoroutine(postToFacebook (score, placementString));
		}
		else
			call(controller, "postToFacebook", new object[]{score, placement});
	}

	public void showConnectButton()
	{
		showConnect = true;
	}
	
	public void hideConnectButton()
	{
		showConnect = false;
	}

	public IEnumerator waitToCall()
	{
		waiting = true;
		yield return new WaitForSeconds(3);
		waiting = false;
	}

	public void setPlacement(object placementString)
	{
		// The cast throws if the value is not a string, while null is kept and getPlacement treats
		// it as not yet known.
		this.placementString = (string)placementString;
	}

	private static object call(object target, string method, params object[] args)
	{
		// GetMethod finds public methods by name, so the target must have exactly one public
		// method with that name and the argument count must match.
		return target.GetType().GetMethod(method).Invoke(target, args);
	}

	private static bool isTrue(object value)
	{
		// Loose truthiness: null is false, a bool is used as is, a string is true when non-empty
		// (so "0" is true), numbers are true when non-zero, and any other object is true.
		if (value == null)
			return false;
		if (value is bool)
			return (bool)value;
		if (value is string)
			return ((string)value).Length > 0;
		if (value is System.IConvertible)
			return System.Convert.ToDouble(value) != 0;
		return true;
	}
	#endregion methods
}
