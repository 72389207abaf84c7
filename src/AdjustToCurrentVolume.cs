/*
 * Every frame, reads the main volume from ControllerAsteroids3d on the object named Controller and
 * applies it to each AudioSource on this object and its children, except those on an object named
 * MusicStreamer. The sources are collected again each frame, so newly added ones are covered.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AdjustToCurrentVolume : MonoBehaviour
{
	private float currentVolume;

	private object audioList;

	public virtual void Update()
	{
		currentVolume = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(GameObject.Find("Controller").GetComponent(typeof(ControllerAsteroids3d)), "getMainVolume", new object[0], typeof(MonoBehaviour)));
		audioList = GetComponentsInChildren(typeof(AudioSource));
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(audioList);
		while (enumerator.MoveNext())
		{
			AudioSource audioSource = (AudioSource)enumerator.Current;
			if (audioSource.gameObject.name != "MusicStreamer")
			{
				audioSource.volume = currentVolume;
				UnityRuntimeServices.Update(enumerator, audioSource);
			}
		}
	}

	public virtual void Main()
	{
	}
}
