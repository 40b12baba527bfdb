/*
 * Deactivates its own game object whenever SetDisable is called.
 */
using UnityEngine;

public class UIBossWarn : MonoBehaviour
{
    public void SetDisable()
    {
        this.gameObject.SetActive(false);
    }
}
