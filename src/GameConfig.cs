/*
 * In Awake, loads five JSON tables from Resources with LitJson and sets the singleton, so other
 * scripts should read Instance only after that. The lookup properties key on the referenced
 * UserInfo's level and score and on CurrentWave. They query the lists again on each read instead
 * of caching. The weapon getters also write the chosen hurt level and speed back into UserInfo.
 */
using LitJson;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameConfig : MonoBehaviour
{
    /// <summary>
    /// All lookups read level and score through this reference, not through UserInfo.Instance.
    /// </summary>
    public UserInfo UserInfo;

    public List<Level> LevelList = new List<Level>();
    public List<Weapon> WeaponList = new List<Weapon>();
    public List<Enemy> EnemyList = new List<Enemy>();
    public List<PropCounts> PropCountsList = new List<PropCounts>();
    public List<PropLifeTime> PropLifeTimeList = new List<PropLifeTime>();

    /// <summary>
    /// Wave counter used by CurrentEnemy; Awake starts it at 1.
    /// </summary>
    public int CurrentWave;
    #region 单例
    private static GameConfig _instance = null;
    public static GameConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("Config is null");
            }
            return _instance;
        }
    }
    void Awake()
    {
        // A later GameConfig replaces an earlier one. The getter only logs when the instance is
        // missing and never creates one.
        _instance = this;

        ReadData();


        CurrentWave = 1;
    }
    #endregion

    public void ReadData()
    {
        TextAsset levelText = Resources.Load("Config/LevelConfig") as TextAsset;
        TextAsset weaponText = Resources.Load("Config/WeaponConfig") as TextAsset;
        TextAsset enemyText = Resources.Load("Config/EnemyConfig") as TextAsset;
        TextAsset propCountsText = Resources.Load("Config/PropCounts") as TextAsset;
        TextAsset PropLifeTimeText = Resources.Load("Config/PropLifeTime") as TextAsset;

        // If the level, weapon or enemy file is missing, nothing is parsed and every list keeps
        // its empty initial value.
        if (enemyText == null || levelText == null || weaponText == null)
        {
            Debug.LogError("读取配置错误");
            return;
        }

        string levelStr = levelText.text;
        string weaponStr = weaponText.text;
        string enemyStr = enemyText.text;
        string propCountsStr = propCountsText.text;
        string PropLifeTimeStr = PropLifeTimeText.text;

        LevelList = JsonMapper.ToObject<List<Level>>(levelStr);
        WeaponList = JsonMapper.ToObject<List<Weapon>>(weaponStr);
        EnemyList = JsonMapper.ToObject<List<Enemy>>(enemyStr);
        PropCountsList = JsonMapper.ToObject<List<PropCounts>>(propCountsStr);
        PropLifeTimeList = JsonMapper.ToObject<List<PropLifeTime>>(PropLifeTimeStr);
    }

    private Level currentLevel;
    public Level CurrentLevel
    {
        get
        {
            // Returns default(Level), with all fields zero, when no entry matches UserInfo.Level.
            currentLevel = LevelList.FirstOrDefault(t => t.LevelNum == UserInfo.Level);
            return currentLevel;
        }
        private set { currentLevel = value; }
    }

    private Weapon currentWeaponHurt;

    public Weapon CurrentWeaponHurt
    {
        get
        {
            // Takes the last weapon whose HurtKilld threshold the score has reached, so WeaponList
            // must be sorted by HurtKilld in ascending order. With thresholds 0, 50 and 120 and a
            // score of 80, the second entry is chosen. Reading this also sets
            // UserInfo.WeaponLevel.
            currentWeaponHurt = WeaponList.LastOrDefault(t => t.HurtKilld <= UserInfo.Score);
            UserInfo.WeaponLevel = currentWeaponHurt.Hurt;
            return currentWeaponHurt;
        }
        private set => currentWeaponHurt = value;

    }
    private Weapon currentWeaponSpeed;
    public Weapon CurrentWeaponSpeed
    {
        get
        {
            currentWeaponSpeed = WeaponList.LastOrDefault(t => t.SpeedKilld <= UserInfo.Score);
            UserInfo.WeaponSpeed = currentWeaponSpeed.Speed;
            return currentWeaponSpeed;
        }
        private set => currentWeaponSpeed = value;
    }

    private Weapon nextWeaponHurt;
    public Weapon NextWeaponHurt
    {
        get
        {
            // The next tier is the first entry with a higher HurtKilld. The result is
            // default(Weapon) when the player is already at the top tier.
            nextWeaponHurt = WeaponList.FirstOrDefault(t => t.HurtKilld > CurrentWeaponHurt.HurtKilld);
            return nextWeaponHurt;
        }
        private set => nextWeaponHurt = value;

    }
    private Weapon nextWeaponSpeed;
    public Weapon NextWeaponSpeed
    {
        get
        {
            nextWeaponSpeed = WeaponList.FirstOrDefault(t => t.SpeedKilld > CurrentWeaponSpeed.SpeedKilld);
            return nextWeaponSpeed;
        }
        private set => nextWeaponSpeed = value;
    }


    private Enemy currentEnemy;
    public Enemy CurrentEnemy
    {
        get
        {
            // Takes the first entry at or beyond both the player's level and the wave, so the
            // order of EnemyList decides which one is picked.
            currentEnemy = EnemyList.FirstOrDefault(t => t.LevelNum >= UserInfo.Level && t.WavePart >= CurrentWave);
            return currentEnemy;
        }
        private set => currentEnemy = value;
    }

    public Enemy GetWaveEnemy(int wave)
    {
        // Same lookup as CurrentEnemy, but for a wave given by the caller.
        return EnemyList.FirstOrDefault(t => t.LevelNum >= UserInfo.Level && t.WavePart >= wave);
    }


    #region 道具生成数量
    private PropCounts currentPropCounts;
    public PropCounts CurrentPropCounts
    {
        get
        {
            // First row whose Level is at least the player's level.
            currentPropCounts = PropCountsList.FirstOrDefault(t => UserInfo.Level <= t.Level);
            return currentPropCounts;
        }
        private set => currentPropCounts = value;
    }
    #endregion

    #region 道具持续时间

    public int GetPropLifeTime(PropType propType)
    {
        // Matches by comparing each row's Type string with the name of the enum member.
        return PropLifeTimeList.FirstOrDefault(t => t.Type == propType.ToString()).Seconds;
    }

    #endregion


}
