/*
 * Keeps the magic slots of the battle UI in step with Battle3DMain.AllMagic. Each slot shows its
 * configured icon with an enabled button, or is blanked when its magicID is 0. CutCount lowers the
 * use count of matching slots in one of two ranges and redraws them through InitMagic(int), which
 * also blanks slots with no uses left. A click on a slot opens the magic view and pauses the
 * battle.
 */
using UnityEngine;


public class Battle3D_MagicController : MonoBehaviour {
    public UISprite[] Img_Magic;
    public UIButton[] MagicBox;
    public void InitMagic()
    {
        // Img_Magic and MagicBox need at least as many entries as AllMagic. Use counts are not
        // checked here, unlike in InitMagic(int).
        for (int SwitchMagic = 0; SwitchMagic < Battle3DMain.Instance.AllMagic.Length; SwitchMagic++)
        {
            if (Battle3DMain.Instance.AllMagic[SwitchMagic].magicID == 0)
            {
                Img_Magic[SwitchMagic].enabled = false;
                MagicBox[SwitchMagic].isEnabled = false;
            }
            else
            {
                MagicBox[SwitchMagic].isEnabled = true;
                main.Instance.ShowIconByID(Img_Magic[SwitchMagic], ConfigManager.Instance.MagicDataDic[Battle3DMain.Instance.AllMagic[SwitchMagic].magicID].ico);
                Img_Magic[SwitchMagic].enabled = true;
            }
        }
    }
    //初始化某个魔法 解决次数限制再次返回点开有次数的魔法
    public void InitMagic(int index)
    {
        if (Battle3DMain.Instance.AllMagic[index].magicID == 0 || Battle3DMain.Instance.AllMagic[index].useCount <= 0)
        {
            Img_Magic[index].enabled = false;
            MagicBox[index].isEnabled = false;
        }
        else
        {
            MagicBox[index].isEnabled = true;
            main.Instance.ShowIconByID(Img_Magic[index], ConfigManager.Instance.MagicDataDic[Battle3DMain.Instance.AllMagic[index].magicID].ico);
            Img_Magic[index].enabled = true;
        }
    }
    //减使用次数
    public void CutCount(uint MagicID, byte TopOrButtom)
    {
        // A side value of 30 searches slots 0 to 3; any other value searches from slot 4 to the
        // end. Every matching slot is lowered, never below 0, and redrawn.
        if (TopOrButtom == 30)
        {
            for (int i = 0; i < 4; i++)
            {
                if (Battle3DMain.Instance.AllMagic[i].magicID == MagicID)
                {
                    if (Battle3DMain.Instance.AllMagic[i].useCount > 0)
                        Battle3DMain.Instance.AllMagic[i].useCount--;
                    InitMagic(i);
                }
            }
        }
        else
        {
            for (int i = 4; i < Battle3DMain.Instance.AllMagic.Length; i++)
            {
                if (Battle3DMain.Instance.AllMagic[i].magicID == MagicID)
                {
                    if (Battle3DMain.Instance.AllMagic[i].useCount > 0)
                        Battle3DMain.Instance.AllMagic[i].useCount--;
                    InitMagic(i);
                }
            }
        }
    }

    public void MagicOnClick(byte index)
    {
        // An id missing from MagicDataDic only logs an error and leaves the battle running.
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(Battle3DMain.Instance.AllMagic[index].magicID))
        {
            Battle3DMain.Instance.Pause();
            main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[Battle3DMain.Instance.AllMagic[index].magicID]);

		}
		else
		{
			Debug.LogError("the id not in XML magicID=" + Battle3DMain.Instance.AllMagic[index].magicID);
		}
    }
}
