/*
 * Pausing result window that shows an awarded amount with the red-packet or yuanbao logo and
 * notice, shows ads after a one-second wait and closes the info ad when hidden.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class UIYuanBaoHongBaoResult : UIWindow
{
    /// <summary>
    /// Value and HongBaoOrYuanBao must be set before the object is activated, because OnEnable
    /// reads them only once.
    /// </summary>
    public int Value;
    public HongBaoOrYuanBao HongBaoOrYuanBao;
    public TextMeshProUGUI ValueText;
    public TextMeshProUGUI NoticeText;
    public Image Logo;
    public Sprite HongBaoLogo;
    public Sprite YuanBaoLogo;
    public override void OnEnable()
    {
        base.OnEnable();
        ValueText.text = Value.ToString();
        // Any other enum value leaves the previous logo and notice in place.
        switch (HongBaoOrYuanBao)
        {
            case HongBaoOrYuanBao.YuanBao:
                Logo.sprite = YuanBaoLogo;
                NoticeText.text = "元宝券可用于提现";
                break;
            case HongBaoOrYuanBao.HongBao:
                Logo.sprite = HongBaoLogo;
                NoticeText.text = "红包券可用于提现";
                break;

        }
        // Reads only the inspector-set or caller-set fields above, so nothing here depends on
        // UserInfo.
        StartCoroutine(DelayShowAds());
    }

    IEnumerator DelayShowAds()
    {
        yield return new WaitForSeconds(1f);
        UnityAndroidHelper.Instance.ShowInfoAd();
        UnityAndroidHelper.Instance.ShowNewInsertAd();
    }
    public override void OnDisable()
    {
        base.OnDisable();
        UnityAndroidHelper.Instance.CloseInfoAd();
    }

}
