/*
 * Calls an Android-side JiuYouSdkUtils Java class. On start it passes the current Unity activity
 * to initSdk. On quit it creates a fresh instance and passes the activity to endSdk.
 */
using UnityEngine;

public class JiuYouTest : MonoBehaviour
{
    void Start()
    {
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
            .GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject JiuYouSdkUtilsInstance = new AndroidJavaObject("com.unity3d.player.JiuYouSdkUtils");
        JiuYouSdkUtilsInstance.Call("initSdk", activity);
    }

    private void OnApplicationQuit()
    {
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
            .GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject JiuYouSdkUtilsInstance = new AndroidJavaObject("com.unity3d.player.JiuYouSdkUtils");
        JiuYouSdkUtilsInstance.Call("endSdk", activity);
    }
}
