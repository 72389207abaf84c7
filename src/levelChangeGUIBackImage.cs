using UnityEngine;

[System.Serializable]
public class levelChangeGUIBackImage : MonoBehaviour
{
	private bool calledUpon;

	private bool drawImage;

	public UnityEngine.Texture2D jx;

	public Vector2 levelChangeGUIBackImageOffset;

	private GameObject ship;

	public levelChangeGUIBackImage()
	{
		levelChangeGUIBackImageOffset = new Vector2((float)130, (float)87);
	}

	public virtual void Start()
	{
		ship = GameObject.Find("shipobj");
	}

	public virtual void OnGUI()
	{
		// Draws nothing while the ship object is missing, even if showImage(true) was called.
		if (ship && drawImage)
		{
			GUI.depth = 2;
			// The Y position is measured from the bottom of the screen, so the image keeps an 87
			// px bottom margin at any resolution; jx must be assigned or this throws.
			GUI.Label(new Rect(levelChangeGUIBackImageOffset.x, Screen.height - jx.height - levelChangeGUIBackImageOffset.y, jx.width, jx.height), jx);
		}
	}

	public virtual void showImage(bool draw)
	{
		drawImage = draw;
	}
}
