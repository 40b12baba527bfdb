/*
 * Scene-wide store of player progress and currencies. Score, level, weapon level, weapon speed,
 * red packet and yuanbao are kept in PlayerPrefs under the constant keys. Each getter rereads the
 * stored value, and each setter saves it, raises the matching Action<int> and updates a cached
 * field. The per-level red packet and the pending yuanbao amount are held only in memory, and
 * other scripts reach the store through Instance, which is set in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UserInfo : MonoBehaviour
{
    #region 单例
    private static UserInfo _instance;
    public static UserInfo Instance
    {
        get
        {
            if (null == _instance)
            {
                // Logs an error but still returns null before Awake has run.
                Debug.LogError("UserInfo is null");
            }
            return _instance;
        }
    }
    private void Awake()
    {
        _instance = this;
    }
    #endregion

    #region 本地存储的字符串
    public const string SCORE = "PlayerScore";
    public const string LEVEL = "PlayerLevel";
    public const string WEAPONLEVEL = "WeaponLevel";
    public const string WEAPONSPEED = "WeaponSpeed";
    public const string HONGBAO = "HongBao";
    public const string YUANBAO = "YuanBao";

    #endregion

    #region 分数
    private int score;
    public int Score
    {
        get
        {
            // PlayerPrefs returns 0 for a missing key, so a fresh install, or a stored 0, reads as
            // 1; the cached field is overwritten on every read.
            if (PlayerPrefs.GetInt(SCORE) == 0)
            {
                score = 1;
            }
            else
            {
                score = PlayerPrefs.GetInt(SCORE);
            }
            return score;
        }
        set
        {
            // Saving before invoking means a handler that reads Score gets the new value.
            PlayerPrefs.SetInt(SCORE, value);
            ScoreChange?.Invoke(value);
            score = value;
        }
    }
    #endregion

    #region 等级
    private int level;
    public int Level
    {
        get
        {
            if (PlayerPrefs.GetInt(LEVEL) == 0)
            {
                level = 1;
            }
            else
            {
                level = PlayerPrefs.GetInt(LEVEL);
            }
            return level;
        }
        set
        {
            PlayerPrefs.SetInt(LEVEL, value);
            LevelChange?.Invoke(value);
            level = value;
        }
    }
    #endregion

    #region 武器等级
    private int weaponLevel;
    public int WeaponLevel
    {
        get
        {
            if (PlayerPrefs.GetInt(WEAPONLEVEL) == 0)
            {
                weaponLevel = 1;
                // Unlike the other counters, WeaponLevel writes its default of 1 back to storage
                // on the first read.
                PlayerPrefs.SetInt(WEAPONLEVEL, 1);
            }
            else
            {
                weaponLevel = PlayerPrefs.GetInt(WEAPONLEVEL);
            }
            return weaponLevel;
        }
        set
        {
            PlayerPrefs.SetInt(WEAPONLEVEL, value);
            WeaponLevelChange?.Invoke(value);
            weaponLevel = value;
        }
    }
    #endregion

    #region 射击速度
    private int weaponSpeed;
    public int WeaponSpeed
    {
        get
        {
            if (PlayerPrefs.GetInt(WEAPONSPEED) == 0)
            {
                weaponSpeed = 1;
            }
            else
            {
                weaponSpeed = PlayerPrefs.GetInt(WEAPONSPEED);
            }
            return weaponSpeed;
        }
        set
        {
            PlayerPrefs.SetInt(WEAPONSPEED, value);
            WeaponSpeedChange?.Invoke(value);
            weaponSpeed = value;
        }
    }
    #endregion

    #region 道具列表
    /// <summary>
    /// Neither loaded nor saved; it stays null until something assigns it.
    /// </summary>
    private List<PropType> propTypeList;
    public List<PropType> PropTypeList
    {
        get
        {
            return propTypeList;
        }
        set
        {
            propTypeList = value;
        }
    }
    #endregion

    #region 红包和元宝
    private int hongBaoValue;
    private int levelHongBaoValue;
    private int yuanBaoValue;
    /// <summary>
    /// Pending yuanbao reward, credited by UIYuanBaoWindow when a reward video finishes; it is not
    /// stored.
    /// </summary>
    public int YuanBaoValueToBeAdded;
    public int HongBaoValue
    {
        get
        {
            // No default applies here: a missing key reads as 0.
            hongBaoValue = PlayerPrefs.GetInt(HONGBAO);
            return hongBaoValue;
        }
        set
        {
            PlayerPrefs.SetInt(HONGBAO, value);
            HongBaoValueChange?.Invoke(value);
            hongBaoValue = value;
        }
    }
    public int LevelHongBaoValue
    {
        // Held only in memory, so it starts at 0 for each new UserInfo instance.
        get { return levelHongBaoValue; }
        set
        {
            // The event fires before the field is stored, so a handler reading LevelHongBaoValue
            // still gets the old value; the argument carries the new one.
            LevelHongBaoChange?.Invoke(value);
            levelHongBaoValue = value;

        }
    }
    public int YuanBaoValue
    {
        get
        {
            yuanBaoValue = PlayerPrefs.GetInt(YUANBAO);
            return yuanBaoValue;
        }
        set
        {
            PlayerPrefs.SetInt(YUANBAO, value);
            YuanBaoValueChange?.Invoke(value);
            yuanBaoValue = value;
        }
    }
    #endregion

    #region 事件
    /// <summary>
    /// Public delegate fields: subscribers add themselves with +=, and any script can also replace
    /// or invoke them.
    /// </summary>
    public Action<int> LevelChange;
    public Action<int> ScoreChange;
    public Action<int> WeaponLevelChange;
    public Action<int> WeaponSpeedChange;
    public Action<int> HongBaoValueChange;
    public Action<int> LevelHongBaoChange;
    public Action<int> YuanBaoValueChange;
    #endregion
}
