/*
 * Cash-out window that logs an analytics event and shows both balances with their worth at 10000
 * units per currency unit, so 25000 shows as 2.5.
 */
using TMPro;
using UnityEngine;

public class UITiXian : UIWindow
{
    public TextMeshProUGUI HongBaoValueText;
    public TextMeshProUGUI YuanBaoValueText;
    public override void OnEnable()
    {
        base.OnEnable();

        UnityAndroidHelper.Instance.GAEvent("click_takecash");
        HongBaoValueText.text = UserInfo.Instance.HongBaoValue + "≈" + (UserInfo.Instance.HongBaoValue / 10000f).ToString() + "元";
        YuanBaoValueText.text = UserInfo.Instance.YuanBaoValue + "≈" + (UserInfo.Instance.YuanBaoValue / 10000f).ToString() + "元";

    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
}
