using System;
using UnityEngine;

[Serializable]
public class Cubes : MonoBehaviour
{
    public CoolCube[] cubes;
    
    public virtual void OnRenderObject()
    {
        // An empty array means setup: the first render creates fifty cubes. Later renders only
        // spin them.
        if (cubes.Length == 0)
        {
            cubes = new CoolCube[50];
            for (int i = 0; i < cubes.Length; i++)
            {
                var o = GameObject.CreatePrimitive(PrimitiveType.Cube);
                var c = new CoolCube();
                c.t = o.transform;
                // Cubes start within six units of the world origin.
                c.t.position = UnityEngine.Random.insideUnitSphere*6;
                c.vel = UnityEngine.Random.insideUnitSphere*180;
                cubes[i] = c;
            }
        }
        else
        {
            for (int i = 0; i < cubes.Length; i++)
                cubes[i].t.Rotate(cubes[i].vel*Time.deltaTime);
        }
    }

    public virtual void Main()
    {
    }
}
