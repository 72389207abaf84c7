/*
 * On every frame, zeroes the x, y and z parts of the object's rotation quaternion, leaving only w,
 * so no turn is left.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepFromRotating : UnityEngine.MonoBehaviour
{
    
    public KeepFromRotating()
    {
    }
    
    public virtual void Update()
    {
        // transform.rotation returns a copy, so each change is written back before the next part
        // is read.
        Quaternion rotation = this.transform.rotation;
        rotation.x = 0;
        this.transform.rotation = rotation;
        rotation = this.transform.rotation;
        rotation.y = 0;
        this.transform.rotation = rotation;
        rotation = this.transform.rotation;
        rotation.z = 0;
        this.transform.rotation = rotation;
    }
    
    public virtual void Main()
    {
    }
}
