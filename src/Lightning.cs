/*
 * Draws a short-lived bundle of electric bolts with one LineRenderer and optional legacy particle
 * emitters. Awake rolls a random number of bolts and schedules the object's destruction. Each bolt
 * gets its own origin, drifting ray direction, lifetime and range. Each Update random-walks the
 * object, then rebuilds the line from scratch: every live bolt whose ray hits something appends an
 * out-and-back zigzag and emits sparks near the hit. The per-bolt arrays are indexed in parallel
 * and sized once in Awake.
 */
using UnityEngine;
using System.Collections;

public class Lightning : MonoBehaviour
{
	public LineRenderer line;
	public ParticleEmitter[] particleEffects = null;
	public bool emit = true;
	public bool stopOnNoParent = false;
	public float myRandomMovement;
	public float followAmount;
	
	public float countMin;
	public float countMax;
	public float lifetimeMin;
	public float lifetimeMax;
	public float downProbability;
	public float minVelocity;
	public float maxVelocity;
	public float rangeMin;
	public float rangeMax;
	public float vertexDistance;
	public float vetexWander;
	public float textureStretch;
	public float particleHitNormalVelocity;
	
	private Vector3 myVelocity;
	private Vector3 myAcceleration;
	
	private int count = 0;
	private Vector3[] positions;
	private Vector3[] directions;
	private Vector3[] velocities;
	private float[] lifetimes;
	private float[] ranges;
	
	private RaycastHit hit;
	
	void Awake ()
	{
		// The cast truncates toward zero, so countMin 3 and countMax 6 mostly give 3, 4 or 5
		// bolts.
		count = (int)Random.Range(countMin, countMax);
		positions = new Vector3[count];
		directions = new Vector3[count];
		velocities = new Vector3[count];
		lifetimes = new float[count];
		ranges = new float[count];
		
		for(int i = 0; i < count; i++)
		{
			positions[i] = transform.position;
			Vector3 direction = Random.insideUnitSphere;
			// downProbability weights the random direction toward the object's local down, so
			// larger values aim more bolts downward.
			direction += transform.TransformDirection(Vector3.down) * downProbability;
			directions[i] = direction;
			// Velocity roughly opposes the starting direction, so Update bends each ray back
			// against where it first pointed.
			velocities[i] = (-direction + Random.insideUnitSphere) * Random.Range(minVelocity, maxVelocity);
			lifetimes[i] = Random.Range(lifetimeMin, lifetimeMax);
			ranges[i] = Random.Range(rangeMin, rangeMax);
			
		}
		StartCoroutine(KillLater());
	}

	public IEnumerator KillLater ()
	{
		// Waits lifetimeMax because every bolt's lifetime is at most that value, so all bolts have
		// expired first.
		yield return new WaitForSeconds(lifetimeMax);
		Destroy(gameObject);
	}
	
	
	void Update ()
	{
		// Once the parent is gone, emit stays off for good. After that a bolt only snaps or draws
		// while its origin lies more than 0.1 from the object.
		if (emit && stopOnNoParent && !transform.parent) emit = false;
		// Noise accumulates in acceleration rather than velocity, so the object drifts smoothly
		// and gathers speed over time.
		myAcceleration += Random.insideUnitSphere * myRandomMovement * Time.deltaTime;
		myVelocity += myAcceleration * Time.deltaTime;
		transform.position += myVelocity * Time.deltaTime;
		float totalDist = 0;
		
		int index = 0;
		// The line is rebuilt from zero every frame, and vertices exist only for bolts whose ray
		// hits something this frame.
		line.SetVertexCount(0);
		Vector3 bendPoint = new Vector3();
		for(int i = 0; i < count; i++)
		{
			lifetimes[i] -= Time.deltaTime;
			// Expired bolts are skipped but stay in the arrays; count never shrinks.
			if(lifetimes[i] <= 0) continue;
			//UpdatePos
			if (emit || Vector3.Distance(positions[i], transform.position) > 0.1f)
			if (followAmount * Time.deltaTime > Random.value)
			positions[i] = transform.position;
			
			// Direction is not normalised, so its length grows or shrinks as velocity is added.
			directions[i] = directions[i] + velocities[i] * Time.deltaTime;
			// Spawn Lightning
			if (emit || Vector3.Distance(positions[i], transform.position) > 0.1f)
			if (Physics.Raycast(positions[i], directions[i], out hit, ranges[i]))
			{
				// The distance is doubled because the line covers each ray twice, out and back;
				// the sum sets the texture tiling at the end.
				totalDist += hit.distance * 2;
				float verts = Mathf.Round(hit.distance/vertexDistance);
				// Main Position
				index++;
				int iNew = index;
				// Appends one origin vertex plus verts*2 bend vertices. For example, hit.distance
				// 5 and vertexDistance 1 on an empty line give verts 5, iNew 1 and index 11, with
				// the origin at slot 0, the outbound points at slots 1 to 5 and the return points
				// at slots 10 down to 6.
				index += (int)(verts * 2);
				line.SetVertexCount(index);
				line.SetPosition(iNew-1, positions[i] + Random.onUnitSphere * 0.01f);
				
				
				int outIndex = iNew;
				// outIndex fills the outbound half forward and backIndex fills the return half
				// backward, so the line travels to the hit and retraces its way back.
				float backIndex = iNew + verts * 2;
				
				for(int a = 0; a < verts; a++)
				{
					float pct = (float)(a+1)/verts;
					bendPoint = Vector3.Lerp(positions[i], hit.point, pct) + Random.insideUnitSphere * vetexWander;
					// The 0.01 jitter keeps the outbound and return copies of a bend point from
					// lying exactly on top of each other.
					line.SetPosition(outIndex, bendPoint + Random.onUnitSphere * 0.01f);
					line.SetPosition((int)(backIndex-1), bendPoint + Random.onUnitSphere * 0.01f);
					outIndex++;
					backIndex--;
				}
				
				for(int j = 0; j < particleEffects.Length; j++)
				{
					if (!particleEffects[j]) continue;
					// Spawn particles at ray
					ParticleEmitter ps = particleEffects[j];
					float emCount = Random.Range(ps.minEmission * Time.deltaTime, ps.maxEmission * Time.deltaTime);
					
					// emCount is fractional and compared as k < emCount, so 2.4 emits 3 particles
					// and any positive value emits at least one.
					for(int k = 0; k < emCount; k++)
					{
						Vector3 velocity = hit.normal * particleHitNormalVelocity +
							new Vector3(Random.Range(-ps.rndVelocity.x / 2, ps.rndVelocity.x / 2), Random.Range(-ps.rndVelocity.y / 2, ps.rndVelocity.y / 2), Random.Range(-ps.rndVelocity.z / 2, ps.rndVelocity.z / 2));
						float size = Random.Range(ps.minSize, ps.maxSize);
						float energy = Random.Range(ps.minEnergy, ps.maxEnergy);
						// Particles spawn at bendPoint, the last bend point nearest the hit; with
						// verts of 0 this is the previous bolt's point or the origin.
						ps.Emit(bendPoint, velocity, size, energy, Color.white);
					}
				}
				
			}
		}
		// Sets the horizontal texture tiling from the total drawn length, so the texture repeats
		// once per textureStretch units.
		float dist = totalDist / textureStretch;
		Vector2 textureScale = line.renderer.material.mainTextureScale;
		textureScale.x = dist;
		line.renderer.material.mainTextureScale = textureScale;
	}
}
