/*
 * Fills one list row either from a BoxData reward entry (InitPanel) or from a task
 * (InitTaskPanel), reading names and icons from the ConfigManager dictionaries. InitPanel stores
 * the reward id, which HeadOnClick later uses to open a card or magic detail view through main.
 * Task rows reuse Label_Time and Label_Thing for the task name and description and show the reward
 * in imgAward and Label_AwardName. For box rows, the reward text is the amount followed by a unit
 * suffix chosen by reward type.
 */
using UnityEngine;
using System;
using LitJson;

public class presentInfoManager : MonoBehaviour
{
    //图标图片显示区
    public UISprite Img_Head; 
    public UISprite Img_HeadBg;
    public UILabel Label_Time;
    public UILabel Label_Thing;
    public UILabel Label_describe;
    //进行中光效动画
    public GameObject Anim;
    //状态文字
    public UILabel Label_Mark;

    public UISprite imgAward;
    public UILabel Label_AwardName;

    /// <summary>
    /// Set only by InitPanel; on task rows it stays 0, so HeadOnClick acts there only if 0 is a key
    /// in RewardDataDic.
    /// </summary>
    uint rewardid = 0;

    public void InitPanel(BoxData data)
    {
        rewardid = data.rewardID;

        // Sets the head icon and its background from the reward id.
        main.Instance.ShowIconByID(Img_Head, rewardid, Img_HeadBg);

        // The row time is formatted from the server time value in the box data.
        Label_Time.text = main.Instance.GetSverDateTime(data.time);
        Label_describe.text = data.describe;

        // Indexes RewardDataDic without a key check, so a missing reward id throws
        // KeyNotFoundException. For example, Num 50 with Type 4 builds "50枚金币". Types outside 1 to
        // 39 leave just the number.
        string str = ConfigManager.Instance.RewardDataDic[rewardid].Num.ToString();

        switch (ConfigManager.Instance.RewardDataDic[rewardid].Type)
        {
            case 1:
                str += "张卡牌";
                break;
            case 2:
                str += "个法阵";
                break;
            case 3:
                str += "点经验";
                break;
            case 4:
                str += "枚金币";
                break;
            case 5:
                str += "点当前行动力";
                break;
            case 6:
                str += "点行动力上限";
                break;
            case 7:
                str += "点领导力";
                break;
            case 8:
                str += "块元宝";
                break;
            case 9:
                str += "点友情值";
                break;
            case 10:
                str += "格卡牌背包数";
                break;
            case 11:
                str += "组卡组数量";
                break;
            case 12:
                str += "格法阵背包数";
                break;
            case 13:
                str += "个好友上限";
                break;
            case 14:
                str += "点荣誉";
                break;
            case 15:
                str += "点声望";
                break;
            case 16:
                str += "点祭奠值";
                break;
            case 17:
                str += "颗关卡星星数";
                break;
            case 18:
                str += "次每日一骑当千次数";
                break;
            case 19:
                str += "次每日一骑当千付费次数";
                break;
            case 20:
                str += "次每日一骑当千重置次数";
                break;
            case 21:
                str += "次每日一骑当千免费刷新武将次数";
                break;
            case 22:
                str += "次一骑当千荣誉商店重置次数";
                break;
            case 23:
                str += "次每日竞技场免费挑战次数";
                break;
            case 24:
                str += "次每日竞技场可付费挑战次数";
                break;
            case 25:
                str += "次每日低级抽卡次数";
                break;
            case 26:
                str += "点将魂值";
                break;
            case 27:
                str += "次每日免费聚魂次数";
                break;
            case 28:
                str += "次每日付费聚魂次数";
                break;
            case 29:
                str += "点每日关卡收益";
                break;
            case 30:
                str += "点俸禄值";
                break;
            case 31:
                str += "点称号";
                break;
            case 32:
                str += "次每日赌场免费次数";
                break;
            case 33:
                str += "次每日赌场免费锁牌次数";
                break;
            case 34:
                str += "块蓝色的宝石";
                break;
            case 35:
                str += "块紫色的宝石";
                break;
            case 36:
                str += "块金彩的宝石";
                break;
            case 37:
                str += "块垃圾的宝石";
                break;
            case 38:
                str += "次签到次数";
                break;
            case 39:
                str += "个喇叭";
                break;
        }
        Label_Thing.text = str;
    }

