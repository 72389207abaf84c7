/*
 * Each frame, after updates, turns this object to face the main camera if one exists.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAtCamera : MonoBehaviour
{
    public virtual void LateUpdate()
    {
        var cam = Camera.main;
        if (cam)
            transform.LookAt(cam.transform);
    }

    public virtual void Main()
    {
    }
}
