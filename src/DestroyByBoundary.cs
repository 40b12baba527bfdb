/*
 * Destroys anything that leaves this trigger volume, except objects tagged Enemy.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag != "Enemy")
        {
            Destroy(other.gameObject);
        }
    }
}
