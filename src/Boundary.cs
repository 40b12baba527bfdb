/*
 * Serializable minimum and maximum X and Z limits that can be edited in the Unity inspector.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public float xMin, xMax;
    public float zMin, zMax;
}
