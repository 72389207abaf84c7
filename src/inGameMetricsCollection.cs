/*
 * Submits named game statistics twice: straight to KongregateAPI, and as an HTTP GET to a metrics
 * server signed with an MD5 hash. Each Submit wrapper only fixes the statistic name and forwards
 * to SubmitStatistic. SubmitStatistic makes the API call at once and starts a coroutine for the
 * web request.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class inGameMetricsCollection : MonoBehaviour
{
	private string metricsUrl = "http://www.metrics.example/games/scripts/";
	private string secretKey = "SECRET_KEY_PLACEHOLDER";
	private bool isKongregate;
	public object messageHandler;
	public new void Start()
	{
		this.messageHandler = GameObject.Find("GUIMessageHandler").GetComponent("GUIMessageHandler");
	}
	public void SubmitKreditsCollected(int amount, string userId)
	{
		this.SubmitStatistic("MostKreditsCollectedInAGame", amount, userId);
	}
	public void SubmitTotalAmountsLaserShotsFired(int amount, string userId)
	{
		this.SubmitStatistic("TotalAmountOfLaserShotsFired", amount, userId);
	}
	public void SubmitHighScore(int amount, string userId)
	{
		this.SubmitStatistic("BestScoreInAGame", amount, userId);
	}
	public void SubmitGotMaxCombo(int amount, string userId)
	{
		this.SubmitStatistic("GotMaxCombo", amount, userId);
	}
	/// <summary>
	/// Casting the object userId to string throws InvalidCastException for a non-string value,
	/// before anything is sent.
	/// </summary>
	public void SubmitMaxTimesLaserBounced(int amount, object userId)
	{
		this.SubmitStatistic("TimesLaserBounced", amount, (string)userId);
	}
	/// <summary>
	/// Sends under the same statistic name as SubmitKreditsCollected.
	/// </summary>
	public void SubmitMaxAmountOfKreditsCollected(int amount, object userId)
	{
		this.SubmitStatistic("MostKreditsCollectedInAGame", amount, (string)userId);
	}
	public void SubmitStatistic(string type, int amount, string userId)
	{
		this.SubmitStatisticKongregateAPI(type, amount);
		this.StartCoroutine_Auto(this.SubmitStatisticInternal(type, amount, userId));
	}
	public void SubmitStatisticKongregateAPI(string type, int amount)
	{
		KongregateAPI.SubmitStatistic(type, amount);
	}
	public IEnumerator SubmitStatisticInternal(string type, int amount, string userId)
	{
		// The hash covers type, amount, userId and secretKey, joined in that order with no
		// separators; the key itself never goes into the URL.
		string hash = Md5.Md5Sum(type + amount.ToString() + userId + this.secretKey);
		string tempUrl = this.metricsUrl + "user.php?action=setAchievement&type=" + type + "&amount=" + amount + "&userId=" + userId + "&hash=" + hash;
		Debug.Log(tempUrl);
		// Yielding the WWW resumes once the request completes; errors are only logged.
		WWW post = new WWW(tempUrl);
		yield return post;
		if (!string.IsNullOrEmpty(post.error))
		{
			Debug.Log(post.error);
		}
	}
}
