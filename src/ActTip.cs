/*
 * Clicking shows a tip about action points recovering after a countdown.
 */
using UnityEngine;
using LitJson;

public class ActTip : MonoBehaviour {
    void OnClick()
    {
        main.Instance.ShowTips("倒计时后恢复1体力,点击蓝色体力图标可直接购买");
    }
}
