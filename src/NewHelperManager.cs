/*
 * Runs a step-by-step guide overlay. StartNewHelper(uint) loads the guide's step table from
 * ConfigManager by ID, and the parameterless overload moves the main background, then either
 * starts DragMenuMain's MoveButton coroutine or calls NextStep. NextStep advances Step, and
 * RefreshHelper reads NowData[Step] to place the message box and arrow, set the text and show or
 * hide the black curtain. EndHelper and Clear reset tyroID, Step and StartHelper together.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 新手引导控制器
/// </summary>
public class NewHelperManager : MonoBehaviour {

    #region 成员变量
    /// <summary>
    /// 指示器
    /// </summary>
    public ArrowController ArrowCon;
    /// <summary>
    /// 对话框
    /// </summary>
    public HelperBoxController HelperBoxCon;
    /// <summary>
    /// 遮罩
    /// </summary>
    public HeiMuController HeiMuCon;
    /// <summary>
    /// 背景 来提升层级
    /// </summary>
    public GameObject Bg;
    /// <summary>
    /// 当前帮助的ID
    /// </summary>
    private uint tyroID;

    /// <summary>
    /// 是否在等待加载界面
    /// </summary>
    [HideInInspector]
    public bool LoadLevelWait;
    /// <summary>
    /// 在加载哪个界面
    /// </summary>
    [HideInInspector]
    public uint LoadLevelStart;
    
    /// <summary>
    /// 是否已经开始新手
    /// </summary>
    [HideInInspector]
    public bool StartHelper=false;

    /// <summary>
    /// 是否开启tyroID=8的等待过程
    /// </summary>
    [HideInInspector]
    public bool WaitTotyroID8 = false;

    /// <summary>
    /// 当前所有帮助的信息
    /// </summary>
    private Dictionary<uint, NewHelperData> NowData = new Dictionary<uint, NewHelperData>();

    /// <summary>
    /// 当前的帮助ID
    /// </summary>
    private uint Step;
    #endregion

    #region 公共方法
    /// <summary>
    /// 开启对应ID指引
    /// </summary>
    /// <param name="tyroid"></param>
    public void StartNewHelper(uint tyroid)
    {
        // An ID with no configured guide is logged and ignored, leaving any running guide's state
        // as it was.
        if (!ConfigManager.Instance.NewHelperDic.ContainsKey(tyroid))
        {
            Debug.LogError("the tyroID not in XML tyroID=" + tyroid);
            return;
        }

        StartHelper = true;
        tyroID = tyroid;
        // Step starts at 0 because NextStep increments before reading, so a guide's steps are
        // keyed 1 to Count.
        Step = 0;
        //获取这段指引
        NowData = ConfigManager.Instance.NewHelperDic[tyroID];
        StartNewHelper();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 开始新手引导
    /// </summary>
    public void StartNewHelper()
    {
        // Guide IDs not listed here, such as 8 or anything above 15, leave the background where it
        // is.
        switch (tyroID)
        {
            case 1:
            case 2:
            case 6:
            case 9:
                //背景下去
                InterfaceMain.Instance.SetBgPos(true);
                break;
            case 3:
            case 4:
            case 5:
            case 7:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                //背景上来
                InterfaceMain.Instance.SetBgPos(false);
                break;
            default:
                break;
        }
        
        // Guides 13 to 15 first raise the side menu's buttons, and MoveButton then shows the
        // first step; the others show it at once, or hide the helper right away if the
        // configured guide has no steps.
        if (tyroID >= 13 && tyroID <= 15)
        {
            DragMenuMain.Instance.StartCoroutine("MoveButton");
            return;
        }
        NextStep();
    }
    /// <summary>
    /// 刷新指引信息
    /// </summary>
    public void RefreshHelper()
    {
        // NowData must hold every key from 1 to its Count; a gap throws KeyNotFoundException here
        // when that step is reached.
        NewHelperData NowHelperData = NowData[Step];

        //根据配置文件里的坐标来修改坐标
        HelperBoxCon.transform.localPosition = new Vector3(NowHelperData.MessageBoxXpos, NowHelperData.MessageBoxYpos, 0F);
        // The box type is set on every refresh, so step 3's SetType(false) for guides 10 to 15
        // does not carry into the next step.
        if((tyroID==10 && Step==3) || (tyroID==11 && Step==3) || (tyroID == 12 && Step == 3) || (tyroID == 13 && Step == 3) || (tyroID == 14 && Step == 3) || (tyroID == 15 && Step == 3))
        {
            HelperBoxCon.SetType(false);
        }
        else
        {
            HelperBoxCon.SetType(true);
        }
        //修改对应内容
        HelperBoxCon.SetMessage(NowHelperData.dialogue);
        // A blackcurtain of "0" means no curtain; while one is shown, the box's BoxCollider is
        // disabled so the box stops taking clicks, and the skip label is hidden.
        if (NowHelperData.blackcurtain != "0")
        {
            HeiMuCon.SetHeiMu(NowHelperData.blackcurtain);
            HeiMuCon.gameObject.SetActive(true);
            HelperBoxCon.GetComponent<BoxCollider>().enabled = false;
            HelperBoxCon.SetSkipLabel(false);
        }
        else
        {
            HeiMuCon.gameObject.SetActive(false);
            HelperBoxCon.GetComponent<BoxCollider>().enabled = true;
            HelperBoxCon.SetSkipLabel(true);
        }
        //为-1时隐藏指示器，否则修改角度和位置并显示
		if(NowHelperData.arrowangle!=-1)
        {
            ArrowCon.SetArrow(NowHelperData.arrowangle);
            ArrowCon.transform.localPosition = new Vector3(NowHelperData.ArrowXpos, NowHelperData.ArrowYpos, 0F);
            ArrowCon.gameObject.SetActive(true);
        }
        else
        {
            ArrowCon.gameObject.SetActive(false);
        }

        // Guide 1 also drives the battle scene at steps 4 and 6, so Battle3DMain.Instance must
        // exist when that guide runs.
        if (tyroID == 1 && Step == 4)
        {
            Battle3DMain.Instance.ShowBloodAnim(true);
        }
        if (tyroID == 1 && Step == 6)
        {
            Battle3DMain.Instance.ShowBattleWait();
        }
    }

    /// <summary>
    /// 下一步
    /// </summary>
    public void NextStep()
    {

        // For a guide with 3 steps, Step goes 1, 2, 3 on successive calls; the fourth call finds 3
        // + 1 > 3, hides the object and clears tyroID, leaving Step and StartHelper as they were.
        if ((uint)(Step + 1) > NowData.Count)
        {
            this.gameObject.SetActive(false);
            tyroID = 0;
        }
        else
        {
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
            Step++;
            RefreshHelper();
        }
    }

    /// <summary>
    /// 给GM一个关闭方法,火速解决BUG
    /// </summary>
    public void HideObj()
    {
        // Hides only the message box; the arrow, curtain, this object and the guide state stay as
        // they are.
        HelperBoxCon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获取当前指引ID
    /// </summary>
    /// <returns></returns>
    public uint GettyroID()
    {
        return tyroID;
    }

    /// <summary>
    /// 获取当前所在步骤
    /// </summary>
    /// <returns></returns>
    public uint GetStep()
    {
        return Step;
    }
    #endregion

    #region 结束与清理
    /// <summary>
    /// 结束指引
    /// </summary>
    public void EndHelper()
    {
        ArrowCon.gameObject.SetActive(false);
        HelperBoxCon.gameObject.SetActive(false);
        HeiMuCon.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        tyroID = 0;
        Step = 0;
        StartHelper = false;
    }

    /// <summary>
    /// 清除所有状态，防止在指引流程中被调用
    /// </summary>
    public void Clear()
    {
        // Either branch ends with tyroID, Step and StartHelper cleared; only a running guide also
        // has its arrow, box, curtain and object hidden.
        if(tyroID!=0)
        {
            //如果没有调用EndHelper,那么直接结束指引
            EndHelper();
        }
        else
        {
            //如果调用了EndHelper，那么直接清空所有内容
            tyroID = 0;
            Step = 0;
            StartHelper = false;
        }
              
    }
    #endregion
}
