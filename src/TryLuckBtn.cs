/*
 * Switches one button between starting a bet and collecting its reward. SetLuck and SetAward set
 * its sprites, position and mode and clear the click lock. OnClick then sends the matching network
 * command once and updates the GambleControler on the parent transform.
 */
using UnityEngine;

public class TryLuckBtn : MonoBehaviour {
	public UISprite back;
	public UISprite Label;
	private bool isClick;
	/// <summary>
	/// Mode read by OnClick: 1 starts a bet, 2 takes the reward, and 0 makes clicks do nothing.
	/// </summary>
	private byte state = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetVisible(bool show)
	{
		this.gameObject.SetActive (show);
	}

	public void SetLuck()
	{
		SetVisible (true);
		back.spriteName = "ButtonBg2";
		Label.spriteName = "Label_do";
		transform.localPosition = new Vector3 (0, -265, 0);
		state = 1;
		isClick = false;
	}

	public void SetAward()
	{
		SetVisible (true);
		back.spriteName = "ButtonBg2";
		Label.spriteName = "Label_Reward";
		transform.localPosition = new Vector3 (-155, -265, 0);
		state = 2;
		isClick = false;
	}
	
	void OnClick() {
		// Blocks repeat sends after one accepted click until SetLuck or SetAward clears the flag.
		if(isClick) {
			return;
		}
		if (state == 0)
						return;
		GambleControler gambleControler = transform.parent.GetComponent<GambleControler> ();
		if (gambleControler != null) {
			switch(state)
			{
			case 1:
			{
				// With no bets left the click is refused before the lock is set, so the button
				// stays usable.
				if(gambleControler.BetDayCount<=0)
				{
					main.Instance.MessageBox("今天的赌博次数已经用完");
					return;
				}
				isClick = true;
				stUserRequestStartBetCmd cmd = new stUserRequestStartBetCmd();
				NetworkManager.Instance.Send(cmd);
				main.Instance.LoadingCircle(true);
				gambleControler.AddBetDayCount();
				gambleControler.ResetchangeBetData();
				gambleControler.isNoAward=true;
				break;
			}
			case 2:
			{
				isClick = true;
				stUserTakeBetRewardCmd cmd = new stUserTakeBetRewardCmd();
				NetworkManager.Instance.Send(cmd);
				main.Instance.LoadingCircle(true);
				gambleControler.ResetBetData();
				gambleControler.ResetchangeBetData();
				gambleControler.SetGetReward();
				gambleControler.SetSelectedNoLock();
				gambleControler.isNoAward=false;
				break;
			}
			}
		}
	}
}
