/*
 * Runs a repeated mop-up of one map. SetAction picks the map and its action cost, and LeftButton
 * and RightButton keep the round count between 1 and 10. StartMopUp sends the first request, then
 * Update sends another every 2 seconds, and each reply arrives through RetrunCMD, which fills the
 * newest result panel and adds the next one. A cooldown end time passed to RetrunCD drives a
 * countdown label, and while that countdown runs, starting offers to clear it for diamonds.
 */
using UnityEngine;
using System.Collections.Generic;

public class MopUpMain : InterfacePanelBasic 
{
	public UILabel MopUpLabel;

	public UILabel CoolTimeLabel;
	public GameObject ResultPanel;
	public GameObject ResultPanelShow;
	public UIDraggablePanel DragPanel;
	
	public UIButton closeButton;
	public UIButton leftButton;
	public UIButton rightButton;
	public UISprite startButton;

    public GameObject Tip;

	private uint MapAction;
	private uint MapID;
	private bool startMopUp;
	private float Timing;
	/// <summary>
	/// Requests sent in the current run; 0 marks the first request, which goes out with isStart 1.
	/// </summary>
	private int MopUpEdCount;
	private float CDTiming;
	private bool StartCoolTime;

	private List<GameObject> ResultList=new List<GameObject>();

	/// <summary>
	/// Rounds still to send; it is decremented once per request, so it reads 0 after a full run.
	/// </summary>
	private int MopUpCount=1;
	private MapDargController NowScr;
	
	// Use this for initialization
	void Start () 
	{
	}

    void OnEnable()
    {
        ShowPanel();
    }

	void Update () 
	{
		if(StartCoolTime)
		{
			CDTiming-=Time.deltaTime;
			if(CDTiming>=0)
			{
				// Shown as minutes:seconds with zero-padded seconds. For example, 125.7 s
				// truncates to 125, which shows as 2:05.
				System.TimeSpan Count=new System.TimeSpan(0,0,(int)CDTiming);
				if(Count.Seconds<10)
					CoolTimeLabel.text=Count.Minutes+":0"+Count.Seconds+"后可进行扫荡";
				else
					CoolTimeLabel.text=Count.Minutes+":"+Count.Seconds+"后可进行扫荡";
			}
			else
			{
				StartCoolTime=false;
				CoolTimeLabel.enabled=false;
			}
		}
		if(startMopUp)
		{
			Timing+=Time.deltaTime;
			// A request goes out once more than 2 s have passed since the last one, whether or not
			// the previous reply has arrived.
			if(Timing>2)
			{
				Timing=0f;
				SendCMD();
			}
		}
	}

	//*设置选择的地图
	public void SetAction(MapDargController mapScr)
	{
		NowScr=mapScr;
		MapID=NowScr.mapid;
		MapAction=ConfigManager.Instance.MapDataDic[MapID].action;
	}

	//增加减少扫荡次数
	public void LeftButton()
	{
		if(MopUpCount>1)
		{
			MopUpCount--;
			MopUpLabel.text=MopUpCount.ToString();
		}

	}

	public void RightButton()
	{
		// One more round must still be within the tries left.
		if(MopUpCount>=NowScr.CanBattleCount)
		{
			main.Instance.MessageBox("该地图剩余次数不足!");
			return;
		}
		if(MopUpCount<10&&main.Instance.CheckAction(MapAction*(uint)(MopUpCount+1)))
		{
			MopUpCount++;
			MopUpLabel.text=MopUpCount.ToString();
		}
	}

	//关闭按钮
	public void CloseButton()
	{
		StopMopUp();
		ClosePanel();
	}

