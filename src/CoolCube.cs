/*
 * Holds one spinning cube: its transform and its per-axis spin rate.
 */
using System;
using UnityEngine;

[Serializable]
public class CoolCube
{
    public Transform t;
    public Vector3 vel;
}
