/*
 * Shows the panel whenever it is enabled. SetRewardList sets one icon per reward id, in order, and
 * hides the remaining slots up to four. Show(false) closes through ClosePanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetRewardManager : InterfacePanelBasic{

	public IconManager[] RewardManagerList;

	void OnEnable()
	{
		ShowPanel();
	}
	public void Show(bool isshow)
	{
		if(isshow)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			ClosePanel();
		}
	}
	/// <summary>
	/// 设置奖励信息的Icon。
	/// </summary>
	/// <param name="Reward">传入的参数为奖励列表</param>
	public void SetRewardList(List<uint> Reward)
	{
		for(int i=0;i<Reward.Count;++i)
		{
			RewardManagerList[i].SetIcon(Reward[i]);
			RewardManagerList[i].gameObject.SetActive(true);
		}
		for(int i=Reward.Count;i<4;++i)
		{
			RewardManagerList[i].gameObject.SetActive(false);
		}
	}
}
