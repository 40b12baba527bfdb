/*
 * Wraps static calls into the Android Java class AndroidUnityHelper for ads and analytics. Ad
 * results come back through AndroidCallBack and are forwarded to OnVideoPlayEnd. mJavaClass is
 * only created in Start, so the ad and event methods need Start to have run first.
 */
using UnityEngine;
using LitJson;
using System;

public class UnityAndroidHelper : MonoBehaviour
{

    public const string TAG_REWARD = "1";
    public const string TAG_NEW_INSERT = "2";
    public static string TAG = "UnityAndroidHelper-----";

    public AndroidJavaClass mJavaClass;

    public System.Action<int> OnVideoPlayEnd;

    #region "UnityAndroidHelper单例"
    static UnityAndroidHelper _instance = null;
    public static UnityAndroidHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("UnityAndroidHelper is null");
            }
            return _instance;
        }
    }
    void Awake() => _instance = this;
    #endregion

    void Start()
    {
        mJavaClass = new AndroidJavaClass("com.unity3d.player.AndroidUnityHelper");
        mJavaClass.CallStatic("unityOnStart");
    }


    //显示激励视频广告
    public void ShowRewardAd()
    {
        // The Java side is given a target object name, a method name and a tag, so the reply
        // reaches AndroidCallBack only on a GameObject named AndroidController.
        mJavaClass.CallStatic("showRewardAd", "AndroidController", "AndroidCallBack", TAG_REWARD);
    }

    /// <summary>
    /// 显示信息流
    /// </summary>
    public void ShowInfoAd()
    {
        GAEvent("impression_cardadvertise");
        mJavaClass.CallStatic("showInfoAd", UIAdsArea.AdsHeight);
    }

    /// <summary>
    /// 关闭信息流
    /// </summary>
    public void CloseInfoAd()
    {
        mJavaClass.CallStatic("closeInfoAd");
    }

    /// <summary>
    /// 展示全屏视频前贴第一视觉广告
    /// </summary>
    public void ShowNewInsertAd()
    {
        GAEvent("impression_new_cardadvertise");
        // Replies to this ad are addressed to a GameObject named MyCanvas instead.
        mJavaClass.CallStatic("showInsertAd", "MyCanvas", "AndroidCallBack", TAG_NEW_INSERT);
    }





    /// <summary>
    /// 上传GA事件
    /// </summary>
    /// <param name="eventKey">Event key.</param>
    public void GAEvent(string eventKey)
    {
        mJavaClass.CallStatic("uploadDataEvent", eventKey);
    }

    //安卓视频回调方法
    //result为String类型
    public void AndroidCallBack(string result)
    {
        // Expects at least three characters, with the tag at index 0 and a digit at index 2. "1,0"
        // gives tag 1 and result 0, and shorter strings throw.
        string firstValue = result.Substring(0, 1);
        string secondValue = result.Substring(2, 1);

        Debug.Log(TAG + "androidCallBack 回调收到的参数：result:" + result + ",第一个数：" + firstValue + ", 第二个数：" + secondValue);
        switch (firstValue)
        {
            case TAG_REWARD:
                Debug.LogError(firstValue + result);
                break;
            case TAG_NEW_INSERT:
                Debug.LogError(firstValue + result);
                break;
        }

        // Fires for every tag, including unknown ones, and passes the parsed digit.
        OnVideoPlayEnd?.Invoke(int.Parse(secondValue));
    }



}
