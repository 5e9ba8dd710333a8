/*
 * One row of the hunt result list, with an icon, a name and a count label that HuntingSaleResult
 * fills. The three setters cover magic items, the combined rubbish row and the gem rows. Only
 * SetIconAndName arms the click that opens the magic's detail view.
 */
using UnityEngine;

public class HuntingSaleItem : MonoBehaviour
{
    public UISprite Img_Thing;
    public UILabel label_name;
    public UILabel label_count;
    private bool showMagic = false;
    private uint magicID;

    public void SetIconAndName(uint magicId)
    {
        showMagic = true;
        // magicID is kept even when the lookup below fails, and OnClick checks the key again
        // before use.
        magicID = magicId;
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicId))
        {
            uint id = ConfigManager.Instance.MagicDataDic[magicId].ico;
            main.Instance.ShowIconByID(Img_Thing, id);
            label_name.text = ConfigManager.Instance.MagicDataDic[magicId].magicname;
        }
        else {
            Debug.LogError("magic.xml not exists magicID:" + magicId);
        }
    }

    public void SetRubbishIconAndName(uint id)
    {
        main.Instance.ShowIconByID(Img_Thing, id);
        label_name.text = "垃圾的宝石";
    }

    /// <summary>
    /// id is a reward id, used both as the icon id and as the RewardDataDic key; types other than
    /// 34–36 leave the name label unchanged.
    /// </summary>
    public void SetOtherIconAndName(uint id)
    {
        main.Instance.ShowIconByID(Img_Thing, id);
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(id))
        {
            switch (ConfigManager.Instance.RewardDataDic[id].Type)
            {
                case 34:
                    label_name.text = "蓝色的宝石";
                    break;
                case 35:
                    label_name.text = "紫色的宝石";
                    break;
                case 36:
                    label_name.text = "金彩的宝石";
                    break;
            }
        }
        else {
            Debug.LogError("reward.xml not exists rewardid:" + id);
        }
    }

    private void OnClick() {
        if (showMagic&&ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
        {
            main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[magicID]);
        }
    }
}
