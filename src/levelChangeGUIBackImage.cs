using UnityEngine;

[System.Serializable]
public class levelChangeGUIBackImage : MonoBehaviour
{
	private bool calledUpon;

	private bool drawImage;

	public UnityEngine.Texture2D backImage;

	public Vector2 levelChangeGUIBackImageOffset;

	private GameObject ship;

	public levelChangeGUIBackImage()
	{
		levelChangeGUIBackImageOffset = new Vector2(130, 87);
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
			// px bottom margin at any resolution; backImage must be assigned or this throws.
			GUI.Label(new Rect(levelChangeGUIBackImageOffset.x, Screen.height - backImage.height - levelChangeGUIBackImageOffset.y, backImage.width, backImage.height), backImage);
		}
	}

	public virtual void showImage(bool draw)
	{
		drawImage = draw;
	}
}
