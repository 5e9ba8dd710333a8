/*
 * One row of the level, login or monthly-login reward lists. InitPanel picks the row's config
 * entry by type (1 level, 2 daily login, 3 monthly). From the server info it then enables the get
 * button, replaces it with a claimed or missed tip, or leaves it disabled, and fills the icons
 * from the entry's gift. GetButtonClick claims through GameRewardController and marks the row
 * claimed without waiting for a reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelRewardObjManager : MonoBehaviour {

	public UISprite[] title;
	public UILabel TitleLabel;
	public IconManager[] Icon;

	public UISprite Tip;
	public UIButton GetButton;

	private GameRewardData Data;

	public void InitPanel(stUserReturnEncourageInfoCmd cmd, int index, uint type)
	{
		GetButton.isEnabled = false;

		if (type == 1)
		{
			Data = ConfigManager.Instance.LevelRewardData[index];

			title[0].spriteName = "LevelLabel1";
			title[1].spriteName = "LevelLabel2";
			if (cmd.levelReward[index] != 0)
			{
				GetButton.gameObject.SetActive(false);
				Tip.spriteName = "hadGet";
				Tip.gameObject.SetActive(true);
			}
			else if (main.Instance.playInfo.level >= Data.Value)
			{
				GetButton.isEnabled = true;
			}
			title[0].MakePixelPerfect();
			TitleLabel.text = Data.Value.ToString();

		}
		else if (type == 2)
		{
			Data = ConfigManager.Instance.LoginRewardData[index];

			title[0].spriteName = "LoginLabel1";
			title[1].spriteName = "LoginLabel2";
			if (cmd.monLoginReward[index] != 0)
			{
				GetButton.gameObject.SetActive(false);
				Tip.spriteName = "hadGet";
				Tip.gameObject.SetActive(true);
			}
			else if (cmd.login[index] == 1)
			{
				// A day logged in but not claimed can be claimed only on its own date; earlier
				// days show the missed tip.
				if (index == DateTime.Now.Day - 1)
				{
					GetButton.isEnabled = true;
				}
				else
				{
					GetButton.gameObject.SetActive(false);
					Tip.spriteName = "PastGet";
					Tip.gameObject.SetActive(true);
				}
			}

			title[0].MakePixelPerfect();
			TitleLabel.text = Data.Value.ToString();

		}
		else if (type == 3)
		{
			Data = ConfigManager.Instance.LoginMonRewardData;

			byte LoginDay = 0;
			// Counts claimed days. With a required Value of 20 and 5 days claimed, the label shows
			// 15.
			foreach (uint dd in cmd.monLoginReward)
			{
				if (dd > 0)
				{
					LoginDay++;
				}
			}
			TitleLabel.text = (Data.Value - LoginDay).ToString();
			if (cmd.isTakeMonLoginReward > 0)
			{
				GetButton.gameObject.SetActive(false);
				Tip.spriteName = "hadGet";
				Tip.gameObject.SetActive(true);
			}
			else if (LoginDay >= Data.Value)
			{
				GetButton.isEnabled = true;
			}

		}

		// Icon needs at least as many slots as the gift's reward list, and zero ids are skipped.
		List<uint> IdList = ConfigManager.Instance.GiftDataDic[Data.GiftId].RewardId;
		for (int i = 0; i < IdList.Count ; i++)
		{
			if(IdList[i] != 0)
			{
				Icon[i].SetIcon(IdList[i]);
				Icon[i].gameObject.SetActive(true);
				
			}
		}
	}

	public void GetButtonClick()
	{
		GameRewardController manager = InterfaceMain.Instance.GameRewardManager;
		manager.GetReward(Data.Id);
		GetButton.gameObject.SetActive(false);
		if (manager.panelType == RewardButtonType.LoginReward)
		{
			manager.loginRewardNotice.gameObject.SetActive(false);
		}
		Tip.spriteName = "hadGet";
		Tip.gameObject.SetActive(true);
	}
}
