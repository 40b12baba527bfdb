/*
 * Gives the attached Rigidbody a random spin of up to tumble radians per second, once at start.
 */
using UnityEngine;
public class RandomRotator : MonoBehaviour
{

    public float tumble;
    private Rigidbody rb;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.angularVelocity = Random.insideUnitSphere * tumble;
    }
}
