/*
 * Shows on its UILabel a mm:ss countdown to main.Instance.playInfo.actionRestoreTime, or fixed
 * text once action reaches 250. OnEnable and Update take the remaining seconds from the gap to
 * NowServerTime, and Update then subtracts one per second of accumulated frame time. Only Start
 * calls SetFullOrNot here, so a change in action needs another call from outside.
 */
using UnityEngine;
/// <summary>
/// 时间显示类
/// </summary>
public class ShowTime : MonoBehaviour 
{
    #region 成员变量

    /// <summary>
    /// 时间标签
    /// </summary>
    private UILabel TimeLabel;
    /// <summary>
    /// 计时器
    /// </summary>
    private float timing;
    /// <summary>
    /// 下次刷新时间
    /// </summary>
    private uint NextRefreshTime;
    /// <summary>
    /// 是否满了
    /// </summary>
    private bool isFull_;
    #endregion

    #region 私有方法
    /// <summary>
    /// OnStart方法
    /// </summary>
	void Start () 
    {
        TimeLabel = GetComponent<UILabel>();
        TimeLabel.enabled = true;
        SetFullOrNot();
	}

    /// <summary>
    /// OnUpdate方法
    /// </summary>
	void Update ()
    {
        if(isFull_)
        {
            return;
        }

        // NextRefreshTime is unsigned, so this means zero; while the restore time is not ahead of
        // server time the label is left as it is.
        if (NextRefreshTime <= 0)
        {
            if (main.Instance.playInfo.actionRestoreTime > main.Instance.NowServerTime)
            {
                NextRefreshTime = (uint)(main.Instance.playInfo.actionRestoreTime - main.Instance.NowServerTime);
            }
            else
            {
                return;
            }
        }
        
        timing+=Time.deltaTime;
        if (timing >= 1)
        {
            // The count drops before formatting: 125 becomes 124 and shows 02:04; minutes are not
            // capped, so 6001 becomes 6000 and shows 100:00.
            NextRefreshTime--;
            string ShowStr = string.Empty;
            ShowStr = (NextRefreshTime/60).ToString();
            if (ShowStr.Length < 2)
            {
                ShowStr = "0" + ShowStr;
            }
            string ShowStr2 = (NextRefreshTime % 60).ToString();
            if (ShowStr2.Length < 2)
            {
                ShowStr2 = "0" + ShowStr2;
            }
            ShowStr = ShowStr + ":" + ShowStr2;
            TimeLabel.text = ShowStr;
            timing = 0;
        }
	}

    /// <summary>
    /// OnEnable方法
    /// </summary>
    void OnEnable()
    {
        if (main.Instance.playInfo.actionRestoreTime  > main.Instance.NowServerTime)
        {
            NextRefreshTime = (uint)(main.Instance.playInfo.actionRestoreTime - main.Instance.NowServerTime);
        } 
    }

    /// <summary>
    /// 是否已经满了
    /// </summary>
    public void SetFullOrNot()
    {
        if ((uint)(main.Instance.playInfo.action)>= 250)
        {
            isFull_ = true;
            // TimeLabel is null if this runs before Start, and then only the flag is set.
            if (TimeLabel != null)
            {
                TimeLabel.text = "已满";
            }
        }
        else
        {
            isFull_ = false;
        }
    }
    #endregion
}
