/*
 * Plain data: two ints, Level and Count, with no behaviour.
 */
using UnityEngine;

public struct PropCounts
{
    public int Level;
    public int Count;
}
