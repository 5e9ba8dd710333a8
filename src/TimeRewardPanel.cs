/*
 * Online-time reward panel. InitPanel shows the required time and the gift's icons, and enables
 * the get button only when GameRewardController's countdown is no longer running.
 */
using UnityEngine;
using System.Collections.Generic;

	public class TimeRewardPanel : InterfacePanelBasic {

		public UILabel Title;
		public IconManager[] Icon;
		public UIButton GetButton;

		private uint GiftID;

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

		private void OnClick()
		{
			Show(false);
		}

		public void InitPanel(GameRewardData data)
		{
			GiftID = data.Id;
			GetButton.isEnabled = false;
			// Value is in seconds and is shown as whole minutes, so 300 shows 5 and 330 also shows
			// 5.
			Title.text = (data.Value/60).ToString();
			List<uint> IdList = ConfigManager.Instance.GiftDataDic[data.GiftId].RewardId;
			for (int i = 0; i < IdList.Count ; i++)
			{
				if(IdList[i] != 0)
				{
					Icon[i].SetIcon(IdList[i]);
					Icon[i].gameObject.SetActive(true);
					
				}
			}
			if (!InterfaceMain.Instance.GameRewardManager.StartTiming)
			{
				GetButton.isEnabled = true;
			}
		}

		public void GetButtonClick()
		{
			// Rechecks the countdown at click time and shows a message instead of claiming early.
			if (InterfaceMain.Instance.GameRewardManager.StartTiming)
			{
				main.Instance.MessageBox("时间未到,请耐心等待");
				return;
			}
			InterfaceMain.Instance.GameRewardManager.GetReward(GiftID);
			ClosePanel();
		}
	}
