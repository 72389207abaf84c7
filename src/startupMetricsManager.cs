using UnityEngine;
using System.Collections;
using System;

// this is the class used when menu is started and when the game is being run. it submits the amount of times the game and menu have been started
[System.Serializable]
public class startupMetricsManager : MonoBehaviour {
	
	
	//game variables
	string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
	string metricsUrl = "http://www.metrics-host.example/games/scripts/startupMetrics.php?"; // be sure to add a ? to your url
	
	
	private int startup;
	private int menuStartup;

	 
	private bool wasUpdated = false;
	
	
	
	// Use this for initialization
	public virtual void Start () {
		
		StartCoroutine("UpdateTimer"); //om man vill skicka saker under hela spelets gÃ¥ng!
	}
	
	

	public virtual void TestMetricsUpdate () {
		Debug.Log("Test function started");
		
	}
	
	// this is the function that will be run continously by the script to check for updates
	// remember to use StartCoroutine when calling this function!
	public virtual IEnumerator UpdateTimer () {
		
		bool quit = false; // quit this update loop later to save unnecessary computing
		
		// quit is never set, so this loop polls every frame for the life of the object.
		while (!quit) {
			if (wasUpdated) {
				yield return new WaitForSeconds(0.5f);
				
				// StartCoroutine runs UpdateMetrics up to its first yield, so the URL is built
				// from the current counts before ResetValues zeroes them. Counts added during the
				// 0.5 s wait are included in that send.
				StartCoroutine(UpdateMetrics());
				ResetValues();
			}
			yield return null;
		}
		
		
	}
	
	// this is the function that takes the acutal score for the player and posts everything to the server
	// remember to use StartCoroutine when calling this function!
	public virtual IEnumerator UpdateMetrics() {
		// The hash input is startup and menuStartup joined without a separator, followed by the
		// secret key. The server has to build the same string to match.
		string hash = Md5.Md5Sum("" + startup + menuStartup + secretKey);
		string tempMetricsUrl = metricsUrl + "startup="+startup+"&menuStartup="+menuStartup+"&hash="+hash;
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW(tempMetricsUrl);
		yield return hs_post; // Wait until the download is done
		// A failed request is only logged, and the counts were already reset, so they are not sent
		// again.
		if(!string.IsNullOrEmpty(hs_post.error)) {
			Debug.Log("something wrong "+ hs_post.error);
		}
	}
	
	public virtual void ResetValues () {
		startup = 0;
		menuStartup = 0;

		
		wasUpdated = false;
	}

	
	/// <summary>
	/// The amount is added as given. Setting wasUpdated makes the polling loop send the counts
	/// within about half a second.
	/// </summary>
	public virtual void UpdateStartupMetrics (int amount) {
		
		startup = startup + amount;
		wasUpdated = true;
	
	}
	
	
	public virtual void UpdateMenuStartupMetrics (int amount) {
		
		menuStartup = menuStartup + amount;
		wasUpdated = true;
	
	}

} // end of class
