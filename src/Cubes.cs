/*
 * Spawns fifty primitive cubes on the first render call, then spins each at its own rate on every
 * later call.
 */
using System;
using UnityEngine;

[Serializable]
public class Cubes : MonoBehaviour
{
    public CoolCube[] cubes;
    
    public virtual void OnRenderObject()
    {
        // An empty array triggers spawning, and once it is filled it is never empty again, so
        // spawning runs once.
        if (cubes.Length == 0)
        {
            cubes = new CoolCube[50];
            for (int i = 0; i < cubes.Length; i++)
            {
                var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                var coolCube = new CoolCube();
                coolCube.t = cube.transform;
                coolCube.t.position = UnityEngine.Random.insideUnitSphere*6;
                // Spin rate is in degrees per second, within 180 on each axis.
                coolCube.vel = UnityEngine.Random.insideUnitSphere*180;
                cubes[i] = coolCube;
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
