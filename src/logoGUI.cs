/*
 * Fades a logo label in and out in the bottom-right screen corner. Update moves alpha by a fixed
 * step per frame while a fade flag is set. OnGUI applies alpha to GUI.color and draws only while
 * show is true, after confirming once that the skin has the labelStyle style.
 */
using UnityEngine;

[System.Serializable]
public class logoGUI : MonoBehaviour
{
	public bool show;

	public float fadeInSpeed;

	public float fadeOutSpeed;

	public GUISkin guiSkin;

	private string labelStyle;

	private bool checkStyles;

	private bool doFadeIn;

	private bool doFadeOut;

	/// <summary>
	/// Starts at 0, so nothing is visible until a fade-in raises it.
	/// </summary>
	public double alpha;

	private int listCase;

	private Vector2 scrollPosition;

	private bool doCheckScores;

	public float buttonHeight;

	public float buttonWidth;

	public logoGUI()
	{
		fadeInSpeed = 0.05f;
		fadeOutSpeed = 0.05f;
		labelStyle = "logoPic";
		checkStyles = true;
		buttonHeight = 21;
		buttonWidth = 80;
	}

	public virtual void Update()
	{
		if (doFadeIn)
		{
			// The step is fadeInSpeed per frame, so a full fade-in in steps of 0.05 takes about 20
			// frames. alpha can overshoot past 1 slightly because of float steps.
			if (!(alpha >= 1))
			{
				alpha += fadeInSpeed;
			}
			else
			{
				doFadeIn = false;
			}
		}
		if (doFadeOut)
		{
			// Fade-out steps by fadeOutSpeed per frame and can end slightly below 0. show is cleared
			// only once alpha reaches 0.
			if (!(alpha <= 0))
			{
				alpha -= fadeOutSpeed;
			}
			else
			{
				doFadeOut = false;
				show = false;
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		Color temp_color;
		temp_color = GUI.color;
		// GUI.color is global state, so this alpha also applies to anything drawn after it in this
		// pass.
		temp_color.a = (float)alpha;
		GUI.color = temp_color;
		if (show)
		{
			if (checkStyles)
			{
				performCheckOfStyles();
			}
			// Deliberately a separate test rather than an else, so that drawing starts in the same
			// frame the style check succeeds.
			if (!checkStyles)
			{
				DrawHighscoreGUI();
			}
		}
	}

	public virtual void performCheckOfStyles()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GUI.skin.FindStyle(labelStyle), null))
		{
			Debug.LogWarning(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("No style named \"", labelStyle), "\" could be found"));
		}
		else
		{
			checkStyles = false;
		}
	}

	public virtual void DrawHighscoreGUI()
	{
		// Puts an 80x21 box 2 px from the bottom-right corner. On an 800x600 screen it sits at
		// (718, 577).
		GUI.BeginGroup(new Rect(Screen.width - buttonWidth - 2, Screen.height - buttonHeight - 2, buttonWidth, buttonHeight));
		GUILayout.BeginArea(new Rect(0, 0, buttonWidth, buttonHeight));
		GUILayout.Label(string.Empty, labelStyle, new GUILayoutOption[0]);
		GUILayout.EndArea();
		GUI.EndGroup();
	}

	/// <summary>
	/// Does not reset alpha, so a fade-in started midway through a fade-out resumes from the
	/// current alpha.
	/// </summary>
	public virtual void fadeIn()
	{
		show = true;
		doFadeIn = true;
		doFadeOut = false;
	}

	/// <summary>
	/// Leaves show set until Update brings alpha to 0 and clears it.
	/// </summary>
	public virtual void fadeOut()
	{
		doFadeOut = true;
		doFadeIn = false;
	}

	public virtual void showGUI()
	{
		show = true;
	}

	public virtual void hideGUI()
	{
		show = false;
	}
}
