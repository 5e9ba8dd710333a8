/*
 * Passes a click to the online-time reward panel held by GameRewardController.
 */
using UnityEngine;

public class TimeRewardGetButton : MonoBehaviour {

	void OnClick()
	{
		InterfaceMain.Instance.GameRewardManager.TimeRewardManager.GetButtonClick();
	}
}
