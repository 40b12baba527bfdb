/*
 * Destroys its game object once no camera renders it.
 */
using UnityEngine;

public class DestroyByInvisiable : MonoBehaviour
{
    public void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
