using UnityEngine;

[System.Serializable]
public class LaserRaycastPoint : MonoBehaviour
{
    public static Vector3 hitPoint = new Vector3(0.0f, 0.0f, 0.0f);

	public static Vector3 GetMouseClickedPosition()
	{
		// The raycast only runs on the press frame; otherwise the last stored point is returned.
		if (Input.GetButtonDown("Fire Laser"))
		{
            RaycastHit hit;
            // When the ray hits nothing the previous hit point is kept.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
            {
                hitPoint = hit.point; //this part avoids having hitPoint lose value if left clicking off the game
            }
		}
		return hitPoint;
	}
}
