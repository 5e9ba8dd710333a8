/*
 * Sets UIViewport.fullSize at start: 640 over height when the screen is wider than 3:2, else 960
 * over width; 1920x1080 gives 640/1080, about 0.593.
 */
using UnityEngine;

public class SetDragCameraFullSize : MonoBehaviour
{
  

    // Use this for initialization
    void Start()
    {
        UIViewport UIview = GetComponent<UIViewport>();
        float scale = (float)Screen.width / (float)Screen.height;    //获得当前的小数显示比例

        if (scale > 1.5F)       //宽屏时按照高度计算
        {
            UIview.fullSize = 640f / Screen.height;
        }
        else
        {
            UIview.fullSize = 960f / Screen.width;
        }
    }
}
