/*
 * Configures the three-button message panel and remembers a skip choice. ChangeType sets each
 * button's role for the panel type, writes the text and hides the skip tick. SetPanelType must
 * therefore come after it to show the tick for a dialog type. If the panel is disabled while the
 * tick is shown and skipping was chosen through MessagePanelTip, the dialog type is sent to the
 * server and main marks it as skipped.
 */
using UnityEngine;

public class MessagePanelManager : MonoBehaviour {

	public MessagePanelButton[] buttons;

	public UILabel MessageLabel;

	public GameObject TipCheck;

	private MessagePanelType NowType;

	#region 按钮function
	public delegate void buttonOkHandle();
	#endregion

	/// <summary>
	/// Confirm action run by OkButton; the Yes and No buttons clear it to null.
	/// </summary>
	public buttonOkHandle handle=null;

	private bool isSkip = false;

	private enumDialogType  PanelType;

	void OnDisable()
	{
		if(TipCheck.activeSelf && isSkip)
		{
			stUserRequestSetDialogBoxShowCmd setCmd = new stUserRequestSetDialogBoxShowCmd();

			setCmd.getenumDialopType = (byte)PanelType;

			setCmd.value = 1;

			NetworkManager.Instance.Send(setCmd);

			main.Instance.SetMessagePanelSkip(PanelType);

			TipCheck.SetActive(false);
		}
	}

	public void ChangeType(MessagePanelType type,string Message)
	{
		NowType = type;

		switch(type)
		{
		case MessagePanelType.AddMoney:
			{
				// buttons needs at least three entries. Slot 1 is hidden for the AddMoney and
				// YesOrNo types and is the only one shown for OnlyOk.
				buttons[0].SetButtonType(MessageButtonType.No);

				buttons[1].gameObject.SetActive(false);

				buttons[2].SetButtonType(MessageButtonType.AddMoney);

				break;
			}
		case MessagePanelType.AddPackage:
			{
				buttons[0].SetButtonType(MessageButtonType.Strengthen);

				buttons[1].SetButtonType(MessageButtonType.No);

				buttons[2].SetButtonType(MessageButtonType.AddPackage);

				break;
			}
		case MessagePanelType.YesOrNo:
			{
				//带一个确定一个取消的;
				buttons[0].SetButtonType(MessageButtonType.Yes);

				buttons[1].gameObject.SetActive(false);

				buttons[2].SetButtonType(MessageButtonType.No);

				break;
			}
		case MessagePanelType.AddMagicPackage:
			{
				buttons[0].SetButtonType(MessageButtonType.StrengthenMagic);
				
				buttons[1].SetButtonType(MessageButtonType.No);
				
				buttons[2].SetButtonType(MessageButtonType.AddPackage);
				
				break;
			}

		case MessagePanelType.OnlyOk:
			{
				buttons[0].gameObject.SetActive(false);
				
				buttons[1].SetButtonType(MessageButtonType.Yes);
				
				buttons[2].gameObject.SetActive(false);
				
				break;
			}

		// Unlisted types keep the previous button setup and only change the text.
		default:break;
		}

		MessageLabel.text = Message;

		TipCheck.SetActive(false);
	}

	public MessagePanelType Gettype()
	{
		return NowType;
	}

	public void OkButton()
	{
		if(handle!=null)
		{
			handle();
		}
	}

	public void SetIsSkip(bool skip)
	{
		isSkip = skip;
	}

	public void SetPanelType(enumDialogType type)
	{
		PanelType = type;

		TipCheck.SetActive(true);
	}
}
