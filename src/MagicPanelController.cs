using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 编队法阵位: one of the four spell array slots of the Group scene (GroupMagicController).
/// </summary>
public class MagicPanelController : MonoBehaviour
{
    public GameObject magicObj;                                 //法阵(CardManager)
    public UILabel labelLock;                                   //未开放时的解锁等级

    /// <summary>
    /// A slot the hero's level has not opened (HeroDic.methodnum slots are open) shows the level
    /// that opens it; an open slot shows the spell array uid, or nothing for 0.
    /// </summary>
    public void SetMagicPanelInit(MagicPanelType type, Player player, uint uid)
    {
        short slot = (short)((int)type + 1);
        if (ConfigManager.Instance.HeroDic[player.level].methodnum < slot)
        {
            short unLevel = 0;
            foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
            {
                if (keyvalue.Value.methodnum == slot)
                {
                    unLevel = keyvalue.Key;
                    break;
                }
            }
            magicObj.SetActive(false);
            labelLock.gameObject.SetActive(true);
            labelLock.text = "主角等级升至" + unLevel + "级时解锁";
            return;
        }
        labelLock.gameObject.SetActive(false);
        if (uid != 0)
        {
            magicObj.SetActive(true);
            magicObj.GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, GroupMain.Instance.magicDic[uid]);
        }
        else
        {
            magicObj.SetActive(false);
        }
    }
}
