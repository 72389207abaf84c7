/*
 * Handles a login callback by finding the object named GUIMessageHandler and calling its
 * showMessage method by name, passing a greeting with the username, 5 and null.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StartMenuKongregate : MonoBehaviour
{
	public virtual void UserIsLoggedInMessage(string username)
	{
		object messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
		UnityRuntimeServices.Invoke(messageHandler, "showMessage", new object[3]
		{
			RuntimeServices.op_Addition(RuntimeServices.op_Addition("You're logged in, ", username), ". Perfect, you can now submit your score :)"),
			5,
			null
		}, typeof(MonoBehaviour));
	}

	public virtual void UserIsLoggedIn(string userId)
	{
	}
}
