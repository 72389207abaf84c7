/*
 * Shows credits text fetched from highscore's highScoreController and fades it together with the
 * object named back. Start hides both by zeroing their alpha and makes a first fetch. fadeIn and
 * fadeOut choose the direction that Update follows each frame. printCredits writes the text once
 * it is real; otherwise it shows a waiting message and yieldAndFetch calls it again two seconds
 * later, repeating until real text arrives.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class getCredits : MonoBehaviour
{
	public GameObject highscore;

	public GameObject textMesh;

	/// <summary>
	/// Last value returned by getCredits; it is untyped because it comes back through a late-bound
	/// call.
	/// </summary>
	public object highscoreText;

	public bool setFadeIn;

	public bool setFadeOut;

	public float alpha;

	public object backText;

	public virtual void Start()
	{
		backText = GameObject.Find("back");
		object backRenderer = UnityRuntimeServices.GetProperty(backText, "renderer");
		object backMaterial = UnityRuntimeServices.GetProperty(backRenderer, "material");
		object backColor = UnityRuntimeServices.GetProperty(backMaterial, "color");
		RuntimeServices.SetProperty(backColor, "a", 0);
		// Color is a value type, so the changed alpha is written back up the chain: color into
		// material, material into renderer, renderer into back.
		UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backMaterial, "color", backColor), 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backRenderer, "material", backMaterial), 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", backRenderer)
		});
		Color color = textMesh.renderer.material.color;
		color.a = 0;
		textMesh.renderer.material.color = color;
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
	}

	public virtual void Update()
	{
		if (this.setFadeIn)
		{
			// Moves alpha toward 1 by a 2 × frame-time share of the remaining gap each frame,
			// about 3.3% at 60 fps, so the fade slows as it nears full.
			alpha = Mathf.Lerp(this.alpha, 1f, 2f * Time.deltaTime);
			Color color = textMesh.renderer.material.color;
			color.a = this.alpha;
			textMesh.renderer.material.color = color;
			object backRenderer = UnityRuntimeServices.GetProperty(backText, "renderer");
			object backMaterial = UnityRuntimeServices.GetProperty(backRenderer, "material");
			object backColor = UnityRuntimeServices.GetProperty(backMaterial, "color");
			RuntimeServices.SetProperty(backColor, "a", this.alpha);
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backMaterial, "color", backColor), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backRenderer, "material", backMaterial), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", backRenderer)
			});
		}
		if (this.setFadeOut)
		{
			// Eases toward 0 in the same way; fadeIn and fadeOut each clear the other flag, so
			// only one direction runs.
			alpha = Mathf.Lerp(this.alpha, 0f, 2f * Time.deltaTime);
			Color color = textMesh.renderer.material.color;
			color.a = this.alpha;
			textMesh.renderer.material.color = color;
			object backRenderer = UnityRuntimeServices.GetProperty(backText, "renderer");
			object backMaterial = UnityRuntimeServices.GetProperty(backRenderer, "material");
			object backColor = UnityRuntimeServices.GetProperty(backMaterial, "color");
			RuntimeServices.SetProperty(backColor, "a", this.alpha);
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backMaterial, "color", backColor), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backRenderer, "material", backMaterial), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", backRenderer)
			});
		}
	}

	public virtual void printCredits()
	{
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
		// These three strings count as placeholders with no credits yet, and any other result is
		// shown directly.
		if (!RuntimeServices.EqualityOperator(highscoreText, "not done yet") && !RuntimeServices.EqualityOperator(highscoreText, string.Empty) && !RuntimeServices.EqualityOperator(highscoreText, "Hello World"))
		{
			RuntimeServices.SetProperty(textMesh.GetComponent(typeof(TextMesh)), "text", highscoreText);
			return;
		}
		RuntimeServices.SetProperty(textMesh.GetComponent(typeof(TextMesh)), "text", "fetching credits in 2 seconds");
		// Each retry calls printCredits again, so fetching repeats every two seconds until a
		// non-placeholder result comes back.
		StartCoroutine_Auto(yieldAndFetch());
	}

	public virtual System.Collections.IEnumerator yieldAndFetch()
	{
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
		// Waits the two seconds announced by the message in printCredits before the next check.
		yield return new WaitForSeconds(2);
		RuntimeServices.SetProperty(textMesh.GetComponent(typeof(TextMesh)), "text", "fetching credits...");
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
		printCredits();
	}

	public virtual void fadeIn()
	{
		setFadeIn = true;
		setFadeOut = false;
	}

	public virtual void fadeOut()
	{
		setFadeOut = true;
		setFadeIn = false;
	}
}