	//开始扫荡按钮
	public void StartMopUpButton()
	{
        Tip.SetActive(false);
		if(startMopUp)
		{
			//停止扫荡
			StopMopUp();
		}
		else
		{
			if(StartCoolTime)  //消耗元宝
			{
				// Costs one diamond per started 360 s of cooldown, rounded up. For example, 400 s
				// gives 400/360 → 1, plus 1 for the 40 s remainder, so 2.
				uint Diamond = (uint)(CDTiming / 360);
                if (CDTiming % 360 != 0)
                    Diamond++;
				// Confirming the dialog calls CleanCD.
				main.Instance.MessagePanelManager.handle = CleanCD;
				main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "挑战时间冷却中，清除冷却需消耗" + Diamond + "元宝");
			}
			else
			{
				//开始扫荡
				StartMopUp();
			}
		}
	}

	//发送扫荡协议
	public void SendCMD()
	{
		//防止数据出错
		if(MopUpCount<=0) return;
		//已无该次数
		if(MopUpCount>NowScr.CanBattleCount)
		{
			main.Instance.MessageBox("该地图剩余次数不足!");
			return;
		}
		
		// When main.Instance.CheckPackage(1,1) fails, the run is stopped instead of sending.
		if(!main.Instance.CheckPackage(1,1))
		{
			StopMopUp();
			return;
		}
		//判断是否是地图
		if(ConfigManager.Instance.MapDataDic.ContainsKey(MapID))
		{
			stUserCleanMapCmd cmd=new stUserCleanMapCmd();
			cmd.mapID=MapID;
			cmd.isStart=0;
			if(MopUpEdCount==0)
			{
				cmd.isStart=1;
			}
			NetworkManager.Instance.Send(cmd);
			MopUpCount--;
			// The map panel's and MapMain's daily counters are both advanced locally as each
			// request is sent.
			NowScr.SetDayCount();
			MapMain.Instance.SetDayCount(MapID);
			MopUpLabel.text=MopUpCount.ToString();
			MopUpEdCount++;
		}
	}

	//开始扫荡
	public void StartMopUp()
	{

		//防止加速
		if(startMopUp)
			return;
		
		if(MopUpCount>NowScr.CanBattleCount)
		{
			main.Instance.MessageBox("该地图剩余次数不足!");
			return;
		}

		// The action check covers all selected rounds at once, as MapAction times MopUpCount.
		if(!main.Instance.CheckAction(MapAction*(uint)MopUpCount))
			return;

		if(MopUpCount<=0)
		{
			main.Instance.MessageBox("请选择扫荡次数");
			return;
		}
		
		//删除扫荡面版
		foreach(GameObject Res in ResultList)
		{
			Destroy(Res);
		}
		ResultList.Clear ();
		ResultPanelShow.transform.localPosition=Vector3.zero;
		//设置位置
		DragPanel.transform.localPosition = new Vector3(-118f, 45f, -1f);
		DragPanel.transform.GetComponent<UIPanel> ().clipRange = new Vector4 (0f, -100f, 650, 454);
		MopUpEdCount = 0;
		startMopUp = true;
		Timing = 0f;
		startButton.spriteName="MopUP_EndMop";
		closeButton.isEnabled=false;
		leftButton.isEnabled=false;
		rightButton.isEnabled=false;
		//加载第一个
		CreatPrefab ();
		SendCMD ();
	}

	//结束扫荡
	public void StopMopUp()
	{
		if(startMopUp)
		{
			startMopUp = false;
			Timing = 0f;
			startButton.spriteName="MopUP_StartMop";
			closeButton.isEnabled=true;
			leftButton.isEnabled=true;
			rightButton.isEnabled=true;
			// Stopping requests the cooldown end again; the loading circle stays up until
			// MopUpCDretrun hides it.
			stUserRequestCleanMapEndTimeCmd cmd=new stUserRequestCleanMapEndTimeCmd();
			NetworkManager.Instance.Send (cmd);
			main.Instance.LoadingCircle (true);
		}
	}

	//返回扫荡结果
	public void RetrunCMD(string result)
	{
		// The reply is semicolon-separated: field 0 is experience, 1 is gold, 4 is the reward ID
		// and 5 is the item ID.
		string [] res=result.Split(';');
		string exp=res[0];
		string gold=res[1];
		uint rewardid=uint.Parse(res[4]);
		//没有悟解奖励
		if(rewardid!=0&&ConfigManager.Instance.RewardDataDic[rewardid].Type==(uint)RandRewardType.Rune)
			rewardid=0;
		uint item=uint.Parse(res[5]);
		// Fills the most recently created panel, labelled with the number of rounds sent so far.
		ResultList[ResultList.Count-1].GetComponent<ResultPanelManager>().SetResult(exp,gold,rewardid,item,DragPanel,MopUpEdCount);
		if(MopUpCount<=0)
		{
			StopMopUp();
		}
		else
		{
			CreatPrefab();
		}
	}

	//上移
	public void MovePos(float Movevalue)
	{
		TweenPosition iTen=ResultPanelShow.GetComponent<TweenPosition>();
		iTen.from=ResultPanelShow.transform.localPosition;
		iTen.to=ResultPanelShow.transform.localPosition+new Vector3(0,Movevalue,0);
		iTen.Reset();
		iTen.Play(true);
	}
	//刷新结果面板
	public void CreatPrefab()
	{
		GameObject ResultManager=Instantiate(ResultPanel) as GameObject;
		ResultManager.transform.parent=ResultPanelShow.transform;
		ResultManager.transform.localScale=new Vector3(1,1,1);
		ResultManager.GetComponent<ResultPanelManager>().SetLabel(MopUpEdCount+1);
		// Each panel sits 180 below the previous one. If a panel would appear below -430, the
		// container tweens so the panel lands at -290. For example, panels at 0, -180, -360 and
		// -540 with the container at 0 give -540, so the container moves by 250.
		if(ResultList.Count>0)
			ResultManager.transform.localPosition=new Vector3(0,ResultList[ResultList.Count-1].transform.localPosition.y-180,0);
		else
			ResultManager.transform.localPosition=new Vector3(0,0,0);
		float moveValue=ResultManager.transform.localPosition.y+ResultPanelShow.transform.localPosition.y;
		if(moveValue<-430)
			MovePos(-290-moveValue);
		ResultList.Add(ResultManager);
	}

	public void RetrunCD(uint cd)
	{
		// cd is an absolute server time; only a future value starts the countdown, using the
		// seconds that remain.
		if(cd>main.Instance.NowServerTime)
		{
			StartTiming(cd-main.Instance.NowServerTime);
		}
		else
		{
			StartCoolTime=false;
			CoolTimeLabel.enabled=false;
		}
	}

	public void CleanCD()
	{
        uint Diamond = (uint)(CDTiming / 360);
        if (CDTiming % 360 != 0)
            Diamond++;

        // Once the diamond check passes, the reset is sent and the run starts at once, without
        // waiting for a reply.
        if (main.Instance.CheckDiamond(Diamond))
		{
			stUserResetCleanMapEndTimeCmd cmd=new stUserResetCleanMapEndTimeCmd();
			NetworkManager.Instance.Send(cmd);
			StartMopUp();
		}
	}

	public void StartTiming(double pvpCoolTime)
	{
        CDTiming = (float)pvpCoolTime;
        CoolTimeLabel.enabled = true;
        StartCoolTime = true;
	}
}
