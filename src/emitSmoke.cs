/*
 * Each frame turns the smoke emitter on or off from a flag that starts at 0.
 */
using UnityEngine;

[System.Serializable]
public class emitSmoke : MonoBehaviour
{
	public ParticleEmitter smokeEmitter;
	private int canEmitSmoke;

	public virtual void Update()
	{
		if (canEmitSmoke == 0)
		{
			smokeEmitter.emit = false;
		}
		else
		{
			smokeEmitter.emit = true;
		}
	}
	public virtual void startEmitter()
	{
		// Any nonzero value enables emission.
		canEmitSmoke = 1;
	}

	public virtual void stopEmitter()
	{
		canEmitSmoke = 0;
	}

}
