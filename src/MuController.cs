/*
 * Drives one chapter tombstone. MapMain fills it with SetMuid (stars, max stars, thief value,
 * name) or with SetSpeMu for the weekday Active chapter, which hides the star and word labels.
 * Clicking a tombstone other than main.Instance.CurrentMu opens that chapter's maps.
 */
using UnityEngine;

public class MuController : MonoBehaviour {

	public UILabel Label_MuName;
	public UISprite Img_Kuang;
	public UISprite Img_Mu;
	public UISprite Img_Star;
	public UILabel Label_MuThiefValue;
	public UILabel Label_MuLevelNowValue;
	public UILabel Label_MuLevelMaxValue;
    public UILabel Label_Word;
    public UILabel Label_Word1;

	[HideInInspector]
	public uint Muid;

	void OnClick()
	{
		if(main.Instance.CurrentMu!=Muid)
			MapMain.Instance.RefreshMap(main.Instance.CurrentLevel,Muid);
	}

	public void SetMuid(uint muid,uint StarCount,uint MaxStarCount,uint Thief,string Muname)
	{
		Muid=muid;
		Label_MuLevelNowValue.text=StarCount.ToString();
		Label_MuLevelMaxValue.text=MaxStarCount.ToString();
		Label_MuThiefValue.text=Thief.ToString();
		Label_MuName.text=Muname.ToString();
	}

	//*设置特殊墓碑
	public void SetSpeMu(uint muid,string Muname)
	{
		Muid=muid;
		Label_MuName.text=Muname.ToString();
        Img_Star.enabled = false;
        Label_Word.enabled = false;
        Label_Word1.enabled = false;
	}

	/// <summary>
	/// Only the frame sprite toggles; the GameObject itself stays active.
	/// </summary>
	public void SetActive(bool active)
	{
		//*关闭提示框
		Img_Kuang.enabled = active;
	}
}
