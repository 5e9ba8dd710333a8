/*
 * Opens the card or magic view for the reward in one box when it is clicked. index picks an entry
 * of the manager's Rewardid after RefreshPanel has shuffled it, so the box shows whatever reward
 * landed in its slot.
 */
using UnityEngine;

public class LoginRewardGetButton : MonoBehaviour
{
    public LoginRewardManager Manager;
    public byte index;

    void OnClick()
    {
        uint item = Manager.Rewardid[index];
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(item))
        {
            uint id = ConfigManager.Instance.RewardDataDic[item].ItemID;
            // Type 1 is a card and 2 a magic; other rewards open nothing.
            switch (ConfigManager.Instance.RewardDataDic[item].Type)
            {
                case 1 :
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(id))
                        main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[id]);
                    break;
                case 2:
                    if (ConfigManager.Instance.MagicDataDic.ContainsKey(id))
                        main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[id]);
                    break;
                default:
                    break;
            }
        }
    }

}
