/*
 * Fills one mop-up round panel. SetLabel marks the round as in progress, then SetResult shows
 * experience, money and the round's result text. It reveals the reward and item icons only for
 * nonzero IDs, and hooks the panel's contents to the shared draggable panel so the list scrolls.
 */
using UnityEngine;

public class ResultPanelManager : MonoBehaviour {

	//扫荡奖励
	public MopUpReward Rewards;
	//道具奖励
	public MopUpReward ItemRewards;
	public UILabel Money;
	public UILabel Exp;
	public UIDragPanelContents DragContents;
	public UILabel Lun;
	public GameObject ResultPanel;
	public UISprite IconBg;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void SetLabel(int LunCount)
	{
		Lun.text="第"+LunCount.ToString ()+"轮扫荡中....";
	}
	
	//赋值
	public void SetResult(string exp,string money,uint Result,uint Item,UIDraggablePanel DragPanel,int LunCount)
	{
		DragContents.draggablePanel = DragPanel;
		Exp.text=exp;
		Money.text=money;
		Lun.text="第"+LunCount.ToString ()+"轮扫荡结果";
		ResultPanel.SetActive (true);
		if(Result!=0)
		{
			Rewards.SetIcon(Result,IconBg);
			Rewards.transform.parent.gameObject.SetActive (true);
		}
		if(Item!=0)
		{
			ItemRewards.GetComponent<UISprite> ().spriteName = ConfigManager.Instance.itemDic [Item].picture;
			ItemRewards.transform.parent.gameObject.SetActive (true);
		}
	}
}
