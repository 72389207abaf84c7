/*
 * Shows one timed message box near the bottom of the screen with a picture, text and a Dismiss
 * button. showMessage stores the text and picture and starts setTimer, which raises GUIActive and
 * clears it after the given number of seconds. OnGUI draws messageBox while both GUIActive and
 * showGUI are true. showGUI hides drawing without touching GUIActive or the timer, and canShowNew
 * decides whether showMessage accepts a new message at all.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMessageHandler : MonoBehaviour
{
	public string message;

	public Texture labelPicture;

	public bool GUIActive;

	public GUISkin guiSkin;

	/// <summary>
	/// Each four-int layout array adds to the base rect in the order x, y, width, height, and must
	/// keep at least four entries because messageBox reads indices 0 to 3.
	/// </summary>
	public int[] messageBoxBoundaries;

	public int[] messagePicture;

	public int[] messageText;

	public int[] messageButton;

	private bool showGUI;

	public bool debug;

	public float Y;

	public bool canShowNew;

	public GUIMessageHandler()
	{
		message = string.Empty;
		messageBoxBoundaries = new int[4];
		messagePicture = new int[4];
		messageText = new int[4];
		messageButton = new int[4];
		showGUI = true;
		debug = true;
		Y = -488f;
		canShowNew = true;
	}

	public virtual void OnGUI()
	{
		GUI.depth = 0;
		GUI.skin = guiSkin;
		if (GUIActive && showGUI)
		{
			messageBox();
		}
	}

	public virtual void messageBox()
	{
		// The base rect is half the screen wide, starts a quarter of the width in, has its top at
		// three quarters of the height and is a quarter of the height tall; on 800x600 that is x
		// 200, width 400, top 450, height 150, before the per-element offsets and Y (default -488,
		// which puts the top at -38).
		int halfWidth = Screen.width / 2;
		int left = halfWidth / 2;
		int top = checked(Screen.height - Screen.height / 4);
		int width = halfWidth;
		GUI.Box(checked(new Rect(left + messageBoxBoundaries[0], top + messageBoxBoundaries[1] + Y, width + messageBoxBoundaries[2], Screen.height / 4 + messageBoxBoundaries[3])), string.Empty);
		GUI.Label(checked(new Rect(left + messagePicture[0], top + messagePicture[1] + Y, width + messagePicture[2], Screen.height / 4 + messagePicture[3])), labelPicture);
		GUI.Label(checked(new Rect(left + messageText[0], top + messageText[1] + Y, width + messageText[2], Screen.height / 4 + messageText[3])), message);
		// Dismiss only clears GUIActive; a setTimer that is still running clears it again when it
		// ends.
		if (GUI.Button(checked(new Rect(left + messageButton[0], top + messageButton[1] + Y, width + messageButton[2], Screen.height / 4 + messageButton[3])), "Dismiss"))
		{
			GUIActive = false;
		}
	}

	public virtual void showMessage(string message, int time, Texture labelPicture)
	{
		if (canShowNew)
		{
			if (labelPicture == null)
			{
				labelPicture = this.labelPicture;
			}
			else
			{
				this.labelPicture = labelPicture;
			}
			this.message = message;
			StartCoroutine(setTimer(time));
		}
	}

	public virtual System.Collections.IEnumerator setTimer(int time)
	{
		GUIActive = true;
		yield return new WaitForSeconds(time);
		GUIActive = false;
	}

	public virtual void disableGUI()
	{
		showGUI = false;
	}

	public virtual void enableGUI()
	{
		showGUI = true;
	}

	public virtual void disableAfterCurrent()
	{
		showGUI = true;
		canShowNew = false;
	}

	public virtual void enableAgain()
	{
		showGUI = true;
		canShowNew = true;
	}
}
