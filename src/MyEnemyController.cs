/*
 * Drives one asteroid from spawn to destruction. Start finds components on the object tagged
 * GameController, shows the hit value, picks sprites and sets a constant vertical velocity from
 * the shared static speed for its size. UIPropStates and MyGameController both raise speed-change
 * events, and each event makes every subscribed asteroid re-apply those shared speeds. When the
 * value drops to zero, the asteroid awards score and rewards and splits into smaller children
 * through MyEnemyCreater. It then removes itself from the creator's wave or split list and, once
 * both lists are empty, asks for the next wave.
 */
using System;
using UnityEngine;
using TMPro;

public class MyEnemyController : MonoBehaviour
{
    /// <summary>
    /// These speeds are shared by every asteroid, and a negative value moves it toward -y. Each
    /// asteroid's Start writes the defaults back here, which affects all asteroids the next time
    /// SetSpeed runs.
    /// </summary>
    public static float BigEnemySpeed = -1;
    public static float MidEnemySpeed = -2;
    public static float SmallEnemySpeed = -3;
    /// <summary>
    /// Start copies these defaults into the live speeds, and so does MyGameController.Awake after a
    /// game over.
    /// </summary>
    public static float BigEnemySpeed_Default = -1;
    public static float MidEnemySpeed_Default = -2;
    public static float SmallEnemySpeed_Default = -3;

    /// <summary>
    /// MyEnemyCreater sets this on the large asteroid of wave 15, and SpawnWaves raises
    /// OnBossComing when it activates one.
    /// </summary>
    public bool IsBoss;

    public GameObject explosion;
    public GameObject playerExplosion;
    MyGameController gameController;
    MyUIController myUIController;

    [SerializeField]
    TextMeshProUGUI NumberText;
    [SerializeField]
    SpriteRenderer MainSprite;
    [SerializeField]
    SpriteRenderer PropSprite;
    [SerializeField]
    [Header("天体类型（大中小）")]
    public EnemyType EnemyType;
    public PropType PropType;
    [Header("顺序：元宝、天体降速、射速增强、火力增强")]
    public Sprite[] PropSprites;
    [Header("随机三种天体图片")]
    public Sprite[] MainSprites;
    /// <summary>
    /// MyEnemyCreater.AddProps assigns both reward values to the pre-generated asteroids before any
    /// wave starts.
    /// </summary>
    public int YuanBaoValue;
    public int HongBaoValue;
    /// <summary>
    /// These are the current hit points. GernerateEnemy sets them right after Instantiate, before
    /// Start runs, and bolt damage then lowers them.
    /// </summary>
    public int Value = 1;
    /// <summary>
    /// SetSprite keeps a copy of the starting Value because Value itself falls to zero or below.
    /// The copy is the score reward and is halved for split children.
    /// </summary>
    private int _value;

    Rigidbody rb;

