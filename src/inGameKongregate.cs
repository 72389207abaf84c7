/*
 * Tracks the player's Kongregate login state and relays it to the game-over screen, message
 * handler, metrics manager and controller, all found by name and called late-bound. The login
 * callbacks store the user name and id and set tellGuest. Update polls every frame for a
 * gameOverGUI object. The first time that object appears for a non-guest, Update forwards the
 * stored id once; for a guest, it resends showConnectButton every frame. CheckAPI makes the same
 * decisions by reading KongregateAPI directly.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class inGameKongregate : MonoBehaviour {

	public object messageHandler;
	
	/// <summary>
	/// These defaults stay until a login callback or CheckAPI replaces them.
	/// </summary>
	private string username = "Guest";
	private string userId = "0";

	public object controller;

	public bool logInSuccess;
	/// <summary>
	/// Typed object, but only booleans are assigned here; true marks the player as a guest.
	/// </summary>
	public object tellGuest;
	/// <summary>
	/// Cleared by Update after its single forwarding of the user id; nothing here sets it back.
	/// </summary>
	public bool canCall = true;

	public bool showLoginButton;
	public new void Start () {}
	/// <summary>
	/// Clearing tellGuest stops Update from re-showing the connect button.
	/// </summary>
	public void UserLoggedInAfterBeingGuest ()
	{
		this.tellGuest = false;
		GameObject.Find("gameOverGUI").SendMessage("hideConnectButton");
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("metricsManager").GetComponent("metricsManager"), "Submit", new object[0], typeof(MonoBehaviour));
	}
	public void UserStillGuest ()
	{
		// Shows the login prompt through the handler's enable, show and disable sequence, and
		// reveals the connect button on the game-over screen.
		this.tellGuest = true;
		this.messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "enableGUI", new object[0], typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "enableAgain", new object[0], typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "showMessage", new object[]
		{
			"You need to log in.",
			5,
			null
		}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "disableAfterCurrent", new object[0], typeof(MonoBehaviour));
		GameObject.Find("gameOverGUI").SendMessage("showConnectButton");
	}
	public void UserIsLoggedInMessage (string name)
	{
		this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		this.username = name;
		this.messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "enableGUI", new object[0], typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "enableAgain", new object[0], typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.messageHandler, "showMessage", new object[]
		{
			"You're logged in, " + name + ". Perfect, you can now submit your score :)",
			5,
			null
		}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.controller, "SetUserName", new object[]
		{
			name
		}, typeof(MonoBehaviour));
		this.logInSuccess = true;
	}
	/// <summary>
	/// Without a game-over screen the id is only stored. Update passes it to the controller when
	/// that screen appears, provided canCall is still true.
	/// </summary>
	public void UserIsLoggedIn (string id)
	{
		this.tellGuest = false;
		if (GameObject.Find("gameOverGUI"))
		{
			GameObject.Find("gameOverGUI").SendMessage("hideConnectButton");
			this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.controller, "SetUserId", new object[]
			{
				id
			}, typeof(MonoBehaviour));
			this.userId = id;
		}
		else
		{
			this.userId = id;
		}
	}
	public new void Update ()
	{
		GameObject gameOverGUI = GameObject.Find("gameOverGUI");
		// Runs once per frame, looking up gameOverGUI by name each time.
		if (gameOverGUI && this.canCall && !Boo.Lang.Runtime.RuntimeServices.ToBool(this.tellGuest))
		{
			this.canCall = false;
			this.UserIsLoggedIn(this.userId);
		}
		if (GameObject.Find("gameOverGUI") && Boo.Lang.Runtime.RuntimeServices.ToBool(this.tellGuest))
		{
			GameObject.Find("gameOverGUI").SendMessage("showConnectButton");
		}
	}
	public void Guest ()
	{
		this.tellGuest = true;
	}
	public string GetUserId ()
	{
		return this.userId;
	}
	public string GetUserName ()
	{
		return this.username;
	}
	/// <summary>
	/// This is not an iterator: the body runs in full when the method is called, and an empty
	/// enumerator is returned afterward. A signed-in Kongregate user marks login as done and
	/// submits metrics. A guest or a non-Kongregate build gets the connect button. Once
	/// logInSuccess is true, only the name and controller are refreshed.
	/// </summary>
	public IEnumerator CheckAPI ()
	{
		this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		this.username = KongregateAPI.username;
		if (!this.logInSuccess)
		{
			if (KongregateAPI.isKongregate)
			{
				if (this.username.Equals("Guest"))
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("gameOverGUI").GetComponent("gameOverGUI"), "showConnectButton", new object[0], typeof(MonoBehaviour));
				}
				else
				{
					this.logInSuccess = true;
					this.showLoginButton = false;
					UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("metricsManager").GetComponent("metricsManager"), "Submit", new object[0], typeof(MonoBehaviour));
				}
			}
			else
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("gameOverGUI").GetComponent("gameOverGUI"), "showConnectButton", new object[0], typeof(MonoBehaviour));
			}
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	public new void OnGUI ()
	{
	}
	public void CloseLoginButton ()
	{
		this.showLoginButton = false;
	}
}
