/*
 * Turns the object by -1 degree about its Z axis each frame.
 */
using UnityEngine;
public class RandomRotatorScaler : MonoBehaviour
{

    private SpriteRenderer SpriteRenderer;

    void Start()
    {



    }
    void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, -1f));
    }
}
