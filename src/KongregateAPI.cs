/*
 * This component connects the game to the Kongregate page it runs in. Start asks the page script
 * to set up its API and call back. The page later calls OnKongregateAPILoaded, or StillGuest or
 * LoggedIn after isGuest. These callbacks store the user data in static fields and pass events to
 * other components on this object through SendMessage. The first instance survives scene loads.
 * SubmitStatistic reaches the page only after a callback has set isKongregate.
 */
using UnityEngine;
using System;

[Serializable]
public class KongregateAPI : MonoBehaviour {
	public static KongregateAPI instance;
	public static bool isKongregate = false;
	public static int userId;
	public bool debug = true;
	public static string username = "Guest";
	public static string gameAuthToken = "";

	public virtual void Start () {
		// Only the first instance registers. A later copy neither calls the page nor replaces
		// instance.
		if(instance == null) {
			// Outside Kongregate the check fails, nothing calls back, and isKongregate stays
			// false. The object's name tells the page where to send OnKongregateAPILoaded.
			Application.ExternalEval(@"if(typeof(kongregateUnitySupport) != 'undefined'){kongregateUnitySupport.initAPI('"+ gameObject.name + @"', 'OnKongregateAPILoaded');};");
			
			instance = this;
			DontDestroyOnLoad(this);
		}
	}

	public static void isGuest() {
		// The page replies to an object named KongregateAPI, calling StillGuest, or LoggedIn with
		// a "name id" string.
		Application.ExternalEval("if(kongregate.services.isGuest())\t{ var unity = unityObject.getObjectById('kongregateUnityDiv'); unity.SendMessage('KongregateAPI', 'StillGuest', '1'); } else { var username = kongregate.services.getUsername(); var user_id = kongregate.services.getUserId(); var result = username + ' ' + user_id;\tvar unity = unityObject.getObjectById('kongregateUnityDiv'); unity.SendMessage('KongregateAPI', 'LoggedIn', result.toString()); }");
		
	}
	
	public void StillGuest (System.Object param) {
		SendMessage("UserStillGuest");
	}
	
	/// <summary>
	/// Expects "name id" separated by a single space, e.g. "bob 42" gives username "bob" and userId
	/// 42. A string without a numeric second part throws. The page sends no token here, so
	/// gameAuthToken keeps the one it sent before.
	/// </summary>
	public void LoggedIn (System.Object userInfoString) {
		isKongregate = true;
		var userInfoParams = ((string)userInfoString).Split(" "[0]);
		userId = int.Parse(userInfoParams[1]);
		username = userInfoParams[0];
		if (username != "Guest") {
			SendMessage("UserLoggedInAfterBeingGuest");
		}
	}
	
	public void OnKongregateAPILoaded(System.Object userInfoString) {
		isKongregate = true;
		// This expects "id|name|token". For example, "42|bob|abc" gives userId 42, username bob
		// and gameAuthToken abc. Fewer than three parts, or an id that is not a number, throws.
		var userInfoParams = ((string)userInfoString).Split("|"[0]);
		userId = int.Parse(userInfoParams[0]);
		username = userInfoParams[1];
		gameAuthToken = userInfoParams[2];
		if (username != "Guest") {
			SendMessage("UserIsLoggedInMessage", username);
			SendMessage("UserIsLoggedIn", userId.ToString());
		} else {
			SendMessage("Guest");
		}
	}

	public virtual void OnGUI () {
		// The debug panel shows the stored values. Its Test button passes a fixed string to
		// LoggedIn.
		if (debug) {
			GUILayout.BeginArea(new Rect((Screen.width/2) - (256), 0, 256, 256));
			GUILayout.Label(isKongregate.ToString());
			GUILayout.Label(userId.ToString());
			GUILayout.Label(username);
			GUILayout.Label(gameAuthToken);

			if (GUILayout.Button("Get name")) {
				isGuest();
			}
			
			if (GUILayout.Button("Test")) {
				LoggedIn("asöld 123123");
			}
			GUILayout.EndArea();
		}
	}

	public static bool SubmitStatistic (string stat, int val) {
		// This returns false without calling the page until a callback has set isKongregate.
		if (isKongregate) {
			Application.ExternalCall("kongregate.stats.submit",stat,val);
			return true;
		} else {
			return false;
		}
	}
}
