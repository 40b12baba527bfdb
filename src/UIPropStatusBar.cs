/*
 * On start, replaces the inspector's UserInfo and MyGameController references with components from
 * the object tagged GameController, and logs a message when no such object exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPropStatusBar : MonoBehaviour
{
    public UserInfo UserInfo;
    public MyGameController MyGameController;
    public Image[] PropImgs;

    // Start is called before the first frame update
    void Start()
    {
        GameObject GameObj = GameObject.FindWithTag("GameController");
        if (GameObj != null)
        {
            UserInfo = GameObj.GetComponent<UserInfo>();
            MyGameController = GameObj.GetComponent<MyGameController>();

        }
        if (GameObj == null)
        {
            Debug.Log("找不到 'MyGameController' 组件");
        }

    }
}
