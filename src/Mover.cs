/*
 * Sets the Rigidbody velocity once at start to Y-up times speed. Hurt is a public damage value
 * that defaults to 1.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
    public float speed;

    private Rigidbody rb;

    public int Hurt = 1;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.velocity = new Vector3(0, 1f, 0) * speed;
    }

    private void OnEnable()
    {
    }

    private void OnDestroy()
    {
    }
}
