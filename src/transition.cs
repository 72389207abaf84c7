using UnityEngine;

[System.Serializable]
public class transition : MonoBehaviour
{
	private Vector3 start;
	private Vector3 end;
	private float timez = 10.0f;
	private float moveSpeed = 0.1f;
	private GameObject objectToMove;
	public bool isActive = false;

	/// <summary>
	/// Stores the move and turns on per-frame movement; newTime is kept but translate resets it
	/// each call.
	/// </summary>
	public virtual void transitionBetween(GameObject @object, Vector3 startPos, Vector3 endPos, float newTime)
	{
		print("called");
		objectToMove = @object;
		start = startPos;
		end = endPos;
		timez = newTime;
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
		// newTime is reset every call, so the lerp factor is only Time.deltaTime * moveSpeed,
		// about 0.0017 at 60 frames per second.
		newTime = 0.0f;
		newTime += Time.deltaTime * moveSpeed;
		if (newTime < 1)
			@object.transform.position = Vector3.Lerp(startPos, endPos, newTime);
		else
			newTime = 1;
	}
}
