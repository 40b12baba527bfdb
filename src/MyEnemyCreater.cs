/*
 * Builds every wave of the current level up front as inactive asteroid instances and groups them
 * per wave in LevelEnemys. It then spreads hongbao, random props and yuanbao over a shuffled
 * selection of them. SpawnWaves activates the current wave, and MyEnemyController calls NextWave
 * once that wave and SplitedEnemys are both empty. NextWave then moves on, or after the last wave
 * raises the level, resets WaveIndex to 1 and reports completion to MyGameController. Start must
 * run before StartGame because it fills LevelEnemys, and MyGameController.NextLevel calls Start
 * again for a new level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyEnemyCreater : MonoBehaviour
{
    [Header("天体顺序：大中小")]
    public GameObject[] asteroids;
    public GameObject Prop;
    /// <summary>
    /// Waves with a zero value add no list, so index i holds the i-th non-empty configured wave,
    /// not configured wave i + 1.
    /// </summary>
    public List<List<GameObject>> LevelEnemys = new List<List<GameObject>>();
    /// <summary>
    /// These are children created by splitting, and the current wave cannot end while this list is
    /// non-empty.
    /// </summary>
    public List<GameObject> SplitedEnemys = new List<GameObject>();
    public MyGameController MyGameController;
    [Header("天体生成范围")]
    public Vector2 SpawnPosRange1;
    public Vector2 SpawnPosRange2;

    public float startWait;
    public float spawnWait;
    public bool IsSpawning;
    public int WaveIndex; // 从 1 开始

    /// <summary>
    /// Raised once for each boss asteroid activated by SpawnWaves.
    /// </summary>
    public Action OnBossComing;

    public void Start()
    {
        WaveIndex = 1;

        PreGernerateLevelEnemy();
        AddProps();
    }

    public void StartGame()
    {
        SpawnWaves();
    }

    /// <summary>
    /// 开始下一轮
    /// </summary>
    public void NextWave()
    {
        // With 3 wave lists, WaveIndex 1 and 2 advance, and WaveIndex 3 completes the level.
        if (WaveIndex < LevelEnemys.Count)
        {
            WaveIndex++;
            SpawnWaves();
        }
        else
        {
            // 进入下一关卡
            GALevelEvent();
            // GALevelEvent runs first, so it reports the level just finished before the increment.
            UserInfo.Instance.Level += 1;
            WaveIndex = 1;
            MyGameController.LevelComplete();
        }
    }

    /// <summary>
    /// GA 关卡通关埋点
    /// </summary>
    void GALevelEvent()
    {
        // Only these five levels send an analytics event.
        if (UserInfo.Instance.Level == 1
         || UserInfo.Instance.Level == 5
         || UserInfo.Instance.Level == 10
         || UserInfo.Instance.Level == 20
         || UserInfo.Instance.Level == 30)
        {
            UnityAndroidHelper.Instance.GAEvent("pass_" + UserInfo.Instance.Level.ToString());
        }
    }



    public void SpawnWaves()
    {
        IsSpawning = true;
        // An empty wave list skips straight to NextWave, which may in turn call SpawnWaves again.
        if (LevelEnemys[WaveIndex - 1].Count == 0)
        {
            NextWave();
            IsSpawning = false;
            return;
        }

        for (int i = 0;i < LevelEnemys[WaveIndex - 1].Count;i++)
        {
            LevelEnemys[WaveIndex - 1][i].SetActive(true);
            // Each boss in the wave raises OnBossComing once, after it is activated.
            if (LevelEnemys[WaveIndex - 1][i].GetComponent<MyEnemyController>().IsBoss)
            {
                OnBossComing?.Invoke();
            }
        }
        IsSpawning = false;
    }

    /// <summary>
    /// 预生成关卡敌人
    /// </summary>
    private void PreGernerateLevelEnemy()
    {
        // The wave counter is 1-based over the configured Waves array, and allValue accumulates
        // the total value of all generated waves.
        int wave = 1;
        int allValue = 0;
        while (wave <= GameConfig.Instance.CurrentLevel.Waves.Length)
        {
            int waveValue = 0;
            List<GameObject> gameObjects = new List<GameObject>();
            Enemy EnemyInWave = GameConfig.Instance.GetWaveEnemy(wave);
            GameConfig.Instance.CurrentWave = wave;

            // 波次血量为0 则没有敌人生成
            if (GameConfig.Instance.CurrentLevel.Waves[wave - 1] == 0)
            {
                wave++;
                continue;
            }
            // 生成小型天体
            for (int i = 0; i < EnemyInWave.BigMidSmallCounts[2]; i++)
            { 
                // The integer Random.Range excludes its upper bound. A range of 3 to 6 gives small
                // values 3–5, mid values 6, 8 or 10 after doubling, and large values four times
                // the roll.
                int value = UnityEngine.Random.Range(EnemyInWave.BigMidSmallValuePercents[2][0], EnemyInWave.BigMidSmallValuePercents[2][1]);
                GameObject go = GernerateEnemy(EnemyType.Small, value);
                waveValue += value;
                gameObjects.Add(go);
                go.SetActive(false);
            }

            // 生成中型天体
            for(int i = 0;i < EnemyInWave.BigMidSmallCounts[1]; i++)
            {
                // The mid and large loops read their ranges from GameConfig.Instance.CurrentEnemy,
                // not from EnemyInWave.
                int value = 2 * UnityEngine.Random.Range(GameConfig.Instance.CurrentEnemy.BigMidSmallValuePercents[1][0],
                    GameConfig.Instance.CurrentEnemy.BigMidSmallValuePercents[1][1]);
                GameObject go = GernerateEnemy(EnemyType.Mid, value);
                waveValue += value;
                gameObjects.Add(go);
                go.SetActive(false);
            }

            // 生成大型天体
            for (int i = 0; i < EnemyInWave.BigMidSmallCounts[0]; i++)
            {
                // A large asteroid is added only while the running wave value is within budget,
                // except in wave 15, where all are added. With a budget of 50 and 48 so far, one
                // large asteroid of 40 brings the total to 88, and the rest are skipped.
                if (waveValue <= GameConfig.Instance.CurrentLevel.Waves[wave - 1] || wave == 15) // wave => 15(Boss)
                {
                    int value = 4 * UnityEngine.Random.Range(GameConfig.Instance.CurrentEnemy.BigMidSmallValuePercents[0][0],
                    GameConfig.Instance.CurrentEnemy.BigMidSmallValuePercents[0][1]);
                    GameObject go = GernerateEnemy(EnemyType.Large, value);
                    waveValue += value;
                    gameObjects.Add(go);
                    if (wave == 15) // 生成 Boss
                    {
                        go.GetComponent<MyEnemyController>().IsBoss = true;
                        // The boss is scaled 1.2 times larger than a normal large asteroid.
                        go.transform.localScale *= 1.2f;
                    }
                    go.SetActive(false);
                }
            }

            foreach (GameObject go in gameObjects)
            {
                // Appends the wave number to each name.
                go.name += "wave-" + wave;
            }

            LevelEnemys.Add(gameObjects);

            allValue += waveValue;
            // TargetScore is rewritten after every wave, so it ends as the sum of all wave values.
            // ResetScore zeroes the score and refreshes the progress bar against it.
            MyGameController.TargetScore = allValue;
            MyGameController.ResetScore();
            wave++;
        }
    }

    private void AddProps()
    {
        // All waves are flattened into one list so rewards can be spread across the whole level.
        List<GameObject> gameObjects = new List<GameObject>();
        foreach (List<GameObject> gameObjects1 in LevelEnemys)
        {
            foreach (GameObject obj in gameObjects1)
            {
                gameObjects.Add(obj);
            }
        }
        System.Random random = new System.Random();
        // Each position is swapped with a random index anywhere in the list.
        for (int i = 0; i < gameObjects.Count; i++)
        {
            int rIndex = random.Next(0, gameObjects.Count);
            if (rIndex != i)
            {
                var obj = gameObjects[i];
                gameObjects[i] = gameObjects[rIndex];
                gameObjects[rIndex] = obj;
            }
        }

        /* 添加随机红包 */
        int hongbaoValue = HongBaoConfig.EnemyHongBaoValue(gameObjects.Count);
        foreach (var go in gameObjects)
        {
            go.GetComponent<MyEnemyController>().HongBaoValue = hongbaoValue; // 每轮随机红包数量
        }

        /* 添加随机道具 */
        Array propTypes = Enum.GetValues(typeof(PropType));
        for (int i = 0; i < GameConfig.Instance.CurrentPropCounts.Count; i++)
        {
            if (gameObjects.Count >= i + 1)
            {
                // The first CurrentPropCounts.Count shuffled asteroids get a prop type.
                // Random.Range(2, propTypes.Length + 1) yields enum values 2 through Length.
                gameObjects[i].GetComponent<MyEnemyController>().PropType = (PropType)UnityEngine.Random.Range(2, propTypes.Length + 1);
            }
        }

        /* 添加随机元宝 */
        for (int i = GameConfig.Instance.CurrentPropCounts.Count; i < GameConfig.Instance.CurrentPropCounts.Count + 5; i++)
        {
            if (gameObjects.Count <= i)
            {
                return;
            }

            gameObjects[i].GetComponent<MyEnemyController>().PropType = PropType.YuanBao;
            gameObjects[i].GetComponent<MyEnemyController>().YuanBaoValue = HongBaoConfig.EnemyHongBaoValue(1);
        }
    }

    /// <summary>
    /// 生成不同大小天体
    /// </summary>
    /// <param name="enemyType">天体类型</param>
    /// <param name="value">天体生命值</param>
    /// <param name="isSplite">是否天体分裂</param>
    /// <param name="fatherEnemy">父天体</param>
    /// <returns></returns>
    public GameObject GernerateEnemy(EnemyType enemyType,int value, bool isSplite = false, Transform fatherEnemy = null)
    {
        int index = (int)enemyType - 1;

        Vector3 spawnPostion;
        // Split children appear within 1.5 units of the parent on x and y, always at z = 0.
        if (isSplite)
        {
            spawnPostion = new Vector3(UnityEngine.Random.Range(fatherEnemy.position.x - 1.5f, fatherEnemy.position.x + 1.5f),
                UnityEngine.Random.Range(fatherEnemy.position.y - 1.5f, fatherEnemy.position.y + 1.5f), 0);
        }
        else
        {
            spawnPostion = new Vector3(UnityEngine.Random.Range(SpawnPosRange1.x, SpawnPosRange2.x), 
                UnityEngine.Random.Range(SpawnPosRange1.y, SpawnPosRange2.y), 0);
        }
        Quaternion spawnRotation = Quaternion.identity;
        GameObject object1 = Instantiate(asteroids[index], spawnPostion, spawnRotation);
        object1.name = (isSplite ? "Slit---" : "Defalut---") + object1.name;
        // Value is set before the instance's Start runs, so SetSprite captures it as the starting
        // value.
        object1.GetComponent<MyEnemyController>().Value = value;
        return object1;
    }

    public GameObject GernerateProp(PropType propType, Transform fatherEnemy)
    {
        var go = Instantiate(Prop, fatherEnemy.position, new Quaternion());
        go.GetComponent<MyPropController>().PropType = propType;
        return go;
    }

}
