/*
 * Spawns floating mineral text in the colour matching a mineral type and sets what it says. The
 * "Core" types reuse the same three prefabs as the plain colours.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class mineralTextController : MonoBehaviour
{
	public GameObject blueMineralText;
	public GameObject greenMineralText;
	public GameObject redMineralText;
	GameObject newText;
	
	virtual public void  showTextAtPosition ( String type ,   Vector3 showAtPos ,   String showText   )
	{
		/* create the text and display it */
		if (type == "blue")
			newText = (GameObject) UnityEngine.Object.Instantiate(blueMineralText, showAtPos, transform.rotation);
			else if (type == "green")
				newText = (GameObject) UnityEngine.Object.Instantiate(greenMineralText, showAtPos, transform.rotation);
				else if (type == "red")
					newText = (GameObject) UnityEngine.Object.Instantiate(redMineralText, showAtPos, transform.rotation);
					
					else if (type == "blueCore")
						newText =  (GameObject) UnityEngine.Object.Instantiate(blueMineralText, showAtPos, transform.rotation);
					
					else if (type == "greenCore")
						newText =  (GameObject) UnityEngine.Object.Instantiate(greenMineralText, showAtPos, transform.rotation);
						
					else if (type == "redCore")
					 	newText =  (GameObject) UnityEngine.Object.Instantiate(redMineralText, showAtPos, transform.rotation);
					 
			// newText is a field kept between calls, so an unmatched type leaves it pointing at
			// the previous text, and that text's TextMesh is overwritten. On a first call with an
			// unmatched type it is still null and nothing happens.
			if (newText)
				RuntimeServices.SetProperty(newText.GetComponent("TextMesh"), "text", showText);
	}
}
