/*
 * Daily activity reward panel. InitPanel turns the server's activity counts into a weighted score,
 * unlocks the four daily tier rewards and the monthly reward, marks which activity rows are
 * complete, and caches the taken flags and totals. GetRewardBtnOnClick rechecks those cached
 * values before asking GameRewardController for a reward. DoButtonClick sends the player to the
 * scene for an activity. InitPanel must run before any reward click, because the cached arrays
 * start null.
 */
using UnityEngine;


	public class ActRewardPanel : InterfacePanelBasic {

		public UISlider ProBar;
		public UILabel ProLabel;
		public UIButton[] ActReward;
		public UILabel[] ActValue;
		public UIButton[] ActDoButton;
		public ActRewardDoButton[] ActDoButtonScript;
		public UISprite[] ActDoButtonSpr;

		public UILabel MonActValue;
		public UIButton MonReward;

		/// <summary>
		/// InitPanel caches these for GetRewardBtnOnClick: the per-tier taken flags (non-zero means
		/// taken), the monthly taken flag, today's weighted score and the monthly total.
		/// </summary>
		private uint[] ActRewardTake;
		private uint MonRewardTake;
		private uint TodayactValue;
		private uint MonValue;

		void OnEnable()
		{
			ShowPanel();
		}

		public void Show(bool isshow)
		{
			if(isshow == true)
			{
				// Activating the object triggers OnEnable, which calls ShowPanel.
				this.gameObject.SetActive(true);
			}
			else
			{
				ClosePanel();
			}
		}

		public void DoButtonClick(ActType type)
		{
			switch (type)
			{
			case ActType.Battle:
				// Battle, card draw and ride are each gated by CheckLevel with its own value,
				// while Mission loads the map with no gate.
				if (main.Instance.CheckLevel(8))
				{
					main.Instance.LoadLeveL(Level.PvP);
				}
				break;
			case ActType.DarwCard:
				if (main.Instance.CheckLevel(4))
				{
					main.Instance.GoSceneType = SecondaryButton.Null;
					main.Instance.LoadLeveL(Level.DrawCard);
				}
				break;
			case ActType.ARide:
				if (main.Instance.CheckLevel(11))
				{
					main.Instance.GoSceneType = SecondaryButton.ARide;
					main.Instance.LoadLeveL(Level.Map);
				}
				break;
			case ActType.Mission:
				main.Instance.GoSceneType = SecondaryButton.Mission;
				main.Instance.LoadLeveL(Level.Map);
				break;
			case ActType.GoldExchange:
				// Gold exchange and recharge close both this panel and the parent reward panel
				// before opening their own view.
				ClosePanel();
				InterfaceMain.Instance.GameRewardManager.ClosePanel();
				stUserRequestHotInfoCmd cmd = new stUserRequestHotInfoCmd();
				NetworkManager.Instance.Send(cmd);
				InterfaceMain.Instance.HotactManager.NowopenPanel = 4;
				break;
			case ActType.Recharge:
				ClosePanel();
				InterfaceMain.Instance.GameRewardManager.ClosePanel();
				main.Instance.ShowDiamondShop(true);
				break;
			}
		}

		public void ChangeButtonType(int index, bool Complete)
		{
			ActDoButtonScript[index].SetType(Complete);
		}

		public void InitPanel(stUserReturnEncourageInfoCmd cmd)
		{
			ActRewardTake = cmd.livenessTake;
			MonRewardTake = cmd.monLivenessTake;
			MonValue = cmd.monLivenessTotal;
			uint[] info = cmd.livenessInfo;
			for (int i = 0; i < ActValue.Length;i++ )
			{
				ActValue[i].text = info[i].ToString();
			}
			// The weights per activity are 10, 10, 20, 10, 20 and 50. With every count at its
			// completion threshold below (1, 2, 1, 3, 2, 1), the score is 10+20+20+30+40+50 = 170,
			// the shown maximum.
			uint ActValuenum = info[0] * 10 + info[1] * 10 + info[2] * 20 + info[3] * 10 + info[4] * 20 + info[5] * 50;
			ProLabel.text = ActValuenum.ToString()+"/170";

			ProBar.sliderValue = (float)ActValuenum/(float)170;
			TodayactValue = ActValuenum;

			// Tiers unlock at 20, 40, 80 and 120 points, so a score of 50, for example, enables
			// rewards 0 and 1 only.
			if (ActValuenum >= 120)
			{
				ActReward[0].isEnabled = true;
				ActReward[1].isEnabled = true;
				ActReward[2].isEnabled = true;
				ActReward[3].isEnabled = true;
			}
			else if(ActValuenum >= 80)
			{
				ActReward[0].isEnabled = true;
				ActReward[1].isEnabled = true;
				ActReward[2].isEnabled = true;
				ActReward[3].isEnabled = false;
			}
			else if(ActValuenum >= 40)
			{
				ActReward[0].isEnabled = true;
				ActReward[1].isEnabled = true;
				ActReward[2].isEnabled = false;
				ActReward[3].isEnabled = false;
			}
			else if (ActValuenum >= 20)
			{
				ActReward[0].isEnabled = true;
				ActReward[1].isEnabled = false;
				ActReward[2].isEnabled = false;
				ActReward[3].isEnabled = false;
			}
			else
			{
				ActReward[0].isEnabled = false;
				ActReward[1].isEnabled = false;
				ActReward[2].isEnabled = false;
				ActReward[3].isEnabled = false;
			}

			// Tiers already taken are disabled whatever the score, and livenessTake must have at
			// least as many entries as ActReward.
			for (int i = 0; i < ActReward.Length;i++)
			{
				if (cmd.livenessTake[i] != 0)
				{
					ActReward[i].isEnabled = false;
				}
			}

			// Every row is reset to incomplete first, so a refresh can't leave a stale completed
			// state behind.
			for (int i = 0; i < ActDoButton.Length; i++ )
			{
				ChangeButtonType(i,false);
			}

			if (info[0] >= 1)
			{
				ChangeButtonType(0, true);
			}
			if (info[1] >= 2)
			{
				ChangeButtonType(1, true);
			}
			if (info[2] >= 1)
			{
				ChangeButtonType(2, true);
			}
			if (info[3] >= 3)
			{
				ChangeButtonType(3, true);
			}
			if (info[4] >= 2)
			{
				ChangeButtonType(4, true);
			}
			if (info[5] >= 1)
			{
				ChangeButtonType(5, true);
			}

			MonActValue.text = cmd.monLivenessTotal.ToString() + "/3500";
			// The monthly reward needs a total of at least 3500 and must not have been taken yet.
			if (cmd.monLivenessTotal >= 3500 && cmd.monLivenessTake == 0)
			{
				MonReward.isEnabled = true;
			}
			else
			{
				MonReward.isEnabled = false;
			}
		}

		public void GetRewardBtnOnClick(byte type)
		{
			// Each branch repeats InitPanel's unlock rule against the cached values. Types 0 to 3
			// are the daily tiers and type 4 is the monthly reward, and each uses the
			// ActRewardData entry at the same index. The button is disabled before the request is
			// made. Any other type, or a failed check, does nothing.
			if (type == 0 && ActRewardTake[type] == 0 && TodayactValue >= 20)
			{
				ActReward[0].isEnabled = false;
				InterfaceMain.Instance.GameRewardManager.GetReward(ConfigManager.Instance.ActRewardData[type].Id);
			}
			else if(type == 1 && ActRewardTake[type] == 0 && TodayactValue >= 40)
			{
				ActReward[1].isEnabled = false;
				InterfaceMain.Instance.GameRewardManager.GetReward(ConfigManager.Instance.ActRewardData[type].Id);
			}
			else if (type == 2 && ActRewardTake[type] == 0 && TodayactValue >= 80)
			{
				ActReward[2].isEnabled = false;
				InterfaceMain.Instance.GameRewardManager.GetReward(ConfigManager.Instance.ActRewardData[type].Id);
			}
			else if (type == 3 && ActRewardTake[type] == 0 && TodayactValue >= 120)
			{
				ActReward[3].isEnabled = false;
				InterfaceMain.Instance.GameRewardManager.GetReward(ConfigManager.Instance.ActRewardData[type].Id);
			}
			else if (type == 4 && MonRewardTake == 0 && MonValue >= 3500)
			{
				MonReward.isEnabled = false;
				InterfaceMain.Instance.GameRewardManager.GetReward(ConfigManager.Instance.ActRewardData[type].Id);
			}

		}
	}
