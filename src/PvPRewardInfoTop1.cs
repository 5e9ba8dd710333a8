/*
 * Fills the first-place reward row with the gold amount, the card name and a card instance loaded
 * from Resources and parented under Img_Card. The card id is kept so that a click opens the card
 * view, but only when CardAttributeDic still contains that id.
 */
using UnityEngine;

public class PvPRewardInfoTop1 : MonoBehaviour
{
	
	public UILabel RewardGold;
	public UILabel RewardCard;
	public GameObject Img_Card;
	
	private uint cardid;
	
	public void RefreshPanel(PvPRewardData data) {
		RewardGold.text = ConfigManager.Instance.RewardDataDic[data.RewardGold].Num.ToString();
		RewardCard.text = ConfigManager.Instance.CardAttributeDic[data.RewardCard].cardname;
		GameObject Card = Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof (GameObject))) as GameObject;
		Card.transform.parent = Img_Card.transform;
		Card.transform.localPosition = Vector3.zero;
		Card.transform.localScale = Vector3.one;
		cardid = data.RewardCard;
		Card.GetComponent<CardManager>().SetObjType(CardObjType.BattleCard, ConfigManager.Instance.CardAttributeDic[data.RewardCard]);
	}
	
	void OnClick () {
		if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid)) {
			main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[cardid]);
		}
	}
}
