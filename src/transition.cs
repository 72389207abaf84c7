using UnityEngine;

[System.Serializable]
public class transition : MonoBehaviour
{
	private Vector3 start;
	private Vector3 end;
	private float timez = 10.0f;
	private float moveSpeed = 0.1f;
	private float lerpFactor = 0.0f;
	private GameObject objectToMove;
	public bool isActive = false;

	/// <summary>
	/// Stores the move and turns on per-frame movement from start; newTime is kept but translate
	/// does not use it.
	/// </summary>
	public virtual void transitionBetween(GameObject @object, Vector3 startPos, Vector3 endPos, float newTime)
	{
		print("called");
		objectToMove = @object;
		start = startPos;
		end = endPos;
		timez = newTime;
		lerpFactor = 0.0f;
		isActive = true;
	}

	public virtual void Update ()
	{
		if(isActive)
		{
			translate(objectToMove,start,end,timez);
			Debug.Log(start + " " + end + " " + Time.deltaTime);
		}
	}

	public virtual void translate(GameObject @object, Vector3 startPos, Vector3 endPos, float newTime)
	{
		// The lerp factor grows by Time.deltaTime * moveSpeed each frame, so the move takes 10
		// seconds; at 1 the object is put at end and the move stops.
		newTime = lerpFactor;
		newTime += Time.deltaTime * moveSpeed;
		lerpFactor = newTime;
		if (newTime < 1)
			@object.transform.position = Vector3.Lerp(startPos, endPos, newTime);
		else
		{
			@object.transform.position = endPos;
			isActive = false;
		}
	}
}
