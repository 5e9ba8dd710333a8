/*
 * Each click toggles the skip choice, shows TipS when it is on, and tells Manager.
 */
using UnityEngine;

public class MessagePanelTip : MonoBehaviour {

	public UISprite TipS;

	public MessagePanelManager Manager;

	private bool isSkip=false;

	void OnClick()
	{
		TipS.enabled = !isSkip;

		isSkip = !isSkip;

		Manager.SetIsSkip(isSkip);
	}
}
