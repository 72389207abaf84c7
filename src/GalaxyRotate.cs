/*
 * Turns the object about its local y axis at rotateSpeed degrees per second, in the negative
 * direction, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class GalaxyRotate : UnityEngine.MonoBehaviour
{
    
    public float rotateSpeed;
    
    public GalaxyRotate()
    {
    }
    
    public virtual void Update()
    {
        this.transform.Rotate(0, (-Time.deltaTime * this.rotateSpeed), 0);
    }
    
    public virtual void Main()
    {
    }
}
