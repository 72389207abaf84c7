/*
 * Animates this object's uniform scale between minSize and maxSize and can fade its first
 * material's alpha along with it. Update advances a clock by pulseSpeed per second and calls
 * pulse, which maps the clock to a size using the active style and passes it to setSize.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Pulsator : MonoBehaviour
{
	public bool pulsate;

	public float maxSize;

	public float minSize;

	public float pulseSpeed;

	public bool doPingPong;

	public bool doRepeat;

	public bool doRepeatOutwards;

	public bool doFade;

	private float timeSinceStart;

	private float alpha;

	private float size;

	public Pulsator()
	{
		pulsate = true;
		maxSize = 15f;
		minSize = 8f;
		pulseSpeed = 10f;
		doPingPong = true;
		doFade = true;
		alpha = 0.1f;
	}

	public virtual void Start()
	{
		this.setSize(minSize);
	}

	public virtual void Update()
	{
		this.timeSinceStart += Time.deltaTime * this.pulseSpeed;
		if (this.pulsate)
		{
			this.pulse();
		}
	}

	public virtual void doPulsations(bool doIt)
	{
		this.pulsate = doIt;
	}

	public virtual void fadeInAndOut(bool yes)
	{
		this.doFade = yes;
	}

	public virtual void setPulseSpeed(float speed)
	{
		this.pulseSpeed = speed;
	}

	public virtual void doPingPongStyle()
	{
		doPingPong = true;
		doRepeat = false;
	}

	public virtual void doRepeatStyle()
	{
		doPingPong = false;
		doRepeat = true;
	}

	public virtual void doRepeatOutwardsStyle()
	{
		doRepeatOutwards = true;
		doPingPong = false;
		doRepeat = false;
	}

	public virtual void setMaxSize(float newMax)
	{
		this.maxSize = newMax;
	}

	public virtual void setMinSize(float newMin)
	{
		this.minSize = newMin;
	}

	private void pulse()
	{
		if (this.doPingPong)
		{
			// With the defaults 8 and 15, PingPong yields 0..7 and back, so the scale swings 8 →
			// 15 → 8.
			this.size = Mathf.PingPong(this.timeSinceStart, this.maxSize - this.minSize) + this.minSize;
			this.setSize(this.size);
		}
		else if (this.doRepeat)
		{
			// Sawtooth 8 → 15 that snaps back; setSize mirrors it, so the visible scale shrinks
			// from 15 to 8.
			this.size = Mathf.Repeat(this.timeSinceStart, this.maxSize - this.minSize) + this.minSize;
			this.setSize(this.size);
		}
		else if (this.doRepeatOutwards)
		{
			this.size = Mathf.Repeat(this.timeSinceStart, this.maxSize - this.minSize) + this.minSize;
			this.setSize(this.size);
		}
		if (this.doFade)
		{
			// Alpha is measured in half-ranges: in ping-pong it rises from 0 at minSize to 2 at
			// maxSize, while repeat style peaks at the midpoint, e.g. size 13 gives 2 / 3.5 ≈
			// 0.57.
			float c = (this.maxSize - this.minSize) / 2;
			if (this.size <= this.minSize + c || !this.doRepeat)
			{
				this.alpha = (this.size - this.minSize) / c;
			}
			else
			{
				this.alpha = Mathf.Abs(this.size - this.maxSize) / c;
			}
			object material = RuntimeServices.GetSlice(this.gameObject.GetComponent("MeshRenderer"), "materials", new object[1] { 0 });
			object color = UnityRuntimeServices.GetProperty(material, "color");
			RuntimeServices.SetProperty(color, "a", this.alpha);
			// Color is a value type, so the changed copy is written back to the material and the
			// material back into the materials array.
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {
				new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(material, "color", color), 
				new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(UnityRuntimeServices.GetProperty(this.gameObject.GetComponent("MeshRenderer"), "materials"), 0, material)
			});
		}
	}

	private void setSize(float newSize)
	{
		if (this.doRepeat)
		{
			// Mirrors the size within the range, e.g. 9 becomes 15 - 9 + 8 = 14.
			newSize = this.maxSize - newSize + this.minSize;
		}
		this.transform.localScale = new Vector3(newSize, newSize, newSize);
	}
}
