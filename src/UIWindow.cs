/*
 * Base for pop-up windows: enabling pauses the game and zeroes timeScale, Update pauses again
 * every frame, and disabling resumes without restoring timeScale.
 */
using UnityEngine;
public class UIWindow : MonoBehaviour
{
    public virtual void OnEnable()
    {
        Time.timeScale = 0;
        MyGameController.Instance.PauseGame();
    }
    public void Update()
    {
        MyGameController.Instance.PauseGame();
    }
    public virtual void OnDisable()
    {
        MyGameController.Instance.ResumeGame();
    }

}
