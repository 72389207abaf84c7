/*
 * Draws a line from a javelin's start point to its target, once lightItUp has armed it with
 * targetsActive. While armed, it asks laserMarkerController for a new target when the current one
 * is gone. If the javelin is gone, or no new target is found, it calls oneMarkerLess on that
 * controller and destroys itself. Before lightItUp, Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class laserMarker : MonoBehaviour {
	
	Transform startPoint;
	Transform endPoint;
	LineRenderer line;
	GameObject target;
	GameObject javelin;
    /// <summary>
    /// Typed as object, so every use casts it back to GameObject.
    /// </summary>
    public object laserMarkerController;

    //prevent self-destruct when no targets found on map
    public bool targetsActive;

	// Use this for initialization
	public virtual void Start () {
		
		line = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));

        laserMarkerController = GameObject.Find("laserMarkerController");


	}
	
	// Update is called once per frame
	public virtual void Update () {

        if (targetsActive)
        {

            // Destroyed objects test false here. The final else is reached when the javelin and
            // target still exist but a transform is missing.
            if (target && startPoint && endPoint && javelin)
            {
                line.SetPosition(0, startPoint.position);
                line.SetPosition(1, endPoint.position);

            }
            else if (!javelin)
            {
                ((GameObject)laserMarkerController).GetComponent<laserMarkerController>().oneMarkerLess();
                Destroy(gameObject);
            }
            else if (!target)
            {
                // Only endPoint is changed; the line keeps starting at the javelin's startPoint.
                target = getNewTarget();
                if (target)
                    endPoint = target.transform;
                else
                {
                    ((GameObject)laserMarkerController).GetComponent<laserMarkerController>().oneMarkerLess();
                    Destroy(gameObject);
                }
            }
            else
            {
                ((GameObject)laserMarkerController).GetComponent<laserMarkerController>().oneMarkerLess();
                Destroy(gameObject);

            }
        }

	}

	public virtual GameObject getNewTarget () {
		// Sets the target field as well as returning it.
		target = (GameObject)((GameObject)laserMarkerController).GetComponent<laserMarkerController>().getNewTarget();
		return target;
	}

	//gets bool from javelin
	//javelin uses {lightItUp} to say whether it hit a potential target with sensing radius
	public virtual void lightItUp(Transform begin, Transform end, GameObject sentTarget, object missile){
		// Sets every field that Update's drawing branch checks, so the next frame draws the line.
		startPoint = begin;
		endPoint = end;
		target = sentTarget;
        targetsActive = true;
		javelin = (GameObject)missile;


	}


}
