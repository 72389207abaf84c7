/*
 * Each frame moves a LineRenderer's two points onto the start and end transforms passed to
 * setDrawPoints. The object destroys itself when that check fails.
 */
using UnityEngine;

[System.Serializable]
public class beamStartToEnd : MonoBehaviour
{
	public dynamic startPoint;
	public dynamic endPoint;
	public dynamic line;

	public virtual void Update()
	{
		if (startPoint && endPoint)
		{
			line.SetPosition(0, startPoint.position);
			line.SetPosition(1, endPoint.position);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public virtual void Start()
	{
        // Update reads this line, so Start has to set it before the line is drawn.
        line = GetComponent(typeof(LineRenderer)) as LineRenderer;
	}

	public virtual void setDrawPoints(Transform start, Transform end)
	{
		startPoint = start;
		endPoint = end;

	}
}
