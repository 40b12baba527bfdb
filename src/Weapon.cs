/*
 * Plain data: four ints, Hurt, Speed, HurtKilld and SpeedKilld.
 */
using UnityEngine;

public struct Weapon
{
    public int Hurt;
    public int Speed;
    public int HurtKilld;
    public int SpeedKilld;
}
