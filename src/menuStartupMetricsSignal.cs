/*
 * On start, calls UpdateMenuStartupMetrics with 1 on the StartupMetricsManager object's component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menuStartupMetricsSignal : MonoBehaviour
{
	public new void Start()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("StartupMetricsManager").GetComponent("startupMetricsManager"), "UpdateMenuStartupMetrics", new object[]
		{
			1
		}, typeof(MonoBehaviour));
	}
}
