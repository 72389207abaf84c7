using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class getCredits : MonoBehaviour
{
	public GameObject highscore;

	public GameObject textMesh;

	public object highscoreText;

	public bool setFadeIn;

	public bool setFadeOut;

	public float alpha;

	public object backText;

	/// <summary>
	/// Starts with both the "back" text and the credits text invisible.
	/// </summary>
	public virtual void Start()
	{
		backText = GameObject.Find("back");
		int num = 0;
		object property = UnityRuntimeServices.GetProperty(backText, "renderer");
		object property2 = UnityRuntimeServices.GetProperty(property, "material");
		object property3 = UnityRuntimeServices.GetProperty(property2, "color");
		RuntimeServices.SetProperty(property3, "a", num);
		UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property2, "color", property3), 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property, "material", property2), 
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", property)
		});
		int num2 = 0;
		Color color = textMesh.renderer.material.color;
		float num3 = num2;
		color.a = num3;
		Color color2 = (textMesh.renderer.material.color = color);
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
	}

	public virtual void Update()
	{
		if (this.setFadeIn)
		{
			// Eases alpha towards 1 by a frame-rate-scaled fraction, so it approaches but never
			// quite reaches the target.
			alpha = Mathf.Lerp(this.alpha, 1f, 2f * Time.deltaTime);
			float num = this.alpha;
			Color color = textMesh.renderer.material.color;
			float num2 = num;
			color.a = num2;
			Color color2 = (textMesh.renderer.material.color = color);
			float num3 = this.alpha;
			object property = UnityRuntimeServices.GetProperty(backText, "renderer");
			object property2 = UnityRuntimeServices.GetProperty(property, "material");
			object property3 = UnityRuntimeServices.GetProperty(property2, "color");
			RuntimeServices.SetProperty(property3, "a", num3);
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property2, "color", property3), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property, "material", property2), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", property)
			});
		}
		// fadeIn and fadeOut clear each other, so only one branch runs per frame.
		if (this.setFadeOut)
		{
			alpha = Mathf.Lerp(this.alpha, 0f, 2f * Time.deltaTime);
			float num4 = this.alpha;
			Color color3 = textMesh.renderer.material.color;
			float num5 = num4;
			color3.a = num5;
			Color color4 = (textMesh.renderer.material.color = color3);
			float num6 = this.alpha;
			object property4 = UnityRuntimeServices.GetProperty(backText, "renderer");
			object property5 = UnityRuntimeServices.GetProperty(property4, "material");
			object property6 = UnityRuntimeServices.GetProperty(property5, "color");
			RuntimeServices.SetProperty(property6, "a", num6);
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property5, "color", property6), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(property4, "material", property5), 
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(backText, "renderer", property4)
			});
		}
	}

	/// <summary>
	/// Shows the credits only once they are neither a placeholder nor empty; otherwise waits 2
	/// seconds and tries again.
	/// </summary>
	public virtual void printCredits()
	{
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
		if (!RuntimeServices.EqualityOperator(highscoreText, "not done yet") && !RuntimeServices.EqualityOperator(highscoreText, string.Empty) && !RuntimeServices.EqualityOperator(highscoreText, "Hello World"))
		{
			RuntimeServices.SetProperty(textMesh.GetComponent(typeof(TextMesh)), "text", highscoreText);
			return;
		}
		RuntimeServices.SetProperty(textMesh.GetComponent(typeof(TextMesh)), "text", "fetching credits in 2 seconds");
		StartCoroutine_Auto(yieldAndFetch());
	}

	/// <summary>
	/// Retries through printCredits, so this repeats every 2 seconds until real credits arrive.
	/// </summary>
	public virtual System.Collections.IEnumerator yieldAndFetch()
	{
		highscoreText = UnityRuntimeServices.Invoke(highscore.GetComponent("highScoreController"), "getCredits", new object[0], typeof(MonoBehaviour));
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
