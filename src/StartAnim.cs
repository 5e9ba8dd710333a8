/*
 * Forwards the end of the opening animation to Battle3DMain.StartAnimEnd.
 */
using UnityEngine;

public class StartAnim : MonoBehaviour {

	//开始动画结束后的回调
    public void PlayEnd()
    {
        Battle3DMain.Instance.StartAnimEnd();
    }
}
