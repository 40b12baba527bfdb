/*
 * On start, fires the bullet straight up along Y at Speed. It then picks one sprite from
 * BoltSprites by the player's weapon level and puts it on every child SpriteRenderer. When
 * IsBulletHurtUp is set, index 7 replaces the level-based choice, so BoltSprites needs at least
 * eight entries.
 */
using UnityEngine;

public class Bolt : MonoBehaviour
{

    public int Hurt;
    public float Speed;
    [Header("子弹根据等级显示不同的图案，总共8个图案，8为伤害增强时使用")]
    public Sprite[] BoltSprites;


    private Rigidbody rb;
    private SpriteRenderer[] spriteRenders;

    public bool IsBulletSpeedUp;
    public bool IsBulletHurtUp;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.velocity = new Vector3(0, 1f, 0) * Speed;

        spriteRenders = GetComponentsInChildren<SpriteRenderer>();

        SetSprites();
    }

    private void SetSprites()
    {
        int weaponLevel = UserInfo.Instance.WeaponLevel;

        int spriteIndex = 0;
        // Level bands: below 3 gives 0, 3–4 gives 1, 5–7 gives 2, 8–12 gives 3, 13–16 gives 4,
        // 17–20 gives 5, and 21 or more gives 6. For example, level 10 gives index 3.
        if (weaponLevel < 3)
        {
            spriteIndex = 0;
        }
        else if (weaponLevel < 5)
        {
            spriteIndex = 1;
        }
        else if (weaponLevel < 8)
        {
            spriteIndex = 2;
        }
        else if (weaponLevel < 13)
        {
            spriteIndex = 3;
        }
        else if (weaponLevel < 17)
        {
            spriteIndex = 4;
        }
        else if (weaponLevel < 21)
        {
            spriteIndex = 5;
        }
        else
        {
            spriteIndex = 6;
        }

        spriteIndex = IsBulletHurtUp ? 7 : spriteIndex;

        foreach (var item in spriteRenders)
        {
            item.sprite = BoltSprites[spriteIndex];
        }
    }
}
