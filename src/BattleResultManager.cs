/*
 * Shows the end-of-battle panel from the server's result fields. SetResult parses a string array
 * into the victory state, the PVE pass condition text and two reward lists, then RefreshPanel
 * builds one prefab tile per reward under DataParent or ItemParent. Only the first SetResult call
 * parses; later calls just reactivate the panel. OnClick first swaps from the data tiles to the
 * item tiles when item rewards exist. The click after that disables its own collider and loads the
 * next level, chosen from the helper state or the battle type.
 */
using UnityEngine;
using System.Collections.Generic;

//战斗结果管理器，1.显示面板。2.解析服务器端战斗数据进行显示。3.确定按钮进行跳转。
public class BattleResultManager : MonoBehaviour
{
    public UISprite isVictory; //战斗结果显示
    public UILabel Winrequire;
    public Transform DataParent;
    public Transform ItemParent;
    /// <summary>
    /// Prefab cloned once per reward; it must carry a RewardValueThing component, which
    /// RefreshPanel fills.
    /// </summary>
    public GameObject rewardvalue;
    /// <summary>
    /// ForFail and the two buttons below are shown only after a defeat and hidden after a victory.
    /// </summary>
    public UILabel ForFail;
    public GameObject FailDrawBtn;
    public GameObject FailStrengBtn;
    /// <summary>
    /// Stat-style rewards are created with RewardValue.type.data and shown under DataParent, while
    /// ItemReward holds card, magic and item rewards shown under ItemParent. A non-empty DataReward
    /// also marks that SetResult has already run.
    /// </summary>
    List<RewardValue> DataReward = new List<RewardValue>();
    List<RewardValue> ItemReward = new List<RewardValue>();

    //奖励数据列表                          
    List<GameObject> DataRewardobj = new List<GameObject>();
    /// <summary>
    /// DataRewardobj and ItemRewardobj are what RefreshPanel destroys and clears before it rebuilds
    /// the matching panel.
    /// </summary>
    List<GameObject> ItemRewardobj = new List<GameObject>();

