/*
 * Holds the score, the progress bar and the level and weapon HUD text, and controls pausing and
 * the slow-down after a resume. Awake registers the instance and, if the previous run ended in
 * game over, restores the default static asteroid speeds. StartGameBtn and NextLevel hand control
 * to MyEnemyCreater, and LevelComplete forwards to OnLevelComplete. Resuming saves the static
 * speeds, sets them near zero and raises OnEnemySpeedChange so live asteroids re-apply them. After
 * 1.5 seconds it restores the speeds and re-enables the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyGameController : MonoBehaviour
{
    public Vector3 spawnValues;
    public TextMeshProUGUI  scoreText;
    public GameObject RestartObj;

    [Header("进度条")]
    public Slider ProgressSlider;
    [Header("剩余进度文案")]
    public TextMeshProUGUI ProgressText;

    [Header("关卡")]
    public TextMeshProUGUI LevelText;
    public TextMeshProUGUI LastLevelText;
    public TextMeshProUGUI NextLevelText;
    public TextMeshProUGUI WeaponLevelText;
    public TextMeshProUGUI WeaponSpeedText;
    public TextMeshProUGUI WeaponLevelProgressText;
    public TextMeshProUGUI WeaponSpeedProgressText;

    private int currentScore;
    /// <summary>
    /// Static fields survive SceneManager.LoadScene, so the flag set in GameOver is still visible
    /// to Awake after Restart reloads the scene.
    /// </summary>
    private static bool gameOver;
    public GameObject LogoObj;
    public GameObject LevelObj;
    public GameObject StartBtnObj;
    public GameObject WeaponInfoObj;
    public GameObject Player;
    public int TargetScore;
    public UserInfo UserInfo;
    public MyEnemyCreater MyEnemyCreater;

    public Action OnLevelComplete;

    public Action OnEnemySpeedDownStart;
    public Action OnEnemySpeedDownEnd;

    private static MyGameController _instance;

    /// <summary>
    /// When Awake has not yet run, Instance logs an error and returns null.
    /// </summary>
    public static MyGameController Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("MyGameController is null");
            }
            return _instance;
        }
    }


    private void Awake()
    {

        _instance = this;

        if (gameOver)
        {
            // 数值还原
            MyEnemyController.BigEnemySpeed = MyEnemyController.BigEnemySpeed_Default;
            MyEnemyController.MidEnemySpeed = MyEnemyController.MidEnemySpeed_Default;
            MyEnemyController.SmallEnemySpeed = MyEnemyController.SmallEnemySpeed_Default;

            gameOver = false;
        }
        IsPause = false;
    }

    void Start()
    {
        UnityAndroidHelper.Instance.GAEvent("startup");
        Application.targetFrameRate = 120;
        currentScore = 0;
        TargetScore = 100;
        UserInfo.LevelChange += OnLevelChange;
        UserInfo.ScoreChange += OnScoreChange;
        UpdateScore();
        // Fills the level labels at once instead of waiting for the first LevelChange event.
        OnLevelChange(UserInfo.Level);

        WeaponLevelText.text = "武器（Lv" + GameConfig.Instance.CurrentWeaponHurt.Hurt.ToString() + "）";
        WeaponSpeedText.text = "射速（Lv" + GameConfig.Instance.CurrentWeaponSpeed.Speed.ToString() + "）";
        WeaponLevelProgressText.text = UserInfo.Score.ToString() + "/" + GameConfig.Instance.NextWeaponHurt.HurtKilld.ToString();
        WeaponSpeedProgressText.text = UserInfo.Score.ToString() + "/" + GameConfig.Instance.NextWeaponSpeed.SpeedKilld.ToString();
    }

    /// <summary>
    /// 游戏失败按钮监听
    /// </summary>
    public void Restart()
    {
        // timeScale is global and persists across scene loads, so it is restored before reloading.
        Time.timeScale = 1; // 恢复时间流逝
        SceneManager.LoadScene(0);
        GC.Collect(); // 手动释放内存资源
        Resources.UnloadUnusedAssets(); // 卸载未使用到的资源
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGameBtn()
    {
        LogoObj.GetComponent<Animator>().enabled = true;
        LevelObj.GetComponent<Animator>().enabled = true;
        WeaponInfoObj.GetComponent<Animator>().enabled = true;

        StartBtnObj.SetActive(false);
        MyEnemyCreater.StartGame();
        Player.GetComponent<MyPlayerController>().enabled = true;
    }

    /// <summary>
    /// 进入下一关
    /// </summary>
    public void NextLevel()
    {
        // 重新生成敌机
        MyEnemyCreater.Start();
        Player.GetComponent<MyPlayerController>().enabled = true;
        StartCoroutine(DelayWave());
    }

    private System.Collections.IEnumerator DelayWave()
    {
        yield return new WaitForSeconds(1);
        MyEnemyCreater.StartGame();
    }

    // 暂停游戏
    public void PauseGame()
    {
        // Prevents pausing again while already paused or during the resume slow-down.
        if (IsPause)
        {
            return;
        }

        // WaitForSeconds uses scaled time, so ResumeGame restores timeScale before starting the
        // coroutine. DelayToResume changes no timeScale, so its delay only elapses while time is
        // running.
        Time.timeScale = 0;
        if (Player != null)
        {
            Player.GetComponent<MyPlayerController>().enabled = false;
        }

        IsPause = true;
    }

    /// <summary>
    /// 延迟恢复开始
    /// </summary>
    public void DelayToResume()
    {
        StartCoroutine(ResumeGameIEnumerator());
    }

    public IEnumerator ResumeGameIEnumerator()
    {
        EnemySpeedDown();
        // Setting IsPause here makes PauseGame ignore calls during the 1.5-second slow-down.
        IsPause = true;
        
        yield return new WaitForSeconds(1.5f);
        if (Player != null)
        {
            Player.GetComponent<MyPlayerController>().enabled = true;
        }

        EnemySpeedUp(); // 降速结束

        IsPause = false;
        
    }

    // 恢复游戏
    public void ResumeGame()
    {
        Time.timeScale = 1;
        StartCoroutine(ResumeGameIEnumerator());
    }

    /// <summary>
    /// 天体降速方法
    /// </summary>
    void EnemySpeedDown()
    {
        // 保存各类天体速度
        bigEnemySpeed = MyEnemyController.BigEnemySpeed;
        midEnemySpeed = MyEnemyController.MidEnemySpeed;
        smallEnemySpeed = MyEnemyController.SmallEnemySpeed;

        // 降速
        MyEnemyController.BigEnemySpeed = 0.01f;
        MyEnemyController.MidEnemySpeed = 0.01f;
        MyEnemyController.SmallEnemySpeed = 0.01f;
        OnEnemySpeedChange?.Invoke();
    }

    // 天体加速方法
    void EnemySpeedUp()
    {
        MyEnemyController.BigEnemySpeed = bigEnemySpeed;
        MyEnemyController.MidEnemySpeed = midEnemySpeed;
        MyEnemyController.SmallEnemySpeed = smallEnemySpeed;

        OnEnemySpeedChange?.Invoke();
    }

    /// <summary>
    /// 积分变动回调
    /// </summary>
    void UpdateScore()
    {
        scoreText.text = "得分: " + currentScore;

        // A score of 30 against a target of 120 gives 0.25, so the slider shows 0.25 and the text
        // reads "75%". Above 1, or when TargetScore is 0, the bar and text stay unchanged.
        float targetPercent = (float)currentScore / TargetScore;
        if (targetPercent <= 1)
        {
            ProgressSlider.value = targetPercent;
            ProgressText.text = (1-targetPercent).ToString("0%");
        }
       
      
    }

    #region RePlace
    public void OnLevelChange(int level)
    {
        LevelText.text = level.ToString();
        // Level 1 shows no previous level.
        LastLevelText.text = level == 1 ? "" : (level - 1).ToString();
        NextLevelText.text = (level + 1).ToString();
    }

    /// <summary>
    /// 改变积分方法
    /// </summary>
    /// <param name="value"></param>
    public void OnScoreChange(int value)
    {
        // The weapon labels are rebuilt from GameConfig and UserInfo.Score.
        WeaponLevelText.text = "武器（Lv" + GameConfig.Instance.CurrentWeaponHurt.Hurt.ToString() + "）";
        WeaponSpeedText.text = "射速（Lv" + GameConfig.Instance.CurrentWeaponSpeed.Speed.ToString() + "）";
        WeaponLevelProgressText.text = UserInfo.Score.ToString() + "/" + GameConfig.Instance.NextWeaponHurt.HurtKilld.ToString();
        WeaponSpeedProgressText.text = UserInfo.Score.ToString() + "/" + GameConfig.Instance.NextWeaponSpeed.SpeedKilld.ToString();
    }

    #endregion

    /// <summary>
    /// 敌机死亡记分
    /// </summary>
    /// <param name="value"></param>
    public void AddScore(int value)
    {
        currentScore += value ;
        UpdateScore();
    }

    /// <summary>
    /// 重置积分
    /// </summary>
    public void ResetScore()
    {
        currentScore = 0;
        UpdateScore();
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameOver()
    {
        // Only sets the flag and shows the restart UI; time and spawning continue.
        gameOver = true;
        RestartObj.SetActive(true);
        Debug.Log("GAME OVER");
    }

    /// <summary>
    /// 通关
    /// </summary>
    public void LevelComplete()
    {
        OnLevelComplete?.Invoke();
    }

    /// <summary>
    /// Snapshot of the static speeds taken by EnemySpeedDown.
    /// </summary>
    private float bigEnemySpeed;
    private float midEnemySpeed;
    private float smallEnemySpeed;

    /// <summary>
    /// Every live asteroid subscribes to this event and re-applies the static speeds when it fires.
    /// </summary>
    public Action OnEnemySpeedChange;
    public bool IsPause;
}
