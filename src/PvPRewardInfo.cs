/*
 * Fills one non-first reward row. The reward amount comes from RewardDataDic, keyed by
 * data.RewardGold, so a missing key throws. Indices 1 and 2 get the second- and third-place
 * sprites, and any other index hides only the PvPRank sprite.
 */
using UnityEngine;

public class PvPRewardInfo : MonoBehaviour
{
	public UILabel PvPName;
	public UILabel RewardGold;
	public UISprite PvPRank;
	public UISprite rank_No;
	
	public void RefreshPanel(PvPRewardData data, int i) {
		PvPName.text = data.PvPName;
		RewardGold.text = ConfigManager.Instance.RewardDataDic[data.RewardGold].Num.ToString();
		if (i != 1 && i != 2) {
			PvPRank.enabled = false;
		} else if ( i == 1) {
			PvPRank.spriteName = "rank_rewards_list_second";
			PvPRank.enabled = true;
			rank_No.spriteName = "NO2";
			rank_No.enabled = true;
		} else {
			PvPRank.spriteName = "rank_rewards_list_third";
			PvPRank.enabled = true;
			rank_No.spriteName = "NO3";
			rank_No.enabled = true;
		}
	}
}