    public void InitTaskPanel(TaskInfo taskInfo)
    {
        // Task rows have no separate description line; the task description goes into Label_Thing
        // instead.
        Label_describe.enabled = false;

        Img_Head.spriteName = ConfigManager.Instance.TaskDataDic[taskInfo.taskID].Icon;

        // State 0 leaves Label_Mark and Anim untouched, state 1 turns the animation on, and state
        // 2 sets the completed text without turning Anim off.
        switch(taskInfo.taskstate)
        {
            case 0:                
                break;
            case 1:
                Label_Mark.text = "进行中";
                Anim.SetActive(true);
                break;
            case 2:
                Label_Mark.text = "完成";                
                break;
        }

        // Task name and description are read without a key check, so an unknown taskID throws
        // KeyNotFoundException.
        Label_Time.text = ConfigManager.Instance.TaskDataDic[taskInfo.taskID].Taskname;
        Label_Thing.text = ConfigManager.Instance.TaskDataDic[taskInfo.taskID].Description;
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(taskInfo.rewardid))
        {
            uint itemID = ConfigManager.Instance.RewardDataDic[taskInfo.rewardid].ItemID;
            uint num = ConfigManager.Instance.RewardDataDic[taskInfo.rewardid].Num;

            // The icon and text follow the task's own rewardtype, not the Type stored in the
            // reward config. Only types 1, 2, 4, 5 and 7 are handled; other types leave imgAward
            // and Label_AwardName unchanged.
            switch (taskInfo.rewardtype)
            {
                case 1:
                    imgAward.spriteName = "ImgCard";
                    // Cards and magic always show a count of 1, while the currency rewards below
                    // show the configured Num.
                    Label_AwardName.text = GetCardItemName(itemID) + " X 1";
                    break;
                case 2:
                    imgAward.spriteName = "ImgMagic";
                    Label_AwardName.text = GetMagicItemName(itemID) + " X 1";
                    break;
                case 4:
                    imgAward.spriteName = "ImgCoin";
                    Label_AwardName.text = "游戏币 X" + num;
                    break;
                case 5:
                    imgAward.spriteName = "ImgNowAct";
                    Label_AwardName.text = "当前行动力 X" + num;
                    break;
                case 7:
                    imgAward.spriteName = "ImgDiamond";
                    Label_AwardName.text = "元宝 X" + num;
                    break;
            }
        }
        else
        {
            Debug.LogError("reward.xml not exist rewardid :" + taskInfo.rewardid);
        }
    }
    //显示卡片名字由cardid查找
    public string GetCardItemName(uint itemId)
    {
        // On a missing id, an error is logged and a generic placeholder name is returned, so the
        // row still shows text.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(itemId))
        {
            return ConfigManager.Instance.CardAttributeDic[itemId].cardname;
        }
        Debug.LogError("card.xml not exist cardid :" + itemId);
        return "卡牌";
    }

    public string GetMagicItemName(uint itemId)
    {
        // Same fallback as GetCardItemName, but looked up in the magic config.
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(itemId))
        {
            return ConfigManager.Instance.MagicDataDic[itemId].magicname;
        }
        Debug.LogError("magic.xml not exist magicid :" + itemId);
        return "法阵";
    }

    public void HeadOnClick()
    {
        // Only reward types 1 (card) and 2 (magic) open a detail view. The ItemID is then used as
        // a key without a check, so an id missing from CardAttributeDic or MagicDataDic throws.
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardid))
        {
            switch (ConfigManager.Instance.RewardDataDic[rewardid].Type)
            {
                case 1:
                    main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[rewardid].ItemID]);
                    break;

                case 2:
                    main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[rewardid].ItemID]);
                    break;
            }
        }       
    }
}
