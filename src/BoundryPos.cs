/*
 * Four float limits: x and y minimum and maximum, serializable.
 */
using UnityEngine;

[System.Serializable]
public class BoundryPos
{
    public float xMin, xMax, yMin, yMax;
}
