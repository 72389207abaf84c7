/*
 * Tints the object's first material red at start and, while doFade is on, swings its alpha back
 * and forth between minAlpha and maxAlpha at a speed set by fadeSpeed. The setters change the
 * flag, speed and bounds at any time, and Update uses them on its next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInAndOut : UnityEngine.MonoBehaviour
{
    private float timeSinceStart;
    
    public float alpha;
    
    public bool doFade;
    
    public float fadeSpeed;
    
    public float maxAlpha;
    
    public float minAlpha;
    
    public FadeInAndOut()
    {
        this.alpha = 1;
        this.fadeSpeed = 5;
        this.maxAlpha = 1;
    }
    
    public virtual void Start()
    {
        // Sets r, g and b one at a time, writing each back, and leaves alpha unchanged.
        Color color = this.GetComponent<Renderer>().materials[0].color;
        color.r = 1;
        this.GetComponent<Renderer>().materials[0].color = color;
        color = this.GetComponent<Renderer>().materials[0].color;
        color.g = 0;
        this.GetComponent<Renderer>().materials[0].color = color;
        color = this.GetComponent<Renderer>().materials[0].color;
        color.b = 0;
        this.GetComponent<Renderer>().materials[0].color = color;
    }
    
    public virtual void Update()
    {
        // The clock runs even while fading is off, so turning fading on resumes mid-cycle.
        this.timeSinceStart += Time.deltaTime * this.fadeSpeed;
        if (this.doFade)
        {
            // Example: min 0.2, max 1 and clock 1.0 give PingPong 0.6, so alpha is 0.8; with the
            // defaults a full cycle takes 0.4 s.
            this.alpha = (Mathf.PingPong(this.timeSinceStart, (this.maxAlpha - this.minAlpha))) + this.minAlpha;
            Color color = this.GetComponent<Renderer>().materials[0].color;
            color.a = this.alpha;
            this.GetComponent<Renderer>().materials[0].color = color;
        }
    }
    
    public virtual void fadeInAndOut(bool yes)
    {
        this.doFade = yes;
    }
    
    public virtual void setFadeSpeed(float newSpeed)
    {
        this.fadeSpeed = newSpeed;
    }
    
    public virtual void setMaxAlpha(float newMax)
    {
        this.maxAlpha = newMax;
    }
    
    public virtual void setMinAlpha(float newMin)
    {
        this.minAlpha = newMin;
    }
    
    public virtual void Main()
    {
    }
}
