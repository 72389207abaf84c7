using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gameStartupMetricsSignal : MonoBehaviour
{
	public new void Start()
	{
		object obj = GameObject.Find("StartupMetricsManager").GetComponent("startupMetricsManager");
		UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "UpdateStartupMetrics", new object[]
		{
			1
		}, typeof(MonoBehaviour));
	}
}