    void OnClick()
    {
        // The swap happens only while ItemParent is inactive. With item rewards the first click
        // reveals them and the next click leaves; with no item rewards the first click leaves.
        if (ItemReward.Count > 0 && !ItemParent.gameObject.activeSelf)
        {

            DataParent.gameObject.SetActive(false);
            ItemParent.gameObject.SetActive(true);
        }
        else
        {
            // Disabling the collider stops further clicks from starting a second level load.
            GetComponent<BoxCollider>().enabled = false;
            // A non-zero LoadLevelStart overrides the battle type and returns to the interface
            // level.
            if (main.Instance.HelperManager.LoadLevelStart != 0)
            {
                main.Instance.LoadLeveL(Level.Interface);
                return;
            }
            // PVE and Tower both return to the map; any other battle type loads nothing here.
            switch (main.Instance.GoBattleInfo.type)
            {
                case BattleType.PVE:
                    main.Instance.LoadLeveL(Level.Map);
                    break;
                case BattleType.PVP:
                    main.Instance.LoadLeveL(Level.PvP);
                    break;
                case BattleType.Tower:
                    main.Instance.LoadLeveL(Level.Map);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads these fields: [1] and [2] are "1" for victory and for a met pass condition, [3] and
    /// [4] are experience and coins, [6] is activeness, [7] is a reward table id, [8] is an extra
    /// item id, and [9] and [10] are card and magic lists. Fields [0] and [5] are not read. Numeric
    /// fields go through uint.Parse, so they must be non-negative integers.
    /// </summary>
    public void SetResult(string[] BattleEndStr)
    {
        //只能计算一次.
        if (DataReward.Count == 0)
        {
            // Any value other than "1" counts as a defeat.
            if (BattleEndStr[1] == "1")
            {
                isVictory.spriteName = "fight_result_victory";
                ForFail.enabled = false;
                FailDrawBtn.SetActive(false);
                FailStrengBtn.SetActive(false);

            }
            else
            {
                isVictory.spriteName = "fight_result_fail";
                ForFail.enabled = true;
                FailDrawBtn.SetActive(true);
                FailStrengBtn.SetActive(true);
            }
            // Only PVE battles show a pass condition; other types clear the label.
            if (main.Instance.GoBattleInfo.type != BattleType.PVE)
            {
                Winrequire.text = string.Empty;
            }
            else
            {
                // This prefix survives only when completetype matches none of the cases below,
                // since each case replaces it.
                string require = "过关条件:";
                //战役
                MapXMLData mapdata = ConfigManager.Instance.MapDataDic[main.Instance.GoBattleInfo.Battleid];

                {
                    // completevalue and completevalue2 are read per condition. For example, type 6
                    // with completevalue 3 yields the three-round text, and type 9 with
                    // completevalue 2 and completevalue2 5 yields the second camp name with a
                    // count of 5.
                    switch (mapdata.completetype)
                    {
                        case 1:
                            require = "战斗胜利";
                            break;
                        case 2:
                            require = "敌方卡牌全灭";
                            break;
                        case 3:
                            require = "敌方英雄生命归零";
                            break;
                        case 4:
                            require = "不使用法阵取得胜利";
                            break;
                        case 5:
                            require = "使用";
                            // A completevalue outside 1 to 4 adds no element name, leaving only
                            // the fixed text around it; the camp switch below behaves the same
                            // way.
                            switch (mapdata.completevalue)
                            {
                                case 1:
                                    require += "风";
                                    break;
                                case 2:
                                    require += "火";
                                    break;
                                case 3:
                                    require += "水";
                                    break;
                                case 4:
                                    require += "土";
                                    break;
                            }
                            require += "属性法阵取得胜利";
                            break;
                        case 6:
                            require = "在" + mapdata.completevalue + "回合内取得胜利";
                            break;
                        case 7:
                            require = "胜利时己方阵亡牌小于" + mapdata.completevalue;
                            break;
                        case 8:
                            require = "胜利时己方英雄生命不低于百分之" + mapdata.completevalue;
                            break;
                        case 9:
                            require = "卡组中阵营";
                            switch (mapdata.completevalue)
                            {
                                case 1:
                                    require += "魏";
                                    break;
                                case 2:
                                    require += "蜀";
                                    break;
                                case 3:
                                    require += "吴";
                                    break;
                                case 4:
                                    require += "群";
                                    break;
                            }
                            require += "卡牌不小于" + mapdata.completevalue2 + "张";
                            break;
                        case 10:
                            require = " 卡组中" + mapdata.completevalue + "星牌不小于" + mapdata.completevalue2 + "张";
                            break;
                    }
                    // The completion flag from field [2] is appended after the condition in either
                    // outcome.
                    string hastatus = BattleEndStr[2] == "1" ? "(已完成)" : "(未完成)";
                    Winrequire.text = require + hastatus;
                }
            }
            //经验
            uint Exp = uint.Parse(BattleEndStr[3]);
            // Experience and coins are always added, so DataReward has at least two entries after
            // the first call, and the guard above skips parsing on later calls.
            RewardValue data = new RewardValue(42093003, Exp, RewardValue.type.data);
            DataReward.Add(data);
            //金币
            uint Coin = uint.Parse(BattleEndStr[4]);
            RewardValue Gold = new RewardValue(42093004, Coin, RewardValue.type.data);
            DataReward.Add(Gold);

            uint activeness = uint.Parse(BattleEndStr[6]);
            uint Rewardid = uint.Parse(BattleEndStr[7]);
            // A reward id of 0 means no table reward; a non-zero id is looked up in RewardDataDic.
            if (Rewardid != 0)
            {
                RewardData rewarddata = ConfigManager.Instance.RewardDataDic[Rewardid];
                // Type 1 becomes a card reward and type 2 a magic reward; type 8 is merged into
                // activeness, and any other type is dropped. For example, activeness 5 with a type
                // 8 reward of Num 10 gives one data entry of 15.
                switch (rewarddata.Type)
                {
                    case 1:
                        RewardValue CardData = new RewardValue(rewarddata.ItemID, rewarddata.Num, RewardValue.type.card);
                        ItemReward.Add(CardData);
                        break;
                    case 2:
                        RewardValue MagicData = new RewardValue(rewarddata.ItemID, rewarddata.Num, RewardValue.type.magic);
                        ItemReward.Add(MagicData);
                        break;
                    case 8:
                        activeness += rewarddata.Num;
                        break;
                }
            }
            //活跃度
            if (activeness > 0)
            {
                RewardValue ActiveData = new RewardValue(42093008, activeness, RewardValue.type.data);
                DataReward.Add(ActiveData);
            }
            //额外 道具
            uint ExItemID = uint.Parse(BattleEndStr[8]);
            // An extra item is always shown with a count of 1.
            if (ExItemID != 0)
            {
                RewardValue data5 = new RewardValue(ExItemID, 1, RewardValue.type.Item);
                ItemReward.Add(data5);
            }
            //额外 卡牌
            string[] CardArr = BattleEndStr[9].Split('.');
            foreach (string cardstr in CardArr)
            {
                string[] CardValue = cardstr.Split(',');
                if (CardValue[0] == "0")
                {
                    break;
                }
                RewardValue data2 = new RewardValue(uint.Parse(CardValue[0]), uint.Parse(CardValue[1]), RewardValue.type.card);
                ItemReward.Add(data2);
            }

            //额外 法阵
            string[] MagicArr = BattleEndStr[10].Split('.');
            foreach (string magicstr in MagicArr)
            {
                string[] MagicValue = magicstr.Split(',');
                if (MagicValue[0] == "0")
                {
                    break;
                }
                RewardValue data3 = new RewardValue(uint.Parse(MagicValue[0]), uint.Parse(MagicValue[1]), RewardValue.type.magic);
                ItemReward.Add(data3);
            }
            // The data panel is always rebuilt; the item panel is built only when there is
            // something to put in it.
            RefreshPanel(true);
            //只在你有道具额外奖励时才刷新道具界面.

            if (ItemReward.Count > 0)
            {
                RefreshPanel(false);
            }
        }
        // Activation runs on every call, including repeat calls that skip parsing.
        gameObject.SetActive(true);

    }

    /// <summary>
    /// Rebuilds one panel: isdata picks DataReward and DataParent, otherwise ItemReward and
    /// ItemParent. Whatever the matching tracking list holds is destroyed and the list cleared
    /// before new tiles are cloned.
    /// </summary>
    public void RefreshPanel(bool isdata)
    {
        if (isdata)
        {
            foreach (GameObject go in DataRewardobj)
            {
                DestroyObject(go);
            }
            DataRewardobj.Clear();
        }
        else
        {
            foreach (GameObject go in ItemRewardobj)
            {
                DestroyObject(go);
            }
            ItemRewardobj.Clear();
        }
        List<RewardValue> Datasource = isdata ? DataReward : ItemReward;

        for (int i = 0; i < Datasource.Count; i++)
        {
            GameObject go = Instantiate(rewardvalue) as GameObject;

            go.transform.parent = isdata ? DataParent : ItemParent;
            // Tiles form a three-column grid, 300 apart starting at x -300, with rows 150 apart
            // going down from y 50. For example, i = 4 gives column 1 and row 1, so x 0 and y
            // -100.
            go.transform.localPosition = new Vector3(-300 + i % 3 * 300, 50 + i / 3 * -150, 0);
            // Scale is set to 1 after reparenting, because assigning transform.parent keeps the
            // world scale and so changes the local one.
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.GetComponent<RewardValueThing>().SetValue(Datasource[i]);
        }

    }

}

//面板上的奖励数值类
public class RewardValue
{
    public uint Rewardid;//奖励物品ID
    public uint count;//数量
    /// <summary>
    /// Selects how the tile presents the reward; SetResult uses data for stat totals and card,
    /// magic or Item for the item panel.
    /// </summary>
    public type ValueType;
    public enum type
    {
        data,
        card,
        magic,
        Item,
    }
    /// <summary>
    /// Stores the three values as given; count is a quantity, such as an experience total or a
    /// number of cards.
    /// </summary>
    public RewardValue(uint id, uint Count, type valuetype)
    {
        Rewardid = id;
        count = Count;
        ValueType = valuetype;
    }
}
