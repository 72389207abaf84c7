/*
 * On every frame, zeroes the x and z parts of the object's rotation quaternion, leaving only its y
 * and w parts.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepFlat : UnityEngine.MonoBehaviour
{
    
    public KeepFlat()
    {
    }
    
    public virtual void Update()
    {
        // transform.rotation returns a copy, so each change is written back before the next read.
        Quaternion rotation = this.transform.rotation;
        rotation.x = 0;
        this.transform.rotation = rotation;
        rotation = this.transform.rotation;
        rotation.z = 0;
        this.transform.rotation = rotation;
    }
    
    public virtual void Main()
    {
    }
}
