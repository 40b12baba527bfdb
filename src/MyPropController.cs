/*
 * Implements a pickup spawned when an asteroid carrying a prop is destroyed. Start sets its sprite
 * and label from PropType. On contact with the player it passes the type to UIPropStates and
 * destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MyPropController : MonoBehaviour
{
    [Header("顺序：天体降速、射速增强、火力增强")]
    public Sprite[] PropSprites;

    public TextMeshProUGUI LabelText;
    public SpriteRenderer MianSprite;

    public PropType PropType;

    UserInfo UserInfo;
    // Start is called before the first frame update
    void Start()
    {
        // YuanBao, like any unlisted type, keeps the prefab's own sprite and label.
        switch (PropType)
        {
            case PropType.AsteroidsSpeedDown:
                MianSprite.sprite = PropSprites[0];
                LabelText.text = "天体降速";
                break;
            case PropType.BulletSpeedUp:
                MianSprite.sprite = PropSprites[1];
                LabelText.text = "射速增强";
                break;
            case PropType.BulletHurtUp:
                MianSprite.sprite = PropSprites[2];
                LabelText.text = "火力增强";
                break;
            case PropType.YuanBao:
                break;
        }

        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            UserInfo = gameControllerObject.GetComponent<UserInfo>();
        }


        if (gameControllerObject == null)
        {
            Debug.Log("找不到 'MyGameController' 组件");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Creates the list on UserInfo if it is missing before passing the prop on.
            if (UserInfo.PropTypeList == null)
            {
                UserInfo.PropTypeList = new List<PropType>();
            }
            UIPropStates.Instance.GetProp(PropType);
            Destroy(gameObject);
        }
    }
}
