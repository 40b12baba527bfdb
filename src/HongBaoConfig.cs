/*
 * Computes reward amounts from UserInfo.Instance: a per-enemy share of a wave's red-envelope
 * value, and a one-off amount for finishing a level. Both step down in bands as the player's
 * accumulated total grows. They use Unity's integer Random.Range, whose upper bound is exclusive.
 */
using UnityEngine;
using System;

/// <summary>
/// 敌人价值管理
/// </summary>
public static class HongBaoConfig
{

    public static int EnemyHongBaoValue(int enemyCount)
    {
        // Prevents the divisions below from dividing by zero.
        if (enemyCount == 0) return 0;

        if (UserInfo.Instance.Level <= 3)
        {
            // Levels 1–3 split a fixed 588 with integer division. With 5 enemies, each gets 117
            // and the remainder is dropped.
            return 588 / enemyCount;
        }
        else
        {
            if (UserInfo.Instance.HongBaoValue < 3000)
            {
                // From level 4 the pool is random and shrinks as HongBaoValue grows. A total of
                // 12000 draws 300–499, so with 4 enemies each gets 75–124.
                return UnityEngine.Random.Range(500, 800) / enemyCount;
            }
            else if (UserInfo.Instance.HongBaoValue >= 3000 && UserInfo.Instance.HongBaoValue < 10000)
            {
                return UnityEngine.Random.Range(500, 700) / enemyCount;
            }
            else if (UserInfo.Instance.HongBaoValue >= 10000 && UserInfo.Instance.HongBaoValue < 20000)
            {
                return UnityEngine.Random.Range(300, 500) / enemyCount;
            }
            else
            {
                return UnityEngine.Random.Range(100, 250) / enemyCount;
            }
        }
    }

    public static int LevelCompleteYuanBaoValue()
    {
        // Level 1 pays a fixed 528. Later levels pay less as YuanBaoValue approaches and passes
        // 4900.
        if (UserInfo.Instance.Level == 1)
        {
            return 528;
        }
        else
        {
            if (UserInfo.Instance.YuanBaoValue < 2000)
            {
                return UnityEngine.Random.Range(300, 400);
            }
            else if (UserInfo.Instance.YuanBaoValue >= 2000 && UserInfo.Instance.YuanBaoValue < 2700)
            {
                return UnityEngine.Random.Range(250, 350);
            }
            else if (UserInfo.Instance.YuanBaoValue >= 2700 && UserInfo.Instance.YuanBaoValue < 3000)
            {
                return UnityEngine.Random.Range(150, 200);
            }
            else if (UserInfo.Instance.YuanBaoValue >= 3000 && UserInfo.Instance.YuanBaoValue < 4700)
            {
                return 100;
            }
            else if (UserInfo.Instance.YuanBaoValue >= 4700 && UserInfo.Instance.YuanBaoValue < 4900)
            {
                return 25;
            }
            else
            {
                return 10;
            }
        }
    }




}
