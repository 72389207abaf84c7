/*
 * On start, calls UpdateStartupMetrics with 1 on the startupMetricsManager component of the
 * StartupMetricsManager object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gameStartupMetricsSignal : MonoBehaviour
{
	public new void Start()
	{
		object metricsManager = GameObject.Find("StartupMetricsManager").GetComponent("startupMetricsManager");
		UnityScript.Lang.UnityRuntimeServices.Invoke(metricsManager, "UpdateStartupMetrics", new object[]
		{
			1
		}, typeof(MonoBehaviour));
	}
}
