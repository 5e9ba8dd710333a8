/*
 * Shows and opens one mop-up reward icon. SetIcon stores a reward ID and, depending on its
 * RewardDataDic type, shows the icon of a card (type 1) or a magic entry (type 2). Clicking opens
 * the matching card or magic view. Other types, and item IDs missing from their table, do nothing.
 */
using UnityEngine;

public class MopUpReward : MonoBehaviour {
	

	private uint Rewardid;

	public void SetIcon(uint rewardid,UISprite IconBg)
	{
		Rewardid=rewardid;
		switch(ConfigManager.Instance.RewardDataDic[Rewardid].Type)
		{
		case 1:
			if(ConfigManager.Instance.CardAttributeDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Rewardid].ItemID))
			{
				main.Instance.ShowIconByID(GetComponent<UISprite>(),ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID].icon,IconBg);
			}
			break;
		case 2:
			if(ConfigManager.Instance.MagicDataDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Rewardid].ItemID))
			{
				main.Instance.ShowIconByID(GetComponent<UISprite>(),ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID].ico,IconBg);
			}
			break;
		}
	}

	/// <summary>
	/// SetIcon must run first, because the click looks up the stored Rewardid.
	/// </summary>
	void OnClick()
	{
		switch(ConfigManager.Instance.RewardDataDic[Rewardid].Type)
		{
		case 1:
			if(ConfigManager.Instance.CardAttributeDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Rewardid].ItemID))
			{
				main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID]);
			}
			break;
		case 2:
			if(ConfigManager.Instance.MagicDataDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Rewardid].ItemID))
			{
				main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID]);
			}
			break;
		}
	}

}
