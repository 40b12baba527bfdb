/*
 * Scene-wide singleton that restarts the countdown indicator for a collected prop and carries the
 * OnEnemySpeedChange notification that the countdown scripts raise when enemy speeds change.
 */
using UnityEngine;
public class UIPropStates : MonoBehaviour
{
    [Header("道具状态倒计时，顺序：天体降速、射速增强、火力增强")]
    public GameObject[] PropStatesUI;
    #region 单例
    private static UIPropStates instance;
    public static UIPropStates Instance
    {
        get
        {
            // Logs an error but still returns null when no instance has run Awake yet.
            if (null == instance)
            {
                Debug.LogError("UIPropStates is null");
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

    public System.Action OnEnemySpeedChange;
    public void GetProp(PropType propType)
    {
        switch (propType)
        {
            case PropType.AsteroidsSpeedDown:
                // Turning it off and on reruns the indicator's OnEnable, which restarts a
                // countdown that is already running.
                PropStatesUI[0].SetActive(false);
                PropStatesUI[0].SetActive(true);
                break;
            case PropType.BulletSpeedUp:
                PropStatesUI[1].SetActive(false);
                PropStatesUI[1].SetActive(true);
                break;
            case PropType.BulletHurtUp:
                PropStatesUI[2].SetActive(false);
                PropStatesUI[2].SetActive(true);
                break;
            // YuanBao has no timed indicator.
            case PropType.YuanBao:
                break;
            default:
                break;
        }
    }
}
