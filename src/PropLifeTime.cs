/*
 * Plain data: a Type string paired with whole Seconds.
 */
using UnityEngine;

public struct PropLifeTime
{
    public string Type;
    public int Seconds;
}
