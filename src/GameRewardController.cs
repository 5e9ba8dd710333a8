/*
 * Hub for the reward screens. SetRewardInfo stores the server's reward info, picks the next
 * online-time reward and either starts its countdown or flags it ready, and sets the notice
 * sprites for level, login and activity rewards. ShowRewardPanel then opens one sub-panel and
 * initialises it from that stored info, so SetRewardInfo has to run first. Update drives the
 * online countdown, and GetReward is the path the sub-panels use to claim a reward.
 */
using UnityEngine;
using System;


public class GameRewardController : InterfacePanelBasic {

	public TimeRewardPanel TimeRewardManager;
	public LevelRewardPanel LevelRewardManager;
	public KeyExchangePanel KeyExchangeManager;
	public KeyRewardPanel KeyRewardManager;
	public ActRewardPanel ActRewardManager;
	public LoginRewardPanel LoginRewardManager;

	public UISprite gameRewardNotice;
	public UISprite actRewardNotice;
	public UISprite keyRewardNotice;
	public UISprite keyExchangeNotice;
	public UISprite loginRewardNotice;

	public UISprite OnlineRewardNotice;
	public UILabel OnlineRewardTiming;
	public UIButton OnlineRewardButton;

	public UILabel LevelRewardCount;

	/// <summary>
	/// Kept for ShowRewardPanel and null until SetRewardInfo first runs.
	/// </summary>
	private stUserReturnEncourageInfoCmd RewardInfo;

	/// <summary>
	/// TimeRewardPanel reads this to decide whether the online reward can be claimed yet.
	/// </summary>
	[HideInInspector]
	public bool StartTiming = false;
	private float lastTime;

	public RewardButtonType panelType;

