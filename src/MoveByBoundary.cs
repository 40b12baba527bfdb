/*
 * Recycles Enemy- and Prop-tagged objects that touch this trigger by moving them back to the spawn
 * line. It uses the spawnValues of the MyGameController found by tag in Start.
 */
using UnityEngine;

public class MoveByBoundary : MonoBehaviour
{
    private MyGameController gameController;

    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<MyGameController>();
        }
        if (gameControllerObject == null)
        {
            Debug.Log("找不到 'MyGameController' 组件");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("Prop"))
        {
            // X is random within ±spawnValues.x, while y and z are taken as they are. With
            // spawnValues of (6, 0, 16), x falls in [-6, 6].
            var pos = new Vector3(
                Random.Range(-gameController.spawnValues.x, gameController.spawnValues.x),
                gameController.spawnValues.y,
                gameController.spawnValues.z);
            other.gameObject.transform.position = pos;
        }
    }

}
