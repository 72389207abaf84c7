using System.Collections;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class lightningStorm : MonoBehaviour
{
    public GameObject[] targets;
    public UnityScript.Lang.Array used = new UnityScript.Lang.Array();
    public GameObject[] submittedTrackers;
    public GameObject[] submittedTargets;
    public GameObject ship;
    // The material to assign to the particle generators
    public Material particleMaterial;
    // amount of segments in a zigzag, every segment adds a particle 
    public float zigs = 100f;
    // speed at which the NOISE travels - not of the entire lightning object
    public float speed = 1f;
    // scale of the NOISE
    public float scale = 1f;
    public float sizeOfParticlesMin;
    public float sizeOfParticlesMax;
    private Perlin noise;
    public float oneOverZigs;
    private Particle[] particles;
    private bool isActive;

    ControllerAsteroids3d controller;
    bool killIsOk;

    // Use this for initialization
    public virtual void Start()
    {
        noise = new Perlin();
        oneOverZigs = 1f / zigs;

        // controller
        controller = GameObject.Find("Controller").GetComponent<ControllerAsteroids3d>();
        ship = GameObject.Find("shipobj");
    }

    /// <summary>
    /// All three arrays are filled from the same scene query so their lengths match; the trackers
    /// and targets copies are then overwritten with new empty GameObjects, which submitPairs
    /// destroys.
    /// </summary>
    public virtual void getTargets()
    {
        targets = GameObject.FindGameObjectsWithTag("asteroid").Concat(GameObject.FindGameObjectsWithTag("killable")).ToArray();
        submittedTrackers = GameObject.FindGameObjectsWithTag("asteroid").Concat(GameObject.FindGameObjectsWithTag("killable")).ToArray();
        submittedTargets = GameObject.FindGameObjectsWithTag("asteroid").Concat(GameObject.FindGameObjectsWithTag("killable")).ToArray();

        for (int i = 0; i < targets.Length; i++)
        {
            // Pushes index values only; the array grows with every storm fired.
            used.Push(i);
            submittedTargets[i] = new GameObject();
            submittedTrackers[i] = new GameObject();
        }

    }

    /// <summary>
    /// Order matters: targets must exist before emitters attach, and kills start two seconds after
    /// the storm activates.
    /// </summary>
    public virtual void fireLightningStorm()
    {
        getTargets();
        createParticleSystems();
        createInitialPair();
        submitPairs();
        isActive = true;
        StartCoroutine(wait());
    }

    public virtual void createInitialPair()
    {
    }



    /// <summary>
    /// A lone target still gets an emitter; otherwise a target gets one once another distinct live
    /// target exists. The component check prevents duplicates.
    /// </summary>
    public virtual void createParticleSystems()
    {
        for (int i = 0; i < targets.Length; i++)
        {
            if (targets[i])
            {
                for (int v = 0; v < targets.Length; v++)
                {
                    if (targets.Length == 1 && !targets[i].GetComponent("EllipsoidParticleEmitter"))
                    {
                        attachEmitter(targets[i]);
                    }

                    if (targets[v] && targets[v] != targets[i] && targets[v] && !targets[i].GetComponent("EllipsoidParticleEmitter"))
                    {
                        attachEmitter(targets[i]);
                    }
                }

            }

        }
    }

    void attachEmitter(GameObject holder)
    {
        holder.AddComponent("EllipsoidParticleEmitter");
        holder.AddComponent(typeof(ParticleRenderer));
        holder.GetComponent<ParticleRenderer>().material = particleMaterial;
        holder.particleEmitter.emit = false;
        holder.particleEmitter.maxSize = sizeOfParticlesMax;
        holder.particleEmitter.minSize = sizeOfParticlesMin;
        // Emits exactly zigs particles once; createLightning then repositions them every frame.
        holder.particleEmitter.Emit((int)zigs);
    }



    public virtual void submitPairs()
    {

        for (int i = 0; i < targets.Length; i++)
        {

            //off by one to insure no sparks are bonded between themselves
            Destroy(submittedTrackers[i]);
            submittedTrackers[i] = targets[i];
            // Pairs each target with the next; the last index is clamped to itself, and
            // createLightning stretches that pair between one object's own position.
            int i2 = i + 1;
            if (i2 > (targets.Length - 1))
            {
                i2 = targets.Length - 1;
            }
            if (submittedTargets[i2] != targets[i2]) Destroy(submittedTargets[i2]);
            submittedTargets[i2] = targets[i2];


        }
        // The empty placeholders from getTargets go once the pairs replace them.
        if (submittedTargets.Length > 0 && submittedTargets[0] != targets[0]) Destroy(submittedTargets[0]);

    }


    public virtual void Update()
    {

        //very laggy!
        if (isActive)
        {
            for (int i = 0; i < targets.Length; i++)
            {

                //off by one to insure no sparks are bonded between themselves
                int i2 = i + 1;
                if (i2 > (targets.Length - 1))
                {
                    i2 = targets.Length - 1;
                }
                createLightning(targets[i], targets[i2]);

            }
        }

        // Set by wait after two seconds; cleared before starting so only one kill coroutine runs
        // per signal.
        if (killIsOk)
        {
            killIsOk = false;
            StartCoroutine(killAllMarked());
        }

    }

    public virtual IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);

        killIsOk = true;
    }

    /// <summary>
    /// Kills are spaced 0.11 s apart, e.g. ten targets take about 1.1 s.
    /// </summary>
    public virtual IEnumerator killAllMarked()
    {

        foreach (GameObject target in targets)
        {
            controller.StartCoroutine(controller.call(target));
            yield return new WaitForSeconds(0.11f);

        }

        killIsOk = false;

    }



    public virtual void createLightning(GameObject tracker, GameObject target)
    {
        if (target && tracker)
        {


            particles = tracker.particleEmitter.particles;

            // generate some noise for timebased offset
            if (noise == null)
                noise = new Perlin();
            // Different time multipliers per axis keep the noise offsets on x, y and z apart.
            float timex = Time.time * speed * 0.1365143f;
            float timey = Time.time * speed * 1.21688f;
            float timez = Time.time * speed * 2.5564f;

            for (int i = 0; i < particles.Length; i++)
            {
                // Particle i sits at fraction i/zigs from tracker to target; with zigs 100,
                // particle 50 is halfway.
                Vector3 position = Vector3.Lerp(tracker.transform.position, target.transform.position, oneOverZigs * i);
                Vector3 offset = new Vector3(noise.Noise(timex + position.x, timex + position.y, timex + position.z),
                    noise.Noise(timey + position.x, timey + position.y, timey + position.z),
                    noise.Noise(timez + position.x, timez + position.y, timez + position.z));

                // Offset scales with i/zigs, so the bolt is pinned at the tracker and wobbles more
                // toward the target.
                position += (offset * scale * (i * oneOverZigs));
                particles[i].position = position;
                //reset color and energy of particle which are consumed over time
                particles[i].color = Color.white;
                particles[i].energy = 1;

            }

            // Particles are a copy; writing back applies the changes.
            tracker.particleEmitter.particles = particles;
        }

    }

    

    

}
