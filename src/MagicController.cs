/*
 * Shows the battle's magic slots from BattleMain.AllMagic, with one label, icon and collider per
 * index. The icon sprite is chosen by the magic's configured style. CutCount searches indices 0–3
 * when TopOrButtom is 30 and index 4 onward otherwise. It lowers the use count of each matching
 * magic and refreshes that slot. A click opens the magic's detail view when its ID is in the
 * config.
 */
using UnityEngine;

public class MagicController : MonoBehaviour {
    public UILabel[] Lable_Trun;
    public UISprite[] Img_Magic;
    public BoxCollider[] MagicBox;
    private string[] spritename;

    void Start () 
	{
        // Index 0 is left unset, so the array maps styles 1–4 directly to sprite names.
        spritename = new string[5];
	    spritename[1]="Battle_Magic_Green";
        spritename[2]="Battle_Magic_Red";
	    spritename[3]="Battle_Magic_Blue";
        spritename[4]="Battle_Magic_Yellow";
	}

	//初始化魔法
	public void InitMagic()
	{
		// Requires Lable_Trun, Img_Magic and MagicBox to have at least AllMagic.Length entries,
		// and every nonzero magicID to be in MagicDataDic.
		for (int i = 0; i < BattleMain.Instance.AllMagic.Length; i++) 
		{
			if(BattleMain.Instance.AllMagic[i].magicID == 0)
			{
                Lable_Trun[i].enabled = false;
                Img_Magic[i].enabled = false;
                MagicBox[i].enabled = false;
			}
			else
			{
                MagicBox[i].enabled = true;
                Lable_Trun[i].text = BattleMain.Instance.AllMagic[i].useCount.ToString();
                Img_Magic[i].spriteName = spritename[ConfigManager.Instance.MagicDataDic[BattleMain.Instance.AllMagic[i].magicID].style];
			}
		}
	}

    //刷新第index个魔法
    public void InitMagic(int index)
    {
        // A slot with no magic or no uses left hides its label and icon but keeps its collider
        // enabled.
        if (BattleMain.Instance.AllMagic[index].magicID == 0 || BattleMain.Instance.AllMagic[index].useCount <= 0)
        {
            Lable_Trun[index].enabled = false;
            Img_Magic[index].enabled = false;
            MagicBox[index].enabled = true;
        }
        else
        {
            MagicBox[index].enabled = true;
            Lable_Trun[index].text = BattleMain.Instance.AllMagic[index].useCount.ToString();
            Img_Magic[index].spriteName = spritename[ConfigManager.Instance.MagicDataDic[BattleMain.Instance.AllMagic[index].magicID].style];
        }
    }

    //减少指定魔法卡使用次数
    public void CutCount(uint MagicID,byte TopOrButtom)
    {
        if (TopOrButtom == 30)
        {
            for (int i = 0; i < 4; i++)
            {
                if (BattleMain.Instance.AllMagic[i].magicID == MagicID)
                {
                    // Counts stop at 0, and every slot in range holding this ID is decremented,
                    // not just the first.
                    if (BattleMain.Instance.AllMagic[i].useCount > 0)
                        BattleMain.Instance.AllMagic[i].useCount--;
                    InitMagic(i);
                }
            }
        }
        else
        {
            for (int i = 4/*对方魔法在魔法数组里的下标第4的下一个*/; i < BattleMain.Instance.AllMagic.Length; i++)
            {
                if (BattleMain.Instance.AllMagic[i].magicID == MagicID)
                {
                    if (BattleMain.Instance.AllMagic[i].useCount > 0)
                        BattleMain.Instance.AllMagic[i].useCount--;
                    InitMagic(i);
                }
            }
        }
    }

	//点击了魔法
	public void MagicOnClick(byte index)
	{
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(BattleMain.Instance.AllMagic[index].magicID))
        {
            main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[BattleMain.Instance.AllMagic[index].magicID]);
        }
	}
}
