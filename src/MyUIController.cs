/*
 * Connects game events to the in-game HUD. In Start it subscribes to currency and level red-packet
 * changes on UserInfo, to level completion on MyGameController and to boss arrival on
 * MyEnemyCreater. Each handler then either rewrites a text or activates a panel. The Escape key
 * opens the exit window, and the home and next-level buttons restore normal time before handing
 * control to MyGameController.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyUIController : MonoBehaviour
{
    public GameObject LevelCompleteObj;
    public GameObject BossWarnObj;
    public GameObject LevelProgressObj;

    public UserInfo UserInfo;
    public MyGameController MyGameController;
    public MyEnemyCreater MyEnemyCreater;

    public TextMeshProUGUI HongBaoText;
    public TextMeshProUGUI YuanBaoText;
    public TextMeshProUGUI LevelHongBaoText;

    public GameObject YuanBaoWindowObj;

    public GameObject ExitObj;
    // Start is called before the first frame update
    public void Start()
    {
        UserInfo.YuanBaoValueChange += OnYuanBaoValueChange;
        UserInfo.HongBaoValueChange += OnHongBaoValueChange;
        UserInfo.LevelHongBaoChange += OnLevelHongBaoValueChange;

        MyGameController.OnLevelComplete += OnLevelComplete;
        //设置初始值
        HongBaoText.text = UserInfo.Instance.HongBaoValue.ToString();
        YuanBaoText.text = UserInfo.Instance.YuanBaoValue.ToString();
        MyEnemyCreater.OnBossComing += OnBossComing;
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so this keeps activating the exit window,
        // which has no further effect once it is active.
        if (Input.GetKey(KeyCode.Escape))
        {
            ExitObj.gameObject.SetActive(true);
        }
    }

    public void OnGameStart()
    {
        LevelProgressObj.SetActive(true);
    }
    public void OnYuanBaoGet()
    {
        YuanBaoWindowObj.SetActive(true);
    }
    public void OnHongBaoValueChange(int value)
    {
        HongBaoText.text = value.ToString();
    }
    public void OnLevelHongBaoValueChange(int value)
    {
        LevelHongBaoText.text = value.ToString();
    }
    public void OnYuanBaoValueChange(int value)
    {
        YuanBaoText.text = value.ToString();
    }
    public void OnBossComing()
    {
        BossWarnObj.SetActive(true);
    }
    public void OnLevelComplete()
    {
        LevelCompleteObj.SetActive(true);
    }

    public void HomePageBtn()
    {
        // Windows derived from UIWindow set timeScale to 0 and leave it there, so it is reset
        // before leaving the level.
        Time.timeScale = 1;
        MyGameController.Restart();
    }

    public void NextLevelBtn()
    {
        Time.timeScale = 1;
        MyGameController.NextLevel();
    }
}
