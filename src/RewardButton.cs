/*
 * Tab button that opens the reward sub-panel for its type.
 */
using UnityEngine;

public class RewardButton : MonoBehaviour {

	public RewardButtonType type;

	void OnClick()
	{
		InterfaceMain.Instance.GameRewardManager.ShowRewardPanel(type);
	}
}
