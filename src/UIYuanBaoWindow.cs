/*
 * Pausing window that offers yuanbao for watching a reward ad. While enabled it holds
 * UnityAndroidHelper's video callback and the UIWindowShown hook that shows ads after its show
 * animation. A completed video credits UserInfo.YuanBaoValueToBeAdded, passes the amount to the
 * result panel and closes this window; a failed one shows an error notice.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIYuanBaoWindow : UIWindow
{
    [Header("红包元宝获取结果的面板")]
    public UIYuanBaoHongBaoResult UIYuanBaoHongBaoResult;
    public TextMeshProUGUI NoticeText;
    private UserInfo UserInfo;
    // Start is called before the first frame update
    void Start()
    {
        GameObject GameObj = GameObject.FindWithTag("GameController");
        if (GameObj != null)
        {
            // OnVideoPlayEnd depends on this lookup, so the GameController-tagged object must
            // exist.
            UserInfo = GameObj.GetComponent<UserInfo>();

        }
        if (GameObj == null)
        {
            Debug.Log("找不到 'MyGameController' 组件");
        }
    }
    public void OpenYuanBao()
    {
        UnityAndroidHelper.Instance.ShowRewardAd();
        UnityAndroidHelper.Instance.GAEvent("impression_perish_advertise");
    }
    public override void OnEnable()
    {
        base.OnEnable();
        NoticeText.text = "开启红包获得元宝，可提现";
        UnityAndroidHelper.Instance.OnVideoPlayEnd = null;
        UnityAndroidHelper.Instance.OnVideoPlayEnd = OnVideoPlayEnd;
        // Plain assignment, so only this window's ShowAds runs when the show animation ends.
        UIWindowShown.OnWindowShown = ShowAds;
    }
    private void ShowAds()
    {
        Debug.Log("showInfoAd被调用");
        UnityAndroidHelper.Instance.ShowInfoAd();
        UnityAndroidHelper.Instance.ShowNewInsertAd();
    }
    public override void OnDisable()
    {
        base.OnDisable();
        UnityAndroidHelper.Instance.CloseInfoAd();
        UnityAndroidHelper.Instance.OnVideoPlayEnd = null;
    }
    public void OnVideoPlayEnd(int res)
    {
        Debug.LogError(UnityAndroidHelper.TAG + "UIPropWindow:" + res.ToString());
        if (res == 1)
        {

            Debug.LogError(UnityAndroidHelper.TAG + "UIPropWindow:播放完成" + res.ToString());
            // The result panel is filled in before activation because its OnEnable reads these
            // fields.
            UIYuanBaoHongBaoResult.HongBaoOrYuanBao = HongBaoOrYuanBao.YuanBao;
            UIYuanBaoHongBaoResult.Value = UserInfo.YuanBaoValueToBeAdded;
            // Goes through the setter, which saves to PlayerPrefs and raises YuanBaoValueChange
            // for the HUD.
            UserInfo.YuanBaoValue += UserInfo.YuanBaoValueToBeAdded;
            UIYuanBaoHongBaoResult.gameObject.SetActive(true);
            // Activating the result panel paused the game before this OnDisable resumes it; the
            // panel's inherited Update then pauses it again.
            this.gameObject.SetActive(false);
            UnityAndroidHelper.Instance.GAEvent("perish_advertise_perfection");

        }
        else
        {
            Debug.LogError(UnityAndroidHelper.TAG + "UIPropWindow:播放失败" + res.ToString());
            NoticeText.text = "广告播放错误，奖励获取失败";

        }
    }

}