	private GameRewardData OnlineReward = new GameRewardData();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (StartTiming)
		{
			// lastTime is in seconds. For example, 125.7 left truncates to 125 and shows as 2:05,
			// with seconds under 10 padded by hand.
			lastTime -= Time.deltaTime;
			if (lastTime >= 0)
			{
				TimeSpan ts = new TimeSpan(0,0,(int)lastTime);
				if (ts.Seconds < 10)
				{
					OnlineRewardTiming.text = ts.Minutes + ":0" + ts.Seconds;
				}
				else
				{
					OnlineRewardTiming.text = ts.Minutes + ":" + ts.Seconds;
				}
			}
			else
			{
				// Once the time passes zero, the timer stops and the online reward notice comes
				// on.
				StartTiming = false;
				OnlineRewardTiming.text = "0";
				OnlineRewardNotice.enabled = true;
			}
		}
	}

	void OnEnable()
	{
		ShowPanel();
	}

	public void Show(bool isshow)
	{
		if(isshow == true)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			ClosePanel();
		}
	}

	public void ShowRewardPanel(RewardButtonType type)
	{
		// LevelRewardObjManager.GetButtonClick reads panelType later to clear the login notice.
		panelType = type;
		switch (type)
		{
		case RewardButtonType.TimeReward:
			TimeRewardManager.Show(true);
			TimeRewardManager.InitPanel(OnlineReward);
			break;
		case RewardButtonType.LevelReward:
			// Types 1 and 2 select the level and login branches of
			// LevelRewardObjManager.InitPanel.
			LevelRewardManager.Show(true);
			LevelRewardManager.InitPanel(1,RewardInfo);
			break;
		case RewardButtonType.LoginReward:
			LoginRewardManager.Show(true);
			LoginRewardManager.InitPanel(2, RewardInfo);
			break;
		case RewardButtonType.KeyExchange:
			KeyExchangeManager.Show(true);
			break;
		case RewardButtonType.KeyReward:
			KeyRewardManager.Show(true);
			break;
		case RewardButtonType.ActReward:
			ActRewardManager.Show(true);
			ActRewardManager.InitPanel(RewardInfo);
			break;
		}
	}

	public void SetRewardInfo(stUserReturnEncourageInfoCmd cmd)
	{
		OnlineRewardButton.isEnabled = false;

		RewardInfo = cmd;

		bool isShowRewardNotice = false;

		OnlineRewardNotice.enabled = false;

		// Picks the first online reward not yet taken; if all are taken OnlineReward stays empty
		// (Id 0).
		OnlineReward = new GameRewardData();
		for (int i = 0; i < ConfigManager.Instance.OnlineRewardData.Count;i++ )
		{
			if(RewardInfo.onlineRewardTime[i] == 0)
			{
				OnlineReward = ConfigManager.Instance.OnlineRewardData[i];
				break;
			}
		}
		// The reward is ready when online time already exceeds its requirement. An equal time
		// starts a zero countdown that finishes on the next frame.
		if (OnlineReward.Id != 0)
		{
			if (RewardInfo.onlineTotalTime > OnlineReward.Value)
			{
				OnlineRewardTiming.text = "0";
				OnlineRewardNotice.enabled = true;
				isShowRewardNotice = true;
			}
			else
			{
				lastTime = OnlineReward.Value - RewardInfo.onlineTotalTime;
				StartTiming = true;
			}
			OnlineRewardButton.isEnabled = true;
		}

		uint levelcount = 0;
		// Counts the level rewards not yet taken whose required level the player has reached.
		for (int i = 0; i < ConfigManager.Instance.LevelRewardData.Count; i++)
		{
			if (cmd.levelReward[i] == 0 && ConfigManager.Instance.LevelRewardData[i].Value <= main.Instance.playInfo.level)
			{
				levelcount++;
			}
		}
		LevelRewardCount.text = levelcount.ToString();
		if(levelcount > 0)
			isShowRewardNotice = true;

		loginRewardNotice.enabled = false;
		for (int i = 0; i < cmd.login.Length;i++ )
		{
			if (cmd.monLoginReward[i] == 0 && cmd.login[i] == 1)
			{
				// Only today's row counts; for example, index 4 is the 5th of the month.
				if (i == DateTime.Now.Day - 1)
				{
					loginRewardNotice.enabled = true;
					isShowRewardNotice = true;
					break;
				}
			}
		}

		actRewardNotice.enabled = false;
		uint[] info = cmd.livenessInfo;
		uint ActValuenum = info[0] * 10 + info[1] * 10 + info[2] * 20 + info[3] * 10 + info[4] * 20 + info[5] * 50;
		UIButton[] ActReward = ActRewardManager.GetComponent<ActRewardPanel>().ActReward;
		// The chain flags the first unlocked tier not yet taken. With 90 points and tiers 0 and 1
		// taken, the third branch fires.
		if (ActValuenum >= 20 && cmd.livenessTake[0] == 0)
		{
			actRewardNotice.enabled = true;
			isShowRewardNotice = true;
		}
		else if (ActValuenum >= 40 && cmd.livenessTake[1] == 0)
		{
			actRewardNotice.enabled = true;
			isShowRewardNotice = true;
		}
		else if (ActValuenum >= 80 && cmd.livenessTake[2] == 0)
		{
			actRewardNotice.enabled = true;
			isShowRewardNotice = true;
		}
		else if (ActValuenum >= 120 && cmd.livenessTake[3] == 0)
		{
			actRewardNotice.enabled = true;
			isShowRewardNotice = true;
		}

		if (isShowRewardNotice)
		{
			gameRewardNotice.gameObject.SetActive(true);
		}
		else
		{
			gameRewardNotice.gameObject.SetActive(false);
		}

		main.Instance.LoadingCircle(false);
	}

	public void GetReward(uint EnId)
	{
		// Nothing is sent when the package check fails. Otherwise the take request is followed by
		// a new info request.
		if (!main.Instance.CheckPackage(4, 0))
		{
			return;
		}
		stUserTakeEncourageRewardCmd cmd = new stUserTakeEncourageRewardCmd();
		cmd.enID = EnId;
		NetworkManager.Instance.Send(cmd);

		stUserRequestEncourageInfoCmd cmd2 = new stUserRequestEncourageInfoCmd();
		NetworkManager.Instance.Send(cmd2);
	}

}
