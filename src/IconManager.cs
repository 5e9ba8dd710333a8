/*
 * Reward icon. SetIcon draws the icon and shows an "X" count only when the reward's configured Num
 * is above 1. A click opens the card or magic view for reward types 1 and 2, while other types and
 * unknown ids do nothing.
 */
using UnityEngine;

public class IconManager : MonoBehaviour {

	public UISprite icon;
	public UISprite iconbg;
	public UILabel Num;

	private uint Rewardid;

	public void SetIcon(uint rewardid)
	{
		Rewardid = rewardid;
		main.Instance.ShowIconByID(icon, rewardid, iconbg);
		if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardid) && ConfigManager.Instance.RewardDataDic[rewardid].Num > 1)
		{
			Num.text = "X" + ConfigManager.Instance.RewardDataDic[rewardid].Num;
		}
		else
		{
			Num.text = "";
		}
	}

	public void OnClick()
	{
		if (ConfigManager.Instance.RewardDataDic.ContainsKey(Rewardid))
		{
			switch (ConfigManager.Instance.RewardDataDic[Rewardid].Type)
			{
			case 1:
				main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID]);
				break;
			case 2:
				main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[Rewardid].ItemID]);
				break;
			}
		}
	}
}
