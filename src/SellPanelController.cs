/*
 * Shows sale prices and the player's gold. SellPrice shows one item's price, and SellCardsPrice
 * and SellMagicsPrice total a selection. Prices come from the config in two steps: ItemSaleDic
 * maps an item id to a rewardid, and RewardDataDic gives that reward's Num.
 */
using UnityEngine;
using System.Collections.Generic;

public class SellPanelController : MonoBehaviour
{
    public UISprite sellIconImg;    //售卖价格图标
    public UILabel sellPrice;   //售卖价格文本
    public UISprite nowHaveIconImg;     //当前金币图标
    public UILabel nowHaveNum;     //当前金币数量
    public UISprite sellAllIconImg;     //所选中卡牌金币图标
    public UILabel sellAllNum;     //所选中卡牌金币数量
    /// <summary>
    /// 出售价格
    /// </summary>
    /// <param name="ID"></param>
    public void SellPrice(uint ID)
    {
        if (ConfigManager.Instance.ItemSaleDic.ContainsKey(ID))
        {
            uint rewardID = ConfigManager.Instance.ItemSaleDic[ID].rewardid;
            if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardID))
            {
                sellIconImg.spriteName = ConfigManager.Instance.RewardDataDic[rewardID].iconame;   //Icon
                sellPrice.text = "X " + ConfigManager.Instance.RewardDataDic[rewardID].Num.ToString();
            }
            else
            {
                Debug.LogError("reward.xml not exist rewardID:" + rewardID);
            }
        }
        else
        {
            sellPrice.text = "X 0";
            Debug.LogError("itemsale.xml not exist itemID:" + ID);
        }
    }
    /// <summary>
    /// 现有金币
    /// </summary>
    public void NowHave()
    {
        nowHaveIconImg.spriteName = "bonus1004";    //贡献值图标
        nowHaveNum.text = main.Instance.playInfo.gold.ToString();
    }

    /// <summary>
    /// 出售魔法或卡牌的价格
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public uint ReturnSellPrice(uint ID)
    {
        if (ConfigManager.Instance.ItemSaleDic.ContainsKey(ID))
        {
            uint rewardID = ConfigManager.Instance.ItemSaleDic[ID].rewardid;
            if (ConfigManager.Instance.RewardDataDic.ContainsKey(rewardID))
            {
                return ConfigManager.Instance.RewardDataDic[rewardID].Num;
            }
            else
            {
                Debug.LogError("reward.xml not exist rewardID:" + rewardID);
                return 0;
            }
        }
        else
        {
            Debug.LogError("itemsale.xml not exist itemID:" + ID);
            return 0;
        }
    }

    /// <summary>
    /// 出售所有卡牌的价格
    /// </summary>
    /// <param name="cardList"></param>
    public void SellCardsPrice(List<Card> cardList)
    {
        uint allSellPrice = 0;
        for (int i = 0; i < cardList.Count; i++)
        {
            allSellPrice = allSellPrice + ReturnSellPrice(cardList[i].cardID);
        }
        sellAllNum.text = allSellPrice.ToString();
    }

    /// <summary>
    /// 出售所有魔法的价格
    /// </summary>
    /// <param name="magicList"></param>
    public void SellMagicsPrice(List<Magic> magicList)
    {
        uint allSellPrice = 0;
        for (int i = 0; i < magicList.Count; i++)
        {
            allSellPrice = allSellPrice + ReturnSellPrice(magicList[i].magicID);
        }
        sellAllNum.text = allSellPrice.ToString();
    }
}
