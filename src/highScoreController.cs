using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class highScoreController : MonoBehaviour
{
	/// <summary>
	/// Appended after name and score when the hash is built in submitScore, so any change here
	/// changes every hash that is sent.
	/// </summary>
	string secretKey = "YOUR_SECRET_KEY";
	string addScoreUrl = "http://www.scores.example/games/scripts/addscore.php?";
	string highscoreUrl = "http://www.scores.example/games/scripts/display.php";
	string creditsUrl = "http://www.scores.example/games/scripts/displayCredits.php";
	string placementUrl = "http://www.scores.example/games/scripts/getPlacementFromScore.php?";
	public object scoreString = "not done yet";
	public object oldScoreString;
	public object creditString = "not done yet";
	public string placementString = "not";
	public object hs_post;
	public object hs_get;
	public object credit_get;
 
	virtual public IEnumerator  submitScore ( int score ,   string name   )
	{
		//This connects to a server side php script that will add the name and score.
		// Supply it with a string representing the players name and the players score.
		  var hash = Md5.Md5Sum(name+score+secretKey);
		 
		  // Only the name is escaped; the score is an int, so its text needs no escaping.
		  string addScoreUrl = this.addScoreUrl + "name="+WWW.EscapeURL(name)+"&score="+score+"&hash="+hash;
		 
		  // Send the URL to the site and create a download object to get the result.
		  hs_post = new WWW(addScoreUrl);
		  yield return hs_post; // Wait until the download is done
		 
		  if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_post, "error"))) {
		    print("something wrong"+UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_post, "error"));
		  } else {  
		    // On success the whole request URL, hash included, goes to the log.
		    print(addScoreUrl);
		  }
	}
		
 	virtual public IEnumerator  getScore (){
     	//This connects to a server side php script that will get the high scores.
		 
		 hs_get = new WWW(highscoreUrl);
		  yield return hs_get; // Wait until the download is done
		 
		  if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_get, "isDone"))) {
		    scoreString = UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_get, "data");
		  } else { 
		  	scoreString = "not done yet";
		  }
    }
    
    virtual public IEnumerator getPlacementCall(object score) {
    	// score is cast to string, so callers must pass a string; any other type fails the cast.
    	string getPlacementUrl = placementUrl+"score="+WWW.EscapeURL(((string)(score)));
    	// Reuses hs_post, so a placement request replaces the reference to any score submission
    	// still in flight.
    	hs_post = new WWW(getPlacementUrl);
    	yield return hs_post;
    	 
		 if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_post, "isDone"))) {
		   placementString = ((string)(UnityScript.Lang.UnityRuntimeServices.GetProperty(hs_post, "data")));
		 } else { 
		 	placementString = "not done yet";
		 }
    }
    
    
    
 	virtual public IEnumerator getCredit ()
 	{	
 		credit_get = new WWW(creditsUrl);
 		yield return credit_get;
 		if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(credit_get, "isDone"))) {
		    creditString = UnityScript.Lang.UnityRuntimeServices.GetProperty(credit_get, "data");
		  } else { 
		  	creditString = "not done yet";
		  }
 	}
	
	/* return scores for displaying */
	virtual public object getScores (){
		StartCoroutine(  getScore() ); // the answer comes back later: this returns the last one, "not done yet" before it
      	return   scoreString;
	}
	
	// following functions are called from the outside of this class
	
	virtual public object getCredits (){
		StartCoroutine(  getCredit() ); // the answer comes back later: this returns the last one, "not done yet" before it
      	return   creditString;
	}
	
	/// <summary>
	/// Like getScores, this returns placementString from an earlier call ("not" before the first
	/// answer). The print shows that same older value.
	/// </summary>
	virtual public string getPlacement(object score) {
		StartCoroutine(getPlacementCall(score));
		print("Placement: "+placementString);
		return placementString;
	}
}
