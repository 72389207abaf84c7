/*
 * Fades a GUITexture in, holds it for two seconds, then fades it out. Each fade is optional.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GuiTextureFade : MonoBehaviour {

	public GUITexture guiObject;
	public float fadeTime	 = 1.0f;
	public bool doFadeIn	 = true;
	public bool doFadeOut = true;
	
	public IEnumerator Start() {
		if(doFadeIn)
			yield return StartCoroutine(FadeGUITexture(guiObject, fadeTime, Fade.In));
	
		yield return new WaitForSeconds(2);
	
		if(doFadeOut)
			yield return StartCoroutine(FadeGUITexture(guiObject, fadeTime, Fade.Out));
	}
	
	
	public IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType) {
		float start	= fadeType == Fade.In ? 0.0f : 1.0f;
		float end		= fadeType == Fade.In ? 1.0f : 0.0f;
		// i is the fade progress from 0 to 1. For example, with a fadeTime of 1 at 60 frames per
		// second, i rises by about 0.0167 per frame, so a fade takes about 60 frames.
		float i		= 0.0f;
		float step	= 1.0f/timer;
		
		while(i < 1.0f) {
			i	+= step * Time.deltaTime;
			Color col	= guiObject.color;
			// Mathf.Lerp clamps i to 1, and the 0.5 factor caps alpha at half. A fade-in therefore
			// ends at 0.5, not at 1.
			col.a	= Mathf.Lerp(start, end, i)*0.5f;
			guiObject.color = col;
			yield return null;
		}
	}
}
