/*
 * Fills one opponent row from a PvPData. It shows a rank of 0 as ">9000" and the win rate as a
 * truncated whole percent, so 7 wins in 9 battles gives 77 and zero battles gives "0". CanFight
 * never shows the fight button on the row whose name matches the player's own name, and SetRankCup
 * shows a cup sprite only for ranks 1 to 3.
 */
using UnityEngine;

public class PvPPlayerInfoManager : MonoBehaviour {
	
	public UISprite Img_PlayerHead;
	public GameObject Button_Fight;
	public UILabel Label_Rank;
	public UILabel Label_WinRate;
	public UILabel Lable_FightCount;
	public UILabel Label_PlayerName;
	public UIDragPanelContents DargContents;
	
	public UISprite  Img_RankCup;
	
	public PvPData PvPdata;
	
	public void SetObj (PvPData pvpdata, UIDraggablePanel DargPanel) {
		PvPdata = pvpdata;
		DargContents.draggablePanel = DargPanel;
		main.Instance.SetHeadIcon(Img_PlayerHead, pvpdata.head);
		if (pvpdata.rank != 0) {
			Label_Rank.text = pvpdata.rank.ToString();
		} else {
			Label_Rank.text = ">9000";
		}
		Label_WinRate.text = pvpdata.battleCount == 0 ? "0" : ((int)((float)pvpdata.winCount / (float)pvpdata.battleCount * 100)).ToString();
		Lable_FightCount.text = pvpdata.battleCount.ToString();
		Label_PlayerName.text = pvpdata.name;
	}
	
	public void CanFight(bool canfight){
		if (PvPdata.name == main.Instance.playInfo.name) {
			Button_Fight.SetActive(false);
		} else {
			Button_Fight.SetActive(canfight);
		}
	}
	
	public void SetRankCup(int Rank){
		switch (Rank) {
		case 1:
			Img_RankCup.spriteName = "rank_rewards_list_First";
			Img_RankCup.enabled = true;
			break;
		case 2:
			Img_RankCup.spriteName = "rank_rewards_list_second";
			Img_RankCup.enabled = true;
			break;
		case 3:
			Img_RankCup.spriteName = "rank_rewards_list_third";
			Img_RankCup.enabled = true;
			break;
		default:
			Img_RankCup.enabled = false;
			break;
		}
	}
}
