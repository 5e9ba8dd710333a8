/*
 * Passes a click to the linked row's GetButtonClick.
 */
using UnityEngine;

public class LevelRewardGetButton : MonoBehaviour {

	public LevelRewardObjManager manager;
	
	private void OnClick()
	{
		manager.GetButtonClick();
	}
}