    public MyEnemyCreater myEnemyCreater;
    UserInfo UserInfo;

    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<MyGameController>();
            myEnemyCreater = gameControllerObject.GetComponent<MyEnemyCreater>();
            UserInfo = gameControllerObject.GetComponent<UserInfo>();
        }
        myUIController = FindObjectOfType<MyUIController>();

        if (myUIController == null)
        {
            Debug.Log("找不到 'MyUIController' 组件");
        }
        // Shows the starting value; OnTriggerEnter refreshes the text after each hit.
        NumberText.text = Value.ToString();
        SetSprite();
        BigEnemySpeed = BigEnemySpeed_Default;
        MidEnemySpeed = MidEnemySpeed_Default;
        SmallEnemySpeed = SmallEnemySpeed_Default;

        rb = GetComponent<Rigidbody>();

        SetSpeed();
        // Subscribes to both speed events. OnDestroy removes both handlers only when UserInfo was
        // found in Start.
        UIPropStates.Instance.OnEnemySpeedChange += OnSpeedChange;
        gameController.OnEnemySpeedChange += OnSpeedChange;
    }

    /// <summary>
    /// 设置天体图片（道具、外观）
    /// </summary>
    void SetSprite()
    {
        _value = Value;
        // An enum value of n selects PropSprites[n - 1], so a value of 1 gives the first sprite.
        // Unlisted types get -1, and they, like any type whose value is 0 or less, hide the prop
        // sprite object.
        int index = (int)PropType;
        switch (PropType)
        {
            case PropType.YuanBao:
            case PropType.AsteroidsSpeedDown:
            case PropType.BulletSpeedUp:
            case PropType.BulletHurtUp:
                break;
            default: index = -1; break;
        }
        if (index > 0)
        {
            PropSprite.sprite = PropSprites[index - 1];
        }
        else
        {
            PropSprite.gameObject.SetActive(false);
        }
        // The integer Random.Range excludes its upper bound, so any of the MainSprites can be
        // chosen.
        MainSprite.sprite = MainSprites[UnityEngine.Random.Range(0, MainSprites.Length)];
    }

    /// <summary>
    /// Velocity is (0, 1, 0) times the size's shared speed, so the default large speed of -1 gives
    /// (0, -1, 0). An EnemyType outside the three cases leaves the velocity unchanged.
    /// </summary>
    void SetSpeed()
    {
        switch (EnemyType)
        {
            case EnemyType.Large:
                rb.velocity = new Vector3(0, 1, 0) * BigEnemySpeed;
                break;
            case EnemyType.Mid:
                rb.velocity = new Vector3(0, 1, 0) * MidEnemySpeed;
                break;
            case EnemyType.Small:
                rb.velocity = new Vector3(0, 1, 0) * SmallEnemySpeed;
                break;
        }
    }

    public void OnSpeedChange()
    {
        // Returns without change while rb is unset.
        if (rb == null)
        {
            return;
        }
        SetSpeed();
    }

    void OnDestroy()
    {
        if (UserInfo)
        {
            UIPropStates.Instance.OnEnemySpeedChange -= OnSpeedChange;
            gameController.OnEnemySpeedChange -= OnSpeedChange;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Collisions with boundaries, other asteroids and props are ignored entirely. Any other
        // collider causes an explosion and is destroyed at the end of this method.
        if (other.CompareTag("Boundary") || other.CompareTag("Enemy") || other.CompareTag("Prop"))
        {
            return;
        }
        if (explosion != null)
        {
            Instantiate(explosion, transform.position, transform.rotation);
        }
        // Touching the player ends the game. Execution still continues into the damage step, and
        // the player object is destroyed at the end.
        if (other.CompareTag("Player"))
        {
            Instantiate(playerExplosion, other.transform.position, other.transform.rotation);
            gameController.GameOver();
        }


        // Only a Bolt lowers Value; other colliders leave it as is, but the text is still
        // refreshed.
        Bolt bol = other.gameObject.GetComponent<Bolt>();
        if (bol != null)
        {
            Value -= bol.Hurt;
        }

        NumberText.text = Value.ToString();
        if (Value <= 0)
        {
            Handheld.Vibrate(); // 手机振动
            // Score is the starting value (_value), not the damage dealt by the final hit.
            gameController.AddScore(_value);
            UserInfo.Score += _value;
            UserInfo.LevelHongBaoValue += HongBaoValue;

            if (PropType == PropType.YuanBao)
            {
                // This replaces the pending yuanbao amount rather than adding to it.
                UserInfo.YuanBaoValueToBeAdded = YuanBaoValue;
            }
            // 大的天体分裂
            switch (EnemyType)
            {
                case EnemyType.Large:
                    // Each child gets half the starting value by integer division, with a floor of
                    // 1. A starting value of 5 gives 2 each, and 1 gives 0, which becomes 1.
                    // Adding the children to SplitedEnemys keeps the wave open until they die.
                    GameObject mid1 = myEnemyCreater.GernerateEnemy(EnemyType.Mid, _value / 2 == 0 ? 1 : _value / 2, true, gameObject.transform);
                    myEnemyCreater.SplitedEnemys.Add(mid1);
                    GameObject mid2 = myEnemyCreater.GernerateEnemy(EnemyType.Mid, _value / 2 == 0 ? 1 : _value / 2, true, gameObject.transform);
                    myEnemyCreater.SplitedEnemys.Add(mid2);
                    break;
                case EnemyType.Mid:
                    GameObject small1 = myEnemyCreater.GernerateEnemy(EnemyType.Small, _value / 2 == 0 ? 1 : _value / 2, true, gameObject.transform);
                    myEnemyCreater.SplitedEnemys.Add(small1);
                    GameObject small2 = myEnemyCreater.GernerateEnemy(EnemyType.Small, _value / 2 == 0 ? 1 : _value / 2, true, gameObject.transform);
                    myEnemyCreater.SplitedEnemys.Add(small2);
                    break;
                case EnemyType.Small:
                    // Destroy is deferred until after the current frame, so the list removal and
                    // wave check below still run for this object.
                    Destroy(gameObject);
                    break;
            }

            // 移除天体
            if (myEnemyCreater.LevelEnemys[myEnemyCreater.WaveIndex - 1].Contains(gameObject))
            {
                myEnemyCreater.LevelEnemys[myEnemyCreater.WaveIndex - 1].Remove(gameObject);
            }
            else if (myEnemyCreater.SplitedEnemys.Contains(gameObject))
            {
                myEnemyCreater.SplitedEnemys.Remove(gameObject);
            }
            // 进入下一轮
            if (myEnemyCreater.LevelEnemys[myEnemyCreater.WaveIndex - 1].Count == 0 && myEnemyCreater.SplitedEnemys.Count == 0)
            {
                myEnemyCreater.NextWave();
            }
            Destroy(gameObject);
            // The second explosion is placed at the collider that dealt the killing blow.
            Instantiate(playerExplosion, other.transform.position, other.transform.rotation);
            CheckPropInfo();
        }

        // Whatever hit the asteroid, whether a bolt or the player, is destroyed on every path that
        // gets past the tag filter.
        Destroy(other.gameObject);
    }

    /// <summary>
    /// Only prop types at or above YuanBao in enum order give a reward. YuanBao notifies the UI,
    /// and other types spawn a pickup at this asteroid's position.
    /// </summary>
    void CheckPropInfo()
    {
        if (PropType >= PropType.YuanBao)
        {
            if (UserInfo.PropTypeList == null)
            {
                UserInfo.PropTypeList = new System.Collections.Generic.List<PropType>();
            }

            if (PropType == PropType.YuanBao)
            {
                myUIController.OnYuanBaoGet();
            }
            else
            {
                myEnemyCreater.GernerateProp(PropType, gameObject.transform);
            }
        }
    }

}
