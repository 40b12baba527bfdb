/*
 * When a state on the object named YuanBaoWindow exits, invokes the static OnWindowShown callback,
 * which UIYuanBaoWindow sets to show its ads.
 */
using UnityEngine;

public class UIWindowShown : StateMachineBehaviour
{
    public static System.Action OnWindowShown;
    // 当动画播放结束时被调用
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("showInfoAd 动画播放完成" + animator.gameObject.name);
        if (animator.gameObject.name == "YuanBaoWindow")
        {
            Debug.Log("showInfoAd 动画播放完成准备执行委托");
            OnWindowShown?.Invoke();
        }

    }
}
