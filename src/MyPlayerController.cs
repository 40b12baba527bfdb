/*
 * Handles the player's shooting and drag movement each frame. While Fire1 is held, it spawns a
 * bolt prefab chosen by GameConfig weapon damage tiers and stamps it with the damage and both
 * boost flags. It waits fireRate seconds between shots, or 0.05 seconds with the speed boost.
 * While mouse button 0 is held, the player moves by the mouse change since the previous frame,
 * clamped to a fixed rectangle. UserInfo weapon-speed events set fireRate.
 */
using UnityEngine;

public class MyPlayerController : MonoBehaviour
{
    bool isMouseDown;
    Vector3 lastMousePosition;
    public BoundryPos boundary;
    public float fireRate = 0.1f;
    float myTime;

    public GameObject[] Shots;
    public Transform shotSpawn;
    AudioSource audioSource;

    public int boltIndex;
    int hurt;

    UserInfo UserInfo;
    public bool IsBulletSpeedUp;
    public bool IsBulletHurtUp;

    // Start is called before the first frame update
    void Start()
    {
        // These fixed bounds replace any inspector values.
        boundary.xMax = 4.5f;
        boundary.xMin = -4.5f;
        boundary.yMin = -1;
        boundary.yMax = 17;

        audioSource = GetComponent<AudioSource>();
        UserInfo = GameObject.FindGameObjectWithTag("GameController").GetComponent<UserInfo>();
        UserInfo.WeaponLevelChange += OnWeaponLevelChange;
        UserInfo.WeaponSpeedChange += OnWeaponSpeedChange;
    }

    private int weaponHurt;
    private int weaponSpeed;

    public void OnWeaponLevelChange(int level)
    {
        weaponHurt = level;
    }

    public void OnWeaponSpeedChange(int speed)
    {
        weaponSpeed = speed; // 1/秒
        // Speed is shots per second, so 5 gives 0.2 seconds. A speed of 0 gives an infinite
        // interval, and then no shot fires without the speed boost.
        fireRate = 1f / speed;
    }

    void Update()
    {

        #region 手动射击
        myTime += Time.deltaTime;
        // Recomputed every frame, so the tier starts from 0.
        boltIndex = 0;
        if (Input.GetButton("Fire1") && myTime >= (IsBulletSpeedUp ? 0.05f : fireRate))
        {
            // Higher damage picks a larger bolt prefab, so damage 12 uses index 2 and damage below
            // 5 uses index 0.
            if (GameConfig.Instance.CurrentWeaponHurt.Hurt >= 21)
            {
                boltIndex = 4;
            }
            else if (GameConfig.Instance.CurrentWeaponHurt.Hurt >= 15)
            {
                boltIndex = 3;
            }
            else if (GameConfig.Instance.CurrentWeaponHurt.Hurt >= 10)
            {
                boltIndex = 2;
            }
            else if (GameConfig.Instance.CurrentWeaponHurt.Hurt >= 5)
            {
                boltIndex = 1;
            }

            hurt = GameConfig.Instance.CurrentWeaponHurt.Hurt;
            if (IsBulletSpeedUp)
            {
                boltIndex = 4;
            }
            if (IsBulletHurtUp)
            {
                // The damage boost uses the Hurt of the last WeaponList entry.
                hurt = GameConfig.Instance.WeaponList[GameConfig.Instance.WeaponList.Count - 1].Hurt;
            }
            var bol = Instantiate(Shots[boltIndex], shotSpawn.position, shotSpawn.rotation).GetComponent<Bolt>();
            bol.Hurt = hurt;
            bol.IsBulletHurtUp = IsBulletHurtUp;
            bol.IsBulletSpeedUp = IsBulletSpeedUp;
            audioSource.Play();
            // The timer resets only when a shot fires, so after a pause in firing the next press
            // shoots immediately.
            myTime = 0;
        }
        #endregion


        #region 手动移动
        // 监听鼠标按键
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            // A zero lastMousePosition marks the start of a new drag, so no movement is applied on
            // its first frame.
            lastMousePosition = Vector3.zero;
        }
        if (isMouseDown)
        {
            // The offset is position + 0.01 × mouse delta, so a 100-pixel drag to the right moves
            // 1 unit right before clamping. A press exactly at the screen origin also counts as a
            // first frame.
            if (lastMousePosition != Vector3.zero) // 非第一次
            {
                // 计算位移量
                Vector3 mouseMove = Input.mousePosition - lastMousePosition;
                // 计算实际位置（位移量向量取反）
                Vector3 toPos = transform.position - mouseMove * (-0.01f);
                // 限定螺旋桨只能在屏幕内活动
                transform.position = new Vector3(Mathf.Clamp(toPos.x, boundary.xMin, boundary.xMax), 
                    Mathf.Clamp(toPos.y, boundary.yMin, boundary.yMax), 0);
            }
            // 赋值记录当前点击位置
            lastMousePosition = Input.mousePosition;
        }
        #endregion
    }
}
