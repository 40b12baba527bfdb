/*
 * Runs the level-complete screen and its red-packet reward. Enabling it stops player control,
 * resets to the ready panel, shows the level reward and the ad bonus, takes over
 * UnityAndroidHelper's video callback and schedules ads. OpenRedPocketBtn plays a reward ad. A
 * finished video reveals the red-packet panel and credits the bonus; any other result goes to the
 * next-level panel, which moves the level reward into the saved total.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UILevelComplete : MonoBehaviour
{
    public enum WindowType
    {
        LevelComplate,
        TimeRepeat,
    }

    public GameObject HongBaoPannel;
    public GameObject LevelHongBaoReadyPannel;
    public GameObject NextLevelPannel;

    public TextMeshProUGUI AdHongBaoValueText;
    public TextMeshProUGUI TongGuanHongBaoValueText;
    public UILevelComplete.WindowType windowType;
    public MyPlayerController MyPlayerController;
    public MyGameController MyGameController;

    void Start()
    {
        // Falls back to the object tagged Player and to the game controller when either reference
        // is left unassigned in the inspector.
        if (MyPlayerController == null || MyGameController == null)
        {
            GameObject PlayerGameObj = GameObject.FindWithTag("Player");
            if (PlayerGameObj != null && MyPlayerController == null)
            {
                MyPlayerController = PlayerGameObj.GetComponent<MyPlayerController>();
            }
            if (MyGameController == null)
            {
                // Inside this class the name resolves to the static MyGameController.Instance,
                // because the field shares its type's name.
                MyGameController = MyGameController.Instance;
            }
            if (MyPlayerController == null)
            {
                Debug.Log("找不到 'MyPlayerController' 组件");
            }
            if (MyGameController == null)
            {
                Debug.Log("找不到 'MyGameController' 组件");
            }
        }

    }
    public void OnEnable()
    {
        if (MyPlayerController != null)
        {
            // Disabling the MyPlayerController component stops its Update callbacks while this
            // screen is shown.
            MyPlayerController.enabled = false;
        }
        LevelHongBaoReadyPannel.SetActive(true);
        HongBaoPannel.SetActive(false);
        NextLevelPannel.SetActive(false);
        TongGuanHongBaoValueText.text = UserInfo.Instance.LevelHongBaoValue.ToString();
        // Shows the same bonus that AddAdHongBaoValue later credits, both computed by
        // HongBaoConfig.EnemyHongBaoValue(1).
        AdHongBaoValueText.text = "+" + HongBaoConfig.EnemyHongBaoValue(1).ToString();
        // Plain assignment replaces any handler another window registered, so the reward-ad result
        // reaches only this screen.
        UnityAndroidHelper.Instance.OnVideoPlayEnd = OnVideoPlayEnd;
        StartCoroutine(DelayShowAds());
    }

    IEnumerator DelayShowAds()
    {
        // WaitForSeconds counts scaled time, so the delay is measured in game time.
        yield return new WaitForSeconds(1f);
        UnityAndroidHelper.Instance.ShowInfoAd();
        UnityAndroidHelper.Instance.ShowNewInsertAd();
    }

    public void OnDisable()
    {
        UnityAndroidHelper.Instance.OnVideoPlayEnd -= OnVideoPlayEnd;
        UnityAndroidHelper.Instance.CloseInfoAd();
        // Clearing the callback leaves no handler pointing at this disabled screen when a later ad
        // finishes.
        UnityAndroidHelper.Instance.OnVideoPlayEnd = null;
    }

    public void OpenRedPocketBtn()
    {
        // The ad's outcome arrives later through OnVideoPlayEnd, not as a return value.
        UnityAndroidHelper.Instance.ShowRewardAd();
        UnityAndroidHelper.Instance.GAEvent("impression_pass_advertise");
    }

    public void HomePageBtn()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void NextLevelBtn()
    {
        Time.timeScale = 1;
        this.MyGameController.NextLevel();
    }

    public void AddAdHongBaoValue()
    {
        UserInfo.Instance.HongBaoValue += HongBaoConfig.EnemyHongBaoValue(1);
    }

    public void AddTongGuanHongBaoValue()
    {
        // Moves the pending level reward into the saved total and zeroes it: 500 saved plus 120
        // pending becomes 620 with 0 pending. Both setters raise change events that refresh the
        // HUD texts.
        UserInfo.Instance.HongBaoValue += UserInfo.Instance.LevelHongBaoValue;
        UserInfo.Instance.LevelHongBaoValue = 0;
    }


    public void OnVideoPlayEnd(int res)
    {
        // A result of 1 means the reward video finished; any other code skips the ad bonus and
        // goes straight to the next-level panel.
        if (res == 1)
        {
            LevelHongBaoReadyPannel.SetActive(false);
            HongBaoPannel.SetActive(true);
            UnityAndroidHelper.Instance.GAEvent("pass_advertise_perfection");
            AddAdHongBaoValue();
        }
        else
        {
            ShowNextLevelPannel();

        }
    }

    public void ShowNextLevelPannel()
    {
        LevelHongBaoReadyPannel.SetActive(false);
        HongBaoPannel.SetActive(false);
        // A second call adds nothing, because the pending level reward is zeroed the first time.
        AddTongGuanHongBaoValue();
        NextLevelPannel.SetActive(true);
    }
}
