/*
 * One of the message panel's buttons: SetButtonType picks its sprite and remembers its role, and
 * OnClick hides the panel and then acts on that role. The AddPackage role opens a second, YesOrNo
 * panel whose confirm handle is AddPackage. The purchase request is therefore sent only when that
 * panel's Yes button runs the handle.
 */
using UnityEngine;

public class MessagePanelButton : MonoBehaviour {

	public MessagePanelManager Manager;

	private MessageButtonType NowType;

	public UISprite ButtonImg;

	public void SetButtonType(MessageButtonType type)
	{
		string sp = string.Empty; 

		NowType = type;

		switch(type)
		{
		case MessageButtonType.AddMoney:
			{
				sp = "act_addMoney";
				break;
			}
		case MessageButtonType.AddPackage:
			{
				sp = "act_addPackage";
				break;
			}
		case MessageButtonType.No:
			{
				sp = "act_cancel";
				break;
			}
		case MessageButtonType.Strengthen:
			{
				sp = "act_strengthen";
				break;
			}
		case MessageButtonType.StrengthenMagic:
			{
				sp = "act_strengthen";
				break;
			}
		case MessageButtonType.Yes:
			{
				sp = "act_confirm";
				break;
			}

		// Unlisted types leave the sprite name empty but still show the button.
		default:break;
		}

		ButtonImg.spriteName = sp;
		
		gameObject.SetActive(true);
	}

	void OnClick()
	{
		main.Instance.HideMessagePanel();

		switch(NowType)
		{
		case MessageButtonType.AddMoney:
			{
				main.Instance.ShowDiamondShop(true);
				break;
			}
		case MessageButtonType.AddPackage:
			{
				//扩充背包格子;
				if(main.Instance.playInfo.cardmagicAddPack>=250)
				{
					main.Instance.MessageBox("背包已达到上限.");
					return;
				}

				// Returns without setting a handle when CheckDiamond rejects the cost of 50, just
				// as the check above does once 250 extra slots are reached.
				if(!main.Instance.CheckDiamond(50,MessagePanelStr.AddPackage))
				{
					return;
				}

				main.Instance.MessagePanelManager.handle=AddPackage;

				main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo,"消费50元宝扩充5格背包");
				break;
			}
		case MessageButtonType.No:
			{
				//取消
				main.Instance.MessagePanelManager.handle=null;

				break;
			}
		case MessageButtonType.Strengthen:
			{
				//强化卡牌;
				if(LeveLManager.Instance.CurrentLevel!= Level.Card)
				{
					if(CardListViewControler.Instance != null)
					{
                        // Outside the Card level, an existing card list view is destroyed at once
                        // and unused assets are unloaded before the load; inside it, the click
                        // does nothing more.
                        MonoBehaviour.DestroyImmediate(CardListViewControler.Instance.gameObject);
						Resources.UnloadUnusedAssets();
					}

					main.Instance.LoadLeveL(Level.Card);
				}
				break;
			}
		case MessageButtonType.StrengthenMagic:
			{
				//强化魔法阵;
				main.Instance.LoadLeveL(Level.Magic);
				break;
			}
		case MessageButtonType.Yes:
			{
				//肯定;
				Manager.OkButton();

				main.Instance.MessagePanelManager.handle=null;

				break;
			}
		default:
			{
				break;
			}
		}
	}

	public void AddPackage()
	{
		stUserAddCardPackCmd packageCmd = new stUserAddCardPackCmd();

		NetworkManager.Instance.Send(packageCmd);
	}
}
