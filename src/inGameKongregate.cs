using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class inGameKongregate : MonoBehaviour {

	public object messageHandler;
	
	private string username = "Guest";
	private string userId = "0";

	public object controller;

	public bool logInSuccess;
	public object tellGuest;
	public bool canCall = true;

	public bool showLoginButton;
	public new void Start () {}
	public void UserLoggedInAfterBeingGuest ()
	{
		this.tellGuest = false;
		GameObject.Find("gameOverGUI").SendMessage("hideConnectButton");
		object obj = GameObject.Find("metricsManager").GetComponent("metricsManager");
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "Submit", new object[0], typeof(MonoBehaviour));
	}
	public void UserStillGuest ()
	{
		this.tellGuest = true;
		this.messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		object obj = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "enableGUI", new object[0], typeof(MonoBehaviour));
		object obj2 = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj2, "enableAgain", new object[0], typeof(MonoBehaviour));
		object obj3 = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj3, "showMessage", new object[]
		{
			"You need to log in.",
			5,
			null
		}, typeof(MonoBehaviour));
		object obj4 = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj4, "disableAfterCurrent", new object[0], typeof(MonoBehaviour));
		GameObject.Find("gameOverGUI").SendMessage("showConnectButton");
	}
	public void UserIsLoggedInMessage (string name)
	{
		this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
		this.username = name;
		this.messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		object obj = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "enableGUI", new object[0], typeof(MonoBehaviour));
		object obj2 = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj2, "enableAgain", new object[0], typeof(MonoBehaviour));
		object obj3 = this.messageHandler;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj3, "showMessage", new object[]
		{
			"You're logged in, " + name + ". Perfect, you can now submit your score :)",
			5,
			null
		}, typeof(MonoBehaviour));
		object obj4 = this.controller;
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj4, "SetUserName", new object[]
		{
			name
		}, typeof(MonoBehaviour));
		this.logInSuccess = true;
	}
	public void UserIsLoggedIn (string id)
	{
		this.tellGuest = false;
		if (GameObject.Find("gameOverGUI"))
		{
			GameObject.Find("gameOverGUI").SendMessage("hideConnectButton");
			this.controller = GameObject.Find("Controller").GetComponent("ControllerAsteroids3d");
			object obj = this.controller;
			UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "SetUserId", new object[]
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
					object component = GameObject.Find("gameOverGUI").GetComponent("gameOverGUI");
					UnityScript.Lang.UnityRuntimeServices.Invoke(component, "showConnectButton", new object[0], typeof(MonoBehaviour));
				}
				else
				{
					this.logInSuccess = true;
					this.showLoginButton = false;
					object component2 = GameObject.Find("metricsManager").GetComponent("metricsManager");
					UnityScript.Lang.UnityRuntimeServices.Invoke(component2, "Submit", new object[0], typeof(MonoBehaviour));
				}
			}
			else
			{
				object component3 = GameObject.Find("gameOverGUI").GetComponent("gameOverGUI");
				UnityScript.Lang.UnityRuntimeServices.Invoke(component3, "showConnectButton", new object[0], typeof(MonoBehaviour));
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
