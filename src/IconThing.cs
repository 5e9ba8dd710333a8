/*
 * One slot of the hunting temporary pack: it shows a reward's icon and name, and clicking a magic
 * reward opens the magic's detail view. HuntingFateManager.RefreshPack calls SetIcon for filled
 * slots and HideIcon for empty ones.
 */
using UnityEngine;

public class IconThing : MonoBehaviour {
    public UISprite Img_Thing;
    public UILabel Label_Thing;
    /// <summary>
    /// Zero until SetIcon first runs, so OnClick on a slot that was never filled does nothing.
    /// </summary>
    private uint rewardid;
    public void  SetIcon(uint id)
    {
        rewardid = id;
        Img_Thing.enabled = true;
        main.Instance.ShowIconByID(Img_Thing, id);
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardid))
        {
            RewardData reward = ConfigManager.Instance.RewardDataDic[rewardid];
            // Type 2 shows the magic's name found through its ItemID, and types 34–37 get fixed
            // names. Any other type, a missing reward or a missing magic leaves the label's
            // previous text.
            switch (reward.Type)
            {
                case 2:
                    uint magicId = ConfigManager.Instance.RewardDataDic[rewardid].ItemID;
                    if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicId))
                    {
                        Label_Thing.text = ConfigManager.Instance.MagicDataDic[magicId].magicname;
                    }
                    break;
                case 34:
                    Label_Thing.text = "蓝色的宝石";
                    break;
                case 35:
                    Label_Thing.text = "紫色的宝石";
                    break;
                case 36:
                    Label_Thing.text = "金彩的宝石";
                    break;
                case 37:
                    Label_Thing.text = "垃圾的宝石";
                    break;
            }
        }
    }
    public void HideIcon()
    {
        Img_Thing.enabled = false;
        Label_Thing.text = string.Empty;
    }
    void OnClick()
    {
        if (rewardid != 0)
        {
            if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardid))
            {
                // Only type-2 rewards open a view; all other types ignore the click.
                if(ConfigManager.Instance.RewardDataDic[rewardid].Type==2)
                {
                uint magicId = ConfigManager.Instance.RewardDataDic[rewardid].ItemID;
                if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicId))
                {
                    main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[magicId]);
                }
            }
            }
        }
    }
}
