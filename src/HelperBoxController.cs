/*
 * Shows helper text in a box that is either small or large. Clicking a small box advances to the
 * next step; clicking a large box reports the current tyroID as finished and ends the helper. For
 * tyroID 1, some steps are intercepted first to drive the battle.
 */
using UnityEngine;

public class HelperBoxController : MonoBehaviour {

	public UISprite Bg;

	public UILabel Label;

	public NewHelperManager Manager;

	private bool isSamll = true;

	public void SetMessage(string msg)
	{
		if(this.gameObject.activeSelf == false)
		{
			this.gameObject.SetActive(true);
		}

		Label.text = msg;
	}

	public void SetType(bool small)
	{
		isSamll = small;

		if(small)
		{
			// In both sizes the skip label's tween moves 10 units down; only its base height
			// changes with the box.
			Bg.transform.localScale = new Vector3(520,155,1);

			SKipLabel.GetComponent<TweenPosition>().from = new Vector3(218.5f,-44,0);

			SKipLabel.GetComponent<TweenPosition>().to = new Vector3(218.5f,-54,0);

		}
		else
		{
			Bg.transform.localScale = new Vector3(520,500,1);

			SKipLabel.GetComponent<TweenPosition>().from = new Vector3(218.5f,-218,0);

			SKipLabel.GetComponent<TweenPosition>().to = new Vector3(218.5f,-228,0);
		}
	}

	public GameObject SKipLabel;

	void OnClick()
	{
		if (Manager.GettyroID() == 1)
		{
			switch (Manager.GetStep())
			{
                // Step 4 uses break, not return, so after the blood animation is hidden the click
                // still reaches the size check below.
                case 4:
                    {
                        Battle3DMain.Instance.ShowBloodAnim(false);
                        break;
                    }
				//第一场战斗belong出卡;
				case 5:
					{
                        Battle3DMain.Instance.PlayBattleAction();
						main.Instance.HelperManager.HideObj();
						return;
					}
				//自动战斗;
				case 9:
					{
						Battle3DMain.Instance.AutoBattle();
						main.Instance.HelperManager.EndHelper();
						
						stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
						
						finishCmd.tyroID = 1;
						
						NetworkManager.Instance.Send(finishCmd);
						return;
					}
			}
		}
		if(!isSamll)
		{
			stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
			
			finishCmd.tyroID = (uint)main.Instance.HelperManager.GettyroID();
			
			NetworkManager.Instance.Send(finishCmd);
			
			main.Instance.HelperManager.EndHelper();

		}
		else
		{
			Manager.NextStep();
		}
	}

	public void SetSkipLabel(bool Enable)
	{
		SKipLabel.SetActive(Enable);
	}
}
