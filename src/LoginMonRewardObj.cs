/*
 * Holds a title label, reward icons, a tip sprite and a get button.
 */
using UnityEngine;

public class LoginMonRewardObj : MonoBehaviour {

	public UILabel TitleLabel;
	public IconManager[] Icon;
	
	public UISprite Tip;
	public UIButton GetButton;

	public void InitPanel()
	{

	}
}
