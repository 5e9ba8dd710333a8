/*
 * Gift-code panel. GetButtonClick sends the typed code, puts a fixed prompt text back into the
 * input and closes the panel, and a click on the panel itself also closes it.
 */
using UnityEngine;

public class KeyExchangePanel : InterfacePanelBasic {

	public UIInput input;

	void OnEnable()
	{
		ShowPanel();
	}

	public void Show(bool isshow)
	{
		if(isshow == true)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			ClosePanel();
		}
	}

	private void OnClick()
	{
		Show(false);
	}

	public void GetButtonClick()
	{
		stUserExChangeGiftCodeCmd cmd = new stUserExChangeGiftCodeCmd();
		cmd.code = input.text;
		NetworkManager.Instance.Send(cmd);
		input.text = "请输入正确的激活码";
		ClosePanel();
	}
}
