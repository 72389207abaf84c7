/*
 * Holds two public Transforms; its Update is empty.
 */
using UnityEngine;

[System.Serializable]
public class linerendererFollowObject : MonoBehaviour {

	public Transform locatingHelper1;
	public Transform locatingHelper2;

	public virtual void Update () {
	}
}
