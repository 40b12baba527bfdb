using UnityEngine;
using UnityEngine.UI;

public class UIAdsArea : MonoBehaviour
{
    public static int AdsHeight;
    private int ImageHeight = 600;
    public Image AdsAreaImg;

    // Start is called before the first frame update
    void Start()
    {
        // Converts canvas units to screen pixels. For example, 600 units at scale 1.5 gives 900.
        // The parent must hold a Canvas.
        AdsHeight = System.Convert.ToInt32(AdsAreaImg.rectTransform.rect.height * transform.parent.GetComponent<Canvas>().scaleFactor);
    }
}
