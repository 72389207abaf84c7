/*
 * Counts player statistics during a game and reports them at the end. Each Update* method adds to
 * one counter and marks the data as changed; ResetValues zeroes those counters. Submit starts
 * sendGameOverStatistics. For a logged-in user other than Guest, it passes the totals to the
 * inGameMetricsCollection component on the same object and shows a confirmation; otherwise it
 * shows a login prompt once and sets waitingToSend. UpdateMetrics sends the counters to a server
 * as a query string with an MD5 hash.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class metricsManager : MonoBehaviour {
	
	
	//game variables
	string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
	string metricsUrl = "http://www.metrics-host.example/games/scripts/addMetrics.php?"; // be sure to add a ? to your url
	
	/// <summary>
	/// Replaced with the id read at the start of each sendGameOverStatistics run; it is also passed
	/// with the combo submission.
	/// </summary>
	string userId = "0";
	
	private object userName;
	private int plasmaShots;
	private int missileShots;
	private int mineShots;
	private int bombShots;
	private int laserShots;
	private int CIGShots;
	private int stormShots;
	public int creditsPickedUp;
	private int asteroidsDestroyed;
	private int wavesCompleted;
	 
	/// <summary>
	/// Set by every Update* method and cleared by ResetValues.
	/// </summary>
	private bool wasUpdated = false;
	
	private int mostBounces;
	/// <summary>
	/// Stays null until setGotHighestCombo runs, then holds true; ResetValues does not clear it.
	/// </summary>
	private object gotHighestCombo;
	
	public object controller;
	public object messageBox;
	/// <summary>
	/// Set to true two seconds after a send attempt without a qualifying login, and to false after
	/// a successful send.
	/// </summary>
	public bool waitingToSend = false;
	public bool submitted = false;
	public bool hasShownLogInMessage = false;
	
	// Use this for initialization
	public virtual void Start () {
		
		controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		messageBox = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		
		StartCoroutine("UpdateTimer");
	}
	
	public virtual void SetUserName (string name) {
		userName = name;	
	}
	
	public virtual void SetUserId (string id) {
		userId = id;	
	}
	
	public virtual void setGotHighestCombo () {
		
		// Null and false are treated alike, so only the first call submits.
		if (!(gotHighestCombo is bool && (bool)gotHighestCombo)) {
			
			gotHighestCombo = true;
			
			object comp = GetComponent("inGameMetricsCollection");
			comp.Invoke("SubmitGotMaxCombo",new System.Object[] {1, userId});
		
		}
		
	}
	
	/// <summary>
	/// Only these three keys are recognised; any other string, including other counter names,
	/// returns 0.
	/// </summary>
	public virtual int getMetricsData (string which) {
		switch (which) {
			
			case "plasma":
				return plasmaShots;
			case "missileShots":
				return missileShots;
			case "kredits":
				return creditsPickedUp;
			default:
				return 0;
		}	
	}
	
	
	public virtual void updateLaserBounce (int maxBounce) {
		// Keeps the highest bounce count seen; ResetValues leaves it untouched.
		if (maxBounce > mostBounces) {
			mostBounces = maxBounce;
		}
	}
	
	public virtual IEnumerator sendGameOverStatistics() {
		
		userName = KongregateAPI.username;	
	
		// Concatenating with an empty string turns the id into the text passed to each submit
		// call.
		userId = ""+KongregateAPI.userId;
		
		object comp = GetComponent("inGameMetricsCollection"); //needed for kongregate
		object gui;
		
		//log in
		if (KongregateAPI.isKongregate && !"Guest".Equals(userName) && !submitted) {
			
			comp.Invoke("SubmitKreditsCollected", new System.Object[] {creditsPickedUp, userId});
			
			comp.Invoke("SubmitHighScore", new System.Object[] {controller.Invoke("getPoints",new System.Object[0]), userId});
			
			comp.Invoke("SubmitTotalAmountsLaserShotsFired", new System.Object[] {plasmaShots, userId});
			
			comp.Invoke("SubmitMaxTimesLaserBounced", new System.Object[]{mostBounces, userId});
			
			comp.Invoke("SubmitMaxAmountOfKreditsCollected", new System.Object[] {creditsPickedUp, userId});		
			
			waitingToSend = false;
			submitted = true;
			
			gui = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
			
			gui.Invoke("enableGUI", new System.Object[0]);
			
			gui.Invoke("enableAgain", new System.Object[0]);
			
			gui.Invoke("showMessage", new System.Object[] {"Your scores have been sent!", 5, null});
			
			gui.Invoke("disableAfterCurrent",new System.Object[0]);
			
			GameObject.Find("KongregateAPI").GetComponent("inGameKongregate").Invoke("CloseLoginButton",new System.Object[0]);
			
		}
		else{
			
			// The prompt and the CheckAPI call happen only on the first attempt that does not
			// qualify; later attempts only wait and set waitingToSend.
			if (hasShownLogInMessage == false) {
				gui = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
			
				gui.Invoke("enableGUI", new System.Object[0]);
				
				gui.Invoke("enableAgain", new System.Object[0]);
				
				controller.Invoke("showMessageBox", new System.Object[] {"You need to log in to be able to submit scores. If you log in now I will automatically send your data.", 5, null});
				
				gui.Invoke("disableAfterCurrent",new System.Object[0]);
				
				hasShownLogInMessage = true;
				GameObject.Find("KongregateAPI").GetComponent("inGameKongregate").Invoke("CheckAPI",new System.Object[0]);
				
				
				
			}
			
			yield return new WaitForSeconds(2);
			waitingToSend = true;
				
		}
	}
	
	
	/// <summary>
	/// sendGameOverStatistics is an iterator, so calling it without StartCoroutine would run none
	/// of its body.
	/// </summary>
	public virtual void Submit () {
		
		StartCoroutine(sendGameOverStatistics());
		
	}
	
	public virtual void Update () {
		
	}

	/// <summary>
	/// Adds one to every counter, which also sets wasUpdated.
	/// </summary>
	public virtual void TestMetricsUpdate () {
		Debug.Log("Test function started");
		
		UpdateBombShots(1);
		UpdateMissileShots(1);
		UpdateLaserShots(1);
		UpdateMineShots(1);
		UpdatePlasmaShots(1);
		UpdateRoidsDestroyed(1);
		UpdateCreditsPickedUp(1);
		UpdateCIGShots(1);
		UpdateStormShots(1);
		UpdateWavesCompleted(1);
		
	}
	
	public virtual void UpdateTimer () {
	}
	
	// this is the function that takes the acutal score for the player and posts everything to the server
	
	public virtual IEnumerator UpdateMetrics() {
		// The hash covers the ten counters, joined with no separators and followed by the key, in
		// the same order as the query parameters, so changing that order or the set of values
		// changes the hash.
		string hash = Md5.Md5Sum("" + plasmaShots + missileShots + mineShots + bombShots + laserShots + CIGShots + stormShots + creditsPickedUp + asteroidsDestroyed + wavesCompleted + secretKey);
		string tempMetricsUrl = metricsUrl + "plasma="+plasmaShots+"&missile="+missileShots+"&mines="+mineShots+"&bomb="+bombShots+"&laser="+laserShots+"&CIG="+CIGShots+"&storm="+stormShots+"&credits="+creditsPickedUp+"&roids="+asteroidsDestroyed+"&waves="+wavesCompleted+"&hash="+hash;
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW(tempMetricsUrl);
		yield return hs_post; // Wait until the download is done
		// Errors are only logged; the counters are not reset or resent here.
		if(!string.IsNullOrEmpty(hs_post.error)) {
			Debug.Log("something wrong"+ hs_post.error);
		}
	}
	
	/// <summary>
	/// Clears only the ten shot, pickup, asteroid and wave counters; mostBounces, gotHighestCombo,
	/// submitted and the login flags keep their values.
	/// </summary>
	public virtual void ResetValues () {
		plasmaShots = 0;
		missileShots = 0;
		mineShots = 0;
		bombShots = 0;
		laserShots = 0;
		CIGShots = 0;
		stormShots = 0;
		creditsPickedUp = 0;
		asteroidsDestroyed = 0;
		wavesCompleted = 0;
		
		wasUpdated = false;
	}
	
	public virtual void UpdatePlasmaShots (int amount) {
		
		plasmaShots = plasmaShots + amount;
		wasUpdated = true;
	
	}
	
	
	public virtual void UpdateMissileShots (int amount) {
		
		missileShots = missileShots + amount;
		wasUpdated = true;
	
	}
	
	public virtual void UpdateMineShots (int amount) {
		
		mineShots = mineShots + amount;
		wasUpdated = true;
	
	}
	
	
	public virtual void UpdateBombShots (int amount) {
		
		bombShots = bombShots + amount;
		wasUpdated = true;
	
	}
	
	
	public virtual void UpdateLaserShots (int amount) {
		
		laserShots = laserShots + amount;
		wasUpdated = true;
	
	}
	
	public virtual void UpdateCIGShots (int amount) {
		
		CIGShots = CIGShots + amount;
		wasUpdated = true;
	
	}
	
	public virtual void UpdateStormShots (int amount) {
		
		stormShots = stormShots + amount;
		wasUpdated = true;
	
	}
	
	public virtual void UpdateCreditsPickedUp (int amount) {
		
		creditsPickedUp = creditsPickedUp + amount;
		wasUpdated = true;
	
	}
	
	
	
	public virtual void UpdateRoidsDestroyed (int amount) {
		
		asteroidsDestroyed = asteroidsDestroyed + amount;
		wasUpdated = true;
	
	}
	
	
	public virtual void UpdateWavesCompleted (int amount) {
		
		wavesCompleted = wavesCompleted + amount;
		wasUpdated = true;
	
	}

} // end of class
