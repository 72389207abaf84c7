/*
 * Shows a fading high-score window with three tabs (today, seven days, all time), filled from a
 * "HighScoreManager" component found by name. Start places the window, fills each player list with
 * a loading line, waits two seconds and calls loadScores. loadScores calls the three check
 * methods, which read rows from the manager by reflection into paired player and point arrays.
 * When a list comes back empty, one shared coroutine reloads everything after three seconds.
 * Update moves alpha while a fade runs. OnGUI checks the skin styles once, then draws the chosen
 * list each frame.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[ System.Serializable ]
public class GenericHighscoreGUI : MonoBehaviour {
	public	bool		show							= false;

	/// <summary>
	/// When true, Start replaces windowXpos with a value that centres the window horizontally on
	/// the screen.
	/// </summary>
	public	bool		centerWindowOnXAxisOverridingXpos = true;
	/// <summary>
	/// When true, Start replaces windowYpos with a value that centres the window vertically on the
	/// screen.
	/// </summary>
	public	bool		centerWindowOnXAxisOverridingYpos = true;
	public	double		windowXpos						= 0;
	public	double		windowYpos						= 0;
	public	double		windowWidth					= 600;
	public	double		windowHeight					= 500;

	/// <summary>
	/// Amount added to alpha on each frame of a fade-in.
	/// </summary>
	public	float		fadeInSpeed					= 0.05f;
	/// <summary>
	/// Amount subtracted from alpha on each frame of a fade-out.
	/// </summary>
	public	float		fadeOutSpeed					= 0.05f;

	public	GUISkin		guiSkin						= null;
	/// <summary>
	/// The four style fields are style names that are looked up in guiSkin. Nothing is drawn until
	/// every one of them is found.
	/// </summary>
	public	string		labelStyle					= "label";
	public	string		buttonStyle					= "button";
	public	string		boxStyle						= "box";
	public	string		textStyle						= "label";


	public	string		headline						= "HICHSCORES";

	public	string		leftButtonText					= "Today";
	public	string		leftButtonSubText				= "Best Players today";
	public	string		middleButtonText				= "7 days";
	public	string		middleButtonSubText				= "Best players in 7 days";
	public	string		rightButtonText				= "All time";
	public	string		rightButtonSubText				= "Best players of all time";

	public	int			maxNumberOfPlayersToList		= 100;

	/// <summary>
	/// Stays true until performCheckOfStyles finds all four styles. It then turns false for good,
	/// so the lookup happens only once.
	/// </summary>
	private	bool		checkStyles					= true;
	private	bool		doFadeIn						= false;	
	private	bool		doFadeOut						= false;
	/// <summary>
	/// Applied to GUI.color on every OnGUI call, even while the window is hidden.
	/// </summary>
	public	double		alpha							= 1;

	/// <summary>
	/// Selects the tab: 0 is today, 1 is seven days, 2 is all time. The three buttons set it, and
	/// every switch in DrawHighscoreGUI reads it.
	/// </summary>
	private	int			listCase						= 0;
	private	Vector2		scrollPosition					= new Vector2(0, 0);

	private	string		todaysList						= "-";
	private	string		sevenDaysList					= "-";
	private	string		allTimeList					= "-";

	/// <summary>
	/// The players and points arrays are paired by index: element y of a players array belongs with
	/// element y of the matching points array.
	/// </summary>
	private	Array		todaysPlayers					= new Array();
	private	Array		sevenDaysPlayers				= new Array();
	private	Array		allTimePlayers					= new Array();	
	private	Array		todaysPoints					= new Array();
	private	Array		sevenDaysPoints				= new Array();
	private	Array		allTimePoints					= new Array();
	
	private	object		highScoreManager				= null;
	/// <summary>
	/// Set while checkScoresPeriodically is waiting. Because StartCoroutine runs up to the first
	/// yield at once, the flag is already true before the next check method runs. So a loadScores
	/// call with several empty lists starts only one retry.
	/// </summary>
	private	bool		doCheckScores					= false;


	/* --------------------------------------------------------------------------------------- 
		Start is called when the GameObject is placed in a scene during its creation
	/* ------------------------------------------------------------------------------------- */
	public IEnumerator Start () {
		// Uses integer division of the screen size. For example, a 1024-pixel-wide screen and a
		// 600-wide window give 512 - 300 = 212.
		highScoreManager	= GameObject.Find("highScoreManager").GetComponent("HighScoreManager");
		
		if( centerWindowOnXAxisOverridingXpos ) {
			windowXpos	= (Screen.width / 2) - (windowWidth / 2);
		}
		
		if( centerWindowOnXAxisOverridingYpos ) {
			windowYpos	= (Screen.height / 2) - (windowHeight / 2);
		}
		
		// Placeholder row, shown during the two-second wait before the first load.
		todaysPlayers.Add(" Loading Scores, Please Wait");
		sevenDaysPlayers.Add(" Loading Scores, Please Wait");
		allTimePlayers.Add(" Loading Scores, Please Wait");
		
		yield return new WaitForSeconds(2);
		
		loadScores();
	}



	/* --------------------------------------------------------------------------------------- 
		Call to load all scores
	/* ------------------------------------------------------------------------------------- */
	public void loadScores() {
		// The three loads run one after another. Each one replaces only its own pair of arrays.
		checkAllTimeScores();
		checkDayScores();
		checkWeekScores();
	}




	/* --------------------------------------------------------------------------------------- 
		Get AllTime Highscores
	/* ------------------------------------------------------------------------------------- */
	public void checkAllTimeScores() {
		// The manager is called by method name through reflection. The result is read as a list of
		// rows, where row[0] is the player name and row[1] is the points. If the method name is
		// not found, GetMethod returns null.
		IList highscores = (IList)highScoreManager.GetType().GetMethod("GetAllTimeScores").Invoke(highScoreManager, null);
		
		// A result counts as filled only if it has at least one row and its first row is not
		// empty. Otherwise the players list gets a single prompt line and a reload is scheduled.
		if(highscores.Count > 0 && ((IList)highscores[0]).Count > 0) {
			allTimePlayers.Clear();
			allTimePoints.Clear();
			
			for( int i=0; i<highscores.Count; i++ ) {
				allTimePlayers.Add(((IList)highscores[i])[0]);
				allTimePoints.Add(((IList)highscores[i])[1]);
			}
		} else {
			allTimePlayers.Clear();
			allTimePlayers.Add(" Empty - Go get 1st place!");
			if(!doCheckScores) StartCoroutine(checkScoresPeriodically());
		}
	}




	/* --------------------------------------------------------------------------------------- 
		Get Week Highscores
	/* ------------------------------------------------------------------------------------- */
	public void checkWeekScores() {
		// Same row layout and empty handling as checkAllTimeScores, but it reads the seven-day
		// list.
		IList highscores = (IList)highScoreManager.GetType().GetMethod("GetLastSevenDays").Invoke(highScoreManager, null);
		
		if(highscores.Count > 0 && ((IList)highscores[0]).Count > 0) {
			sevenDaysPlayers.Clear();
			sevenDaysPoints.Clear();

			for( int i=0; i<highscores.Count; i++ ) {
				sevenDaysPlayers.Add(((IList)highscores[i])[0]);
				sevenDaysPoints.Add(((IList)highscores[i])[1]);
			}
		} else {
			sevenDaysPlayers.Clear();
			sevenDaysPlayers.Add(" Empty - Go get 1st place!");
			if(!doCheckScores) StartCoroutine(checkScoresPeriodically());
		}
		
	}




	/* --------------------------------------------------------------------------------------- 
		Get Day Highscores
	/* ------------------------------------------------------------------------------------- */
	public void checkDayScores() {
		// Same row layout and empty handling as checkAllTimeScores, but it reads today's list.
		IList highscores = (IList)highScoreManager.GetType().GetMethod("GetTodayScores").Invoke(highScoreManager, null);
		
		if(highscores.Count > 0 && ((IList)highscores[0]).Count > 0) {
			todaysPlayers.Clear();
			todaysPoints.Clear();
			for( int i=0; i<highscores.Count; i++ ) {
				todaysPlayers.Add(((IList)highscores[i])[0]);
				todaysPoints.Add(((IList)highscores[i])[1]);
			}
		} else {
			todaysPlayers.Clear();
			todaysPlayers.Add(" Empty - Go get 1st place!");
			if(!doCheckScores) StartCoroutine(checkScoresPeriodically());
		}
	}





	/* --------------------------------------------------------------------------------------- 
		checkScoresPeriodically
	/* ------------------------------------------------------------------------------------- */
	public IEnumerator checkScoresPeriodically() {
		// While this is true, the check methods do not start a second copy of this coroutine.
		doCheckScores = true;
		
		yield return new WaitForSeconds(3);
		
		doCheckScores = false;
		// Reloads all three lists. If any list is still empty, a new retry starts, so polling
		// repeats every three seconds until all lists have rows.
		loadScores();
	}





	/* --------------------------------------------------------------------------------------- 
		Checks for fade
	/* ------------------------------------------------------------------------------------- */
	public void Update () {
		// Alpha changes by fadeInSpeed or fadeOutSpeed per frame, so fade length depends on frame
		// rate. Going from 0 to 1 in steps of 0.05 takes about 20 frames.
		if( doFadeIn ) {
			// Alpha can end a little above 1, because it grows in fixed steps and stops only on
			// the first frame where it is no longer below 1.
			if( alpha < 1 ) {
				alpha += fadeInSpeed;
			} else {
				doFadeIn = false;
			}
		}
		
		if( doFadeOut ) {
			if( alpha > 0 ) {
				alpha -= fadeOutSpeed;
			} else {
				doFadeOut	= false;
				// The window is hidden only after alpha has reached zero or below. Because of
				// that, fadeOut leaves the window drawn while it fades.
				show		= false;
			}
		}
	}




	/* --------------------------------------------------------------------------------------- 
		Is called by Unity automatically
	/* ------------------------------------------------------------------------------------- */
	public void OnGUI() {
		GUI.skin = guiSkin;

		// The color for all icons is transformed to have the defined alpha value
		Color col = GUI.color;
		// alpha is stored as a double and narrowed to float for GUI.color.
		col.a     = (float)alpha;
		GUI.color = col;
		
		if( show ) {
			if( checkStyles ) {
				// If a style is missing, the check runs again on every OnGUI call and logs the
				// warning every frame.
				performCheckOfStyles();
			}
			
			if( !checkStyles ) {
				DrawHighscoreGUI();
			}
		}
	}


	public void performCheckOfStyles() {
		// Only the first missing style is reported on each pass. The styles are checked in the
		// order label, button, box, text.
		if( GUI.skin.FindStyle(labelStyle) == null ) {
			Debug.LogWarning("No style named \"" + labelStyle + "\" could be found");
		} else if( GUI.skin.FindStyle(buttonStyle) == null ) {
			Debug.LogWarning("No style named \"" + buttonStyle + "\" could be found");
		} else if( GUI.skin.FindStyle(boxStyle) == null ) {
			Debug.LogWarning("No style named \"" + boxStyle + "\" could be found");
		} else if( GUI.skin.FindStyle(textStyle) == null ) {
			Debug.LogWarning("No style named \"" + textStyle + "\" could be found");
		} else {
			checkStyles	= false;
		}

		
	}



	public void DrawHighscoreGUI() {
		// Start Group (to collect all widgets within one class)
		GUI.BeginGroup( new Rect((float)windowXpos, (float)windowYpos, (float)windowWidth, (float)windowHeight ) );
		
		// Draw the box
		GUI.Box( new Rect(0, 0, (float)windowWidth, (float)windowHeight), "", boxStyle);
		
		// Start GUILayout Section
		GUILayout.BeginArea( new Rect( 10, 10, (float)(windowWidth - 20), (float)(windowHeight - 20)) );
		
		// Start GUILayout Vertical
		GUILayout.BeginVertical();		
		
		// Draw header
		GUILayout.Label(headline, labelStyle);
		
		// Draw vertical space
		GUILayout.Space(10);
		
		// Draw buttons Horizontally
		GUILayout.BeginHorizontal();
		// Tab clicks take effect in the same OnGUI pass, so the subheadline and lists below
		// already use the new listCase.
		if ( GUILayout.Button( leftButtonText, buttonStyle) ) {
			listCase	= 0;
		}
		if ( GUILayout.Button( middleButtonText, buttonStyle) ) {
			listCase	= 1;
		}
		if ( GUILayout.Button( rightButtonText, buttonStyle) ) {
			listCase	= 2;
		}
		GUILayout.EndHorizontal();
		

		// Draw vertical space
		GUILayout.Space(10);
		
		// Draw subheadlines
		switch( listCase ) {
		case 0:
			GUILayout.Label(leftButtonSubText, labelStyle);
			break;
		case 1:
			GUILayout.Label(middleButtonSubText, labelStyle);
			break;
		case 2:
			GUILayout.Label(rightButtonSubText, labelStyle);
			break;
		default:
			Debug.LogWarning("The variable listCase took a invalid value.");
			break;
		}
		
		// Draw vertical space
		GUILayout.Space(20);		
		
		// Start scrollcontainer
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, "horizontalScrollbar", "verticalScrollbar");
		
		// Draw names and points horizontally seperated
		GUILayout.BeginHorizontal();
		
		// Draw a vertical space
		GUILayout.Space(10);
		
		// Start a vertical list of players
		GUILayout.BeginVertical();
		
		// Change the text anchor
		GUI.skin.GetStyle(textStyle).alignment = TextAnchor.MiddleLeft;
		
		// Switch to different list of players
		switch( listCase ) {
		case 0:
			// The rank is the index plus one. For example, index 0 is shown as "1. name". Both
			// columns stop at maxNumberOfPlayersToList.
			for(int y=0; y<todaysPlayers.length && y < maxNumberOfPlayersToList; y++) {
				GUILayout.Label( ((y+1).ToString() +". "+ todaysPlayers[y].ToString()), textStyle);
			}
			break;
		case 1:
			for(int z=0; z<sevenDaysPlayers.length && z < maxNumberOfPlayersToList; z++) {
				GUILayout.Label( ((z+1).ToString() +". "+sevenDaysPlayers[z].ToString()), textStyle);
			}
			break;
		case 2:
			for(int a=0; a<allTimePlayers.length && a < maxNumberOfPlayersToList; a++) {
				GUILayout.Label( ((a+1).ToString() +". "+allTimePlayers[a].ToString()), textStyle);
			}
			break;
		default:
			Debug.LogWarning("The variable listCase took a invalid value.");
			break;
		}
		
		// End vertical list of players
		GUILayout.EndVertical();

		// Draw a vertical space
		GUILayout.Space(30);
		
		// Start a vertical list of scores
		GUILayout.BeginVertical();
		
		// Change the text anchor
		GUI.skin.GetStyle(textStyle).alignment = TextAnchor.MiddleRight;
		
		// Switch to different list of scores
		switch( listCase ) {
		case 0:
			for(int b=0; b<todaysPoints.length && b < maxNumberOfPlayersToList; b++) {
				GUILayout.Label(todaysPoints[b].ToString(), textStyle);
			}
			break;
		case 1:
			for(int c=0; c<sevenDaysPoints.length && c < maxNumberOfPlayersToList; c++) {
				GUILayout.Label(sevenDaysPoints[c].ToString(), textStyle);
			}
			break;
		case 2:
			for(int d=0; d<allTimePoints.length && d < maxNumberOfPlayersToList; d++) {
				GUILayout.Label(allTimePoints[d].ToString(), textStyle);
			}
			break;
		default:
			Debug.LogWarning("The variable listCase took a invalid value.");
			break;
		}
		
		// Change the text anchor to default again
		GUI.skin.GetStyle(textStyle).alignment = TextAnchor.MiddleCenter;
		
		// End vertical list of scores
		GUILayout.EndVertical();
		
		// Draw a vertical space
		GUILayout.Space(10);
		
		// End names and points horizontally seperated
		GUILayout.EndHorizontal();
		
		// End scrollcontainer
		GUILayout.EndScrollView();
		
		// End GUILayout Vertical
		GUILayout.EndVertical();
		
		// End GUILayout Section
		GUILayout.EndArea();
		
		// End Group (to collect all widgets within one class)
		GUI.EndGroup();
	}


	/* --------------------------------------------------------------------------------------- 
		Control functions
	/* ------------------------------------------------------------------------------------- */

	public void fadeIn() {
		// Setting show here makes the window draw during the fade. The fade starts from the
		// current alpha, not from 0.
		show	= true;
		doFadeIn	= true;
		doFadeOut	= false;

	}
	
	
	public void fadeOut() {
		// show stays true until Update has taken alpha down to zero.
		doFadeOut	= true;
		doFadeIn	= false;
	}

	/// <summary>
	/// Leaves alpha unchanged. After a completed fadeOut, the window therefore stays transparent
	/// until fadeIn runs.
	/// </summary>
	public void showGUI() {
		show	= true;
	}

	public void hideGUI() {
		show	= false;
	}	
	
}
