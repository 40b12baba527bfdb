/*
 * Schedules its own game object for destruction lifetime seconds after it starts.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
    public float lifetime;

    void Start()
    {
        Destroy(gameObject, lifetime);
    }
}
