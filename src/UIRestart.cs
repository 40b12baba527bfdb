/*
 * Restart window whose only behaviour is the pausing inherited from UIWindow.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
public class UIRestart : UIWindow
{

}
