/*
 * On trigger contact, spawns explosions and destroys both objects. It reports to the
 * MyGameController that Start finds by the GameController tag. Hitting the Player ends the game,
 * and any other collider adds scoreValue.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour
{
    public GameObject explosion;
    public GameObject playerExplosion;
    public int scoreValue;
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
    void OnTriggerEnter(Collider other)
    {
        // Contact with the Boundary volume or another Enemy returns early, leaving both objects
        // untouched and spawning nothing.
        if (other.CompareTag("Boundary") || other.CompareTag("Enemy"))
        {
            return;
        }
        if (explosion != null)
        {
            Instantiate(explosion, transform.position, transform.rotation);
        }

        if (other.CompareTag("Player"))
        {
            Instantiate(playerExplosion, other.transform.position, other.transform.rotation);
            gameController.GameOver();
        }
        else
        {
            Debug.Log(other.gameObject.name);
            // Any non-player collider scores. This uses the controller found in Start.
            gameController.AddScore(scoreValue);
        }

        Destroy(other.gameObject);
        Destroy(gameObject);
    }
}
