using UnityEngine;
using NetWork;
using JSONDATA;
using LitJson;
using U3D.ST;

public class ActTip : MonoBehaviour {
    void OnClick()
    {
        // Message: one stamina point returns when the countdown ends; tapping the blue stamina
        // icon buys more.
        main.Instance.ShowTips("倒计时后恢复1体力,点击蓝色体力图标可直接购买");
    }
}
