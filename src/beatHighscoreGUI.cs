/*
 * Tracks the player's score against three cached highscore lists (all time, last seven days and
 * today) fetched from a HighScoreManager component, and flashes a fading 3D text message when the
 * score moves into the top ten of one of them. updatePoints reloads the lists and, once
 * notTutorial has been called, runs check, which picks a list and position and may start the
 * congratulatePlayer coroutine. Update reloads again while the changed flag is still set and more
 * than five seconds have passed since its last load, and it steps the message's alpha down after
 * each flash. disableGUI and enableGUI control whether new messages become visible.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class beatHighscoreGUI : MonoBehaviour 
{
	private int points;
	private bool beaten;
	
	/// <summary>
	/// Best position reached so far in each list. 1000 means not yet placed, so any first placement
	/// counts as an improvement, and these values only ever decrease.
	/// </summary>
	private int currentAllTimePos = 1000;
	private int currentWeeklyPos = 1000;
	private int currentDailyPos = 1000;
	
	private bool changed;
	private string position = "10th";
	private string time = "All Time";
	
	/// <summary>
	/// The players and points arrays run in parallel: index i in each comes from the same score
	/// row.
	/// </summary>
	private Array todaysPlayers = new Array();
	private Array sevenDaysPlayers = new Array();
	private Array allTimePlayers = new Array();
	
	private Array todaysPoints = new Array();
	private Array sevenDaysPoints = new Array();
	private Array allTimePoints = new Array();
	
	private float timeSinceStart;
	private float timeSinceLoad;
	private float lastLoadTime;
	
	//Objects
	private dynamic highScoreManager;
	
	//Congrats Text
	
	public Vector3 congratsPos = new Vector3(100, 0, 100);
	public float flashTime = 1;
	public GameObject comboMultiplierTextPrefab;
	
	private GameObject congratsText;
	private float congratsAlpha;
	private bool congratsDoFadeOut;
	
	private bool tutorial = true;

	private bool show = true;//enabled when beginning the game
	
	
	
	//Events
	//--------------------------------------------
	
	public virtual void Start()
	{
		// Looked up by name once in Start. Every later score fetch goes through this dynamic
		// reference.
		highScoreManager = GameObject.Find("highScoreManager").GetComponent("HighScoreManager");
		
		//Do a refresh
		loadScores();
		
		//Set time
		timeSinceStart = Time.time;
		
		//Create congrats text
		congratsText = (GameObject) Object.Instantiate(comboMultiplierTextPrefab, congratsPos, this.transform.rotation); 
		// The text is created with congratsAlpha still at its default of 0, so it stays invisible
		// until a congratulation raises it.
		Material congratsMaterial = congratsText.GetComponent<MeshRenderer>().materials[0];
		Color congratsColor = congratsMaterial.color;
		congratsColor.a = congratsAlpha;
		congratsMaterial.color = congratsColor;
		
	}
	
	public virtual void updatePoints(int newpoints)
	{
		points = newpoints;
		
		//Refresh on points update!
		loadScores();
		// If the tutorial skips check, changed stays true, so Update reloads again after the
		// five-second window.
		changed = true;
		
		if(!tutorial)
			check();
		
		
		
	}
	
	/// <summary>
	/// Assumes each points list is sorted from highest to lowest. Only the first list the score
	/// qualifies for is used, in the order all time, 7-days, today. A score qualifies when it is at
	/// least the list's last entry. The loop then climbs while the score ties or beats the entry
	/// above. For example, with points [500, 300, 100] and a score of 300, index starts at 2 and
	/// moves to 1; 300 &lt; 500 stops it, so position becomes "2".
	/// </summary>
	public virtual void check()
	{
		int index;
		
		//Check for all time highscore
		if(allTimePoints.Count > 0 && points >= UnityBuiltins.parseInt((dynamic)allTimePoints[allTimePoints.Count-1]))
		{
			index = allTimePoints.Count-1;
			
			while(index >= 1  && points >= UnityBuiltins.parseInt((dynamic)allTimePoints[index-1]))
			{
				index--;
			}
			
			time = "All Time";
			position = (index+1).ToString();
			
			// A message is raised only when the rank improves on the best recorded for that list
			// and lands in the top ten. Calling again at the same rank stays silent.
			if(currentAllTimePos > (index+1))
			{
				currentAllTimePos = index+1;
				
				if(currentAllTimePos < 11)
					beaten = true;
			}
		}
		else if(sevenDaysPoints.Count > 0 && points >= UnityBuiltins.parseInt((dynamic)sevenDaysPoints[sevenDaysPoints.Count-1]))
		{
			index = sevenDaysPoints.Count-1;
			
			while(index >= 1 && points >= UnityBuiltins.parseInt((dynamic)sevenDaysPoints[index-1]))
			{
				index--;
			}
			
			time = "7-days";
			position = (index+1).ToString();
			
			if(currentWeeklyPos > (index+1))
			{
				currentWeeklyPos = index+1;
				
				if(currentWeeklyPos < 11)
					beaten = true;
			}
		}
		else if(todaysPoints.Count > 0 && points >= UnityBuiltins.parseInt((dynamic)todaysPoints[todaysPoints.Count-1]))
		{
			index = todaysPoints.Count-1;
			
			while(index >= 1 && points >= UnityBuiltins.parseInt((dynamic)todaysPoints[index-1]))
			{
				index--;
			}
			
			time = "24 h";
			position = (index+1).ToString();
			
			if(currentDailyPos > (index+1))
			{
				currentDailyPos = index+1;
				
				if(currentDailyPos < 11)
					beaten = true;
			}
		}
		
		if(beaten)
		{
			StartCoroutine_Auto(congratulatePlayer("Congratulations! You beat player # " + position + " in " + time + " highscore list!"));
			beaten = false;
		}
		
		changed = false;
	}
	
	/// <summary>
	/// When show is false, the text is still replaced but alpha is not raised, so the message stays
	/// at its current transparency.
	/// </summary>
	public virtual IEnumerator  congratulatePlayer(string text)
	{
		//Reset
		if(show)//Only show if not deactivated
			congratsAlpha = 1;
		
		congratsDoFadeOut = false;
		
		congratsText.GetComponent<TextMesh>().text = text;
		
		//Flash the text
		Material congratsMaterial = congratsText.GetComponent<MeshRenderer>().materials[0];
		Color congratsColor = congratsMaterial.color;
		congratsColor.a = congratsAlpha;
		congratsMaterial.color = congratsColor;
		yield return new WaitForSeconds(flashTime);
		
		//Do the fadeout, unless a newer call has put its own text up and restarted the flash
		if(congratsText.GetComponent<TextMesh>().text == text)
			congratsDoFadeOut = true;
	}
	
	public virtual void Update()
	{
		//Check if we should load more scores, but not until 5 seconds after the last load
		timeSinceStart = Time.time;
		timeSinceLoad = timeSinceStart - lastLoadTime;
		
			 
		if(changed && timeSinceLoad > 5)
		{
			loadScores();
			changed = false;
			
			lastLoadTime = Time.time;
		}
			 
		
		//Perform fade out!
		if(congratsDoFadeOut)
		{
			if(congratsAlpha > 0)
			{
				// A step of 0.05 per frame takes about twenty frames to fade from 1, so the fade's
				// duration depends on the frame rate.
				congratsAlpha -= 0.05f;
				Material congratsMaterial = congratsText.GetComponent<MeshRenderer>().materials[0];
				Color congratsColor = congratsMaterial.color;
				congratsColor.a = congratsAlpha;
				congratsMaterial.color = congratsColor;
			}
			else
			{
				congratsDoFadeOut = false;
			}
		}
		
		// Holds alpha at zero while hidden. disableGUI is what writes zero into the material.
		if(!show)
			congratsAlpha = 0;
		
	}
	
		
	//Highscore Methods
	//--------------------------------------------
	public virtual void loadScores()
	{
		// The order of these calls does not matter, because each one fills only its own pair of
		// arrays.
		checkAllTimeScores();
		checkDayScores();
		checkWeekScores();
	}
	
	//Hämta Highscore
	public virtual void  checkAllTimeScores()
	{
		// Each row is read as [0] name and [1] points. A result with no rows, or with an empty
		// first row, is treated as empty, and then only the players array is replaced with a
		// placeholder.
		dynamic scores = highScoreManager.GetAllTimeScores();
		
		//Check if any local highscore
		if(scores.Count > 0 && scores[0].Count > 0)
		{
			allTimePlayers.Clear();
			allTimePoints.Clear();
			
			for(int i = 0; i < scores.Count; i++)
			{
				allTimePlayers.Add(scores[i][0]);
				allTimePoints.Add(scores[i][1]);
			}
			
		}
		else
		{
			allTimePlayers.Clear();
			allTimePlayers.Add(" Empty - Go get 1st place!");		
		}
		
	}
	
	public virtual void  checkWeekScores()
	{
		dynamic scores = highScoreManager.GetLastSevenDays();
		
		//Check local score
		if(scores.Count > 0 && scores[0].Count > 0)
		{
			sevenDaysPlayers.Clear();
			sevenDaysPoints.Clear();
			
			for(int i = 0; i < scores.Count; i++)
			{
				sevenDaysPlayers.Add(scores[i][0]);
				sevenDaysPoints.Add(scores[i][1]);
			}
		}
		else
		{
			sevenDaysPlayers.Clear();
			sevenDaysPlayers.Add(" Empty - Go get 1st place!");			
		}
			
	}
	
	public virtual void  checkDayScores()
	{
		dynamic scores = highScoreManager.GetTodayScores();
		
		//Check local scores
		if(scores.Count > 0 && scores[0].Count > 0)
		{
			todaysPlayers.Clear();
			todaysPoints.Clear();
			
			for(int i = 0; i < scores.Count; i++)
			{
				todaysPlayers.Add(scores[i][0]);
				todaysPoints.Add(scores[i][1]);
			}
		}
		else
		{
			todaysPlayers.Clear();
			todaysPlayers.Add(" Empty - Go get 1st place!");			
		}
			
	}
	
	/// <summary>
	/// After this call, updatePoints also runs check.
	/// </summary>
	public virtual void notTutorial()
	{
		tutorial = false;
	}
	
	public virtual void disableGUI()
	{
		show = false;
		congratsAlpha = 0;
		// Written to the material here because Update only touches the material during a fade.
		Material congratsMaterial = congratsText.GetComponent<MeshRenderer>().materials[0];
		Color congratsColor = congratsMaterial.color;
		congratsColor.a = congratsAlpha;
		congratsMaterial.color = congratsColor;
	}
	
	public virtual void enableGUI()
	{
		show = true;
	}

}
