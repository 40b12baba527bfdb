/*
 * Timed effect for one collected prop. Enabling the object applies the effect and reads its
 * duration from GameConfig. Update then drains the Logo fill while the game is not paused, and
 * when time runs out it reverts the effect and deactivates itself. UIPropStates re-enables it to
 * restart the timer.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPropTime : MonoBehaviour
{
    [Header("面板拖拽赋值")]
    public MyPlayerController MyPlayerController;
    [Header("面板拖拽赋值")]
    public MyGameController MyGameController;
    public PropType PropType;
    public Image Logo;
    private int lifeTime;
    private float countDown;

    #region 单例
    /// <summary>
    /// Each Awake overwrites this static, so Instance refers to the most recently awakened object.
    /// </summary>
    private static UIPropTime instance;
    public static UIPropTime Instance
    {
        get
        {
            if (null == instance)
            {
                Debug.LogError("'UIPropTime' is null");
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }
    private void Awake()
    {
        instance = this;
    }
    #endregion

    void OnEnable()
    {
        switch (PropType)
        {
            case PropType.AsteroidsSpeedDown:
                // Enemy speeds drop to 40% of their defaults, so a default of 5 becomes 2, and
                // OnEnemySpeedChange is raised for any listeners.
                MyEnemyController.BigEnemySpeed = MyEnemyController.BigEnemySpeed_Default * 0.4f;
                MyEnemyController.MidEnemySpeed = MyEnemyController.MidEnemySpeed_Default * 0.4f;
                MyEnemyController.SmallEnemySpeed = MyEnemyController.SmallEnemySpeed_Default * 0.4f;

                UIPropStates.Instance.OnEnemySpeedChange?.Invoke();
                break;
            case PropType.BulletSpeedUp:
                MyPlayerController.IsBulletSpeedUp = true;
                break;
            case PropType.BulletHurtUp:
                MyPlayerController.IsBulletHurtUp = true;
                break;
            case PropType.YuanBao:
                break;
            default:
                break;
        }
        // Resetting countDown here is what makes a re-enable restart the full duration.
        lifeTime = GameConfig.Instance.GetPropLifeTime(PropType);
        countDown = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // The timer is frozen while the game is paused, so open windows do not use up the effect's
        // time.
        if (MyGameController.IsPause)
        {
            return;
        }
        if (countDown <= lifeTime)
        {
            countDown += Time.deltaTime;
            // The fill runs from 1 down to 0; with a lifeTime of 10, 2.5 seconds in gives 0.75.
            Logo.fillAmount = 1 - (countDown / lifeTime);
        }
        else
        {
            switch (PropType)
            {
                case PropType.AsteroidsSpeedDown:
                    // Restores the default speeds outright, whatever speeds were set in the
                    // meantime.
                    MyEnemyController.BigEnemySpeed = MyEnemyController.BigEnemySpeed_Default;
                    MyEnemyController.MidEnemySpeed = MyEnemyController.MidEnemySpeed_Default;
                    MyEnemyController.SmallEnemySpeed = MyEnemyController.SmallEnemySpeed_Default;
                    UIPropStates.Instance.OnEnemySpeedChange?.Invoke();

                    break;
                case PropType.BulletSpeedUp:
                    MyPlayerController.IsBulletSpeedUp = false;
                    break;
                case PropType.BulletHurtUp:
                    MyPlayerController.IsBulletHurtUp = false;
                    break;
                case PropType.YuanBao:
                    break;
                default:
                    break;
            }

            // Deactivating stops Update; the next pickup re-enables the object through
            // UIPropStates.
            this.gameObject.SetActive(false);
        }

    }



}
