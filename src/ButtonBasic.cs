/*
 * Base class for buttons that ignore repeat clicks within a set number of seconds; clickTime
 * starts at 0, so with the default, clicks in the first second are ignored.
 */
using UnityEngine;

/// <summary>
/// 按钮基类
/// </summary>
public class ButtonBasic : MonoBehaviour
{
    private float clickTime = 0;

    /// <summary>
    /// 距上次有效点击不足timeSet秒时返回true,否则记录本次点击时间并返回false
    /// </summary>
    protected bool isTimeClick(byte timeSet = 1)
    {
        if (Time.time - clickTime < timeSet)
        {
            return true;
        }
        clickTime = Time.time;
        return false;
    }
}
