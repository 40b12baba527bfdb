/*
 * Pausing exit window that logs a shutdown event, then quits the application.
 */
using UnityEngine;

public class UIExit : UIWindow
{
    public void ExitGame()
    {
        UnityAndroidHelper.Instance.GAEvent("shutdown");
        Application.Quit();
    }
}
