/*
 * Drives the star-up screen. RisingStarCardInit shows the chosen card as a material card or
 * restores the empty selector. RisingStarPanelInit fills the currency labels and the required gold
 * and calls SetNeedCard for the two material slots. PreviewRisingStarResult shows the config entry
 * the upgrade leads to, and RisingStarResult shows the upgraded card, clears the chosen UID and
 * resets the panel. A uID of 0 means no card is chosen; any other uID must be a key of
 * CardStrengthenMain.Instance.cardDic.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class ShowRisingStarController : MonoBehaviour
{
    public GameObject sucaiPrefab;
    public Transform parentTrans;
    /// <summary>
    /// 升星素材卡牌克隆体
    /// </summary>
    GameObject clone;
    public GameObject targetCardSel;
    /// <summary>
    /// 拥有卡牌数量
    /// </summary>
    public List<UILabel> playerHadCardNumList;
    /// <summary>
    /// 需求卡牌数量
    /// </summary>
    public List<UILabel> needCardNumList;
    /// <summary>
    /// 卡牌Icon
    /// </summary>
    public List<UISprite> cardIconList;
    public List<BoxCollider> cardBoxColliderList;
    /// <summary>
    /// 卡牌锁子集
    /// </summary>
    public List<UISprite> cardSubList;

    public GameObject cardPrefab;
    public Transform resultPanelTrans;

    /// <summary>
    /// Shared by the result and the preview; created once and afterwards only hidden or shown
    /// again.
    /// </summary>
    [HideInInspector]
    public GameObject cardClone;

    //升星界面素材卡牌信息
    public void RisingStarCardInit(uint uID)
    {
        if (uID != 0)
        {
            // Hiding the result card and the empty selector leaves only the material card visible.
            if (cardClone != null) cardClone.SetActive(false);
            targetCardSel.SetActive(false);
            // The material card is created once and reused; it is reparented and repositioned on
            // each call.
            if (clone == null)
                clone = GameObject.Instantiate(sucaiPrefab) as GameObject;
            clone.SetActive(true);
            clone.transform.parent = parentTrans;
            clone.transform.localPosition = new Vector3(-224f, 104f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            // Turned off so that dragging this card no longer scrolls a panel.
            clone.GetComponent<UIDragPanelContents>().enabled = false;
            clone.GetComponent<SucaiCardControl>().SucaiCard(uID);
        }
        else
        {
            targetCardSel.SetActive(true);
            // Without a card the clone is destroyed, so the next choice instantiates a new one.
            if (clone != null) Destroy(clone);
        }
    }
    //升星界面显示信息
    public void RisingStarPanelInit(uint uID)
    {
        //初始化玩家元宝和银币信息
        CardStrengthenMain.Instance.upgradeLabelList[0].text = main.Instance.playInfo.diamond.ToString();

        CardStrengthenMain.Instance.upgradeLabelList[1].text = main.Instance.playInfo.gold.ToString();

        // With no card the cost label reads 0 and both material slots are blanked.
        if (uID == 0)
        {
            CardStrengthenMain.Instance.upgradeLabelList[2].text = "0";
            SetNeedCard(0, uID, null);
            SetNeedCard(1, uID, null);
        }
        else
        {
            uint needGold = 0;//卡牌升星需要银币
            //需求卡牌ID
            uint cardId = CardStrengthenMain.Instance.cardDic[uID].cardID;
            if (ConfigManager.Instance.UpStarDic.ContainsKey(cardId))
            {
                // The material field is read as "id-count;id-count"; e.g. "1001-2;1002-1" gives
                // slot 0 card 1001 needing 2 and slot 1 card 1002 needing 1, and both IDs are also
                // stored on CardStrengthenMain.
                string[] needCardStr = ConfigManager.Instance.UpStarDic[cardId].material.Split(';'); //需求卡牌
                string[] needCard1 = needCardStr[0].Split('-');
                CardStrengthenMain.Instance.needCardId1 = uint.Parse(needCard1[0]);
                string[] needCard2 = needCardStr[1].Split('-');
                CardStrengthenMain.Instance.needCardId2 = uint.Parse(needCard2[0]);

                needGold = ConfigManager.Instance.UpStarDic[cardId].expenses;//需求银币

                CardStrengthenMain.Instance.upgradeLabelList[2].text = needGold.ToString();

                // The cost is parsed back from the label just set and compared with the player's
                // gold; the label turns red when the gold falls short.
                if (main.Instance.playInfo.gold < uint.Parse(CardStrengthenMain.Instance.upgradeLabelList[2].text))
                {
                    CardStrengthenMain.Instance.upgradeLabelList[2].color = Color.red;
                }
                else
                {
                    CardStrengthenMain.Instance.upgradeLabelList[2].color = new Color(255, 255, 255);
                }

                SetNeedCard(0, uID, needCard1);

                SetNeedCard(1, uID, needCard2);
            }
            else
            {
                // Without a star entry, every label except the two currency labels keeps what the
                // last card set.
                Debug.LogError("star.xml not exists cardid:" + cardId);
            }
        }
    }
    /// <summary>
    /// 设置需要卡牌参数
    /// </summary>
    /// <param name="index">0:主材料,1:副材料</param>
    /// <param name="uID"></param>
    /// <param name="materialCard">材料卡牌</param>
    public void SetNeedCard(int index, uint uID, string[] materialCard)
    {
        //初始化,空白处理
        if (uID == 0)
        {
            // Blank slot: clears both labels, hides the icon, turns off its collider so it can't
            // be clicked, and restores white colors.
            playerHadCardNumList[index].text = string.Empty;
            needCardNumList[index].text = string.Empty;
            cardIconList[index].enabled = false;
            cardBoxColliderList[index].enabled = false;
            playerHadCardNumList[index].color = Color.white;
            cardIconList[index].color = Color.white;
            cardSubList[index].color = Color.white;
        }
        else
        {
            uint cardID = CardStrengthenMain.Instance.cardDic[uID].cardID;//随从ID

            if (ConfigManager.Instance.UpStarDic.ContainsKey(cardID))
            {
                uint currCardNum = 0;//玩家拥有的卡牌
                uint needCardCFID = 0;//材料卡牌配表ID
                uint needCardNum = 0;//需求卡牌数量
                string cardName = string.Empty;

                // materialCard is one "id-count" pair, so index 0 is the config ID and index 1 the
                // required count.
                needCardCFID = uint.Parse(materialCard[0]);//需求卡牌ID
                needCardNum = uint.Parse(materialCard[1]);//需求卡牌数量

                //获取玩家拥有的卡牌数量
                foreach (KeyValuePair<uint, Card> v in CardStrengthenMain.Instance.cardDic)
                {
                    // Counts the owned cards whose config ID matches the material.
                    if (v.Value.cardID == needCardCFID) currCardNum++;
                }

                //名字，等级,需求卡牌图标,剩余卡牌数量
                if (ConfigManager.Instance.CardAttributeDic.ContainsKey(needCardCFID))
                {
                    cardName = ConfigManager.Instance.CardAttributeDic[needCardCFID].cardname;

                    main.Instance.ShowIconByID(cardIconList[index], ConfigManager.Instance.CardAttributeDic[needCardCFID].icon);
                    // The level is read from the two characters at positions 6 and 7 of the
                    // decimal ID, so the ID needs at least eight digits; e.g. 10010203 gives 3.
                    int lv = int.Parse(needCardCFID.ToString().Substring(6, 2));

                    // Shown as, e.g., "LV3" followed by the name and " X2".
                    needCardNumList[index].text = "LV" + lv + cardName + ' ' + 'X' + needCardNum.ToString();
                    cardIconList[index].enabled = true;
                    cardBoxColliderList[index].enabled = true;
                }
                else
                {
                    Debug.LogError("card.xml not exists cardid :" + needCardCFID);
                }
                //如果是同样的卡牌，数量减少
                if (needCardCFID == cardID)
                {
                    int tempNum = 0;
                    foreach (uint itemUid in CardStrengthenMain.Instance.cardGroupList)
                    {
                        if (CardStrengthenMain.Instance.cardDic[itemUid].cardID == cardID)
                        {
                            tempNum += 1;
                        }
                    }
                    currCardNum -= (uint)(tempNum);
                }
                playerHadCardNumList[index].text = currCardNum.ToString();
                // Too few owned materials turns the count red and grays the icon and lock sprites.
                if (currCardNum < needCardNum)
                {
                    playerHadCardNumList[index].color = Color.red;
                    cardIconList[index].color = Color.gray;
                    cardSubList[index].color = Color.gray;

                }
                else
                {
                    playerHadCardNumList[index].color = Color.white;
                    cardIconList[index].color = Color.white;
                    cardSubList[index].color = Color.white;
                }
            }
            else
            {
                Debug.LogError("star.xml not exists cardid = " + cardID);
            }
        }
    }

    public void RisingStarResult(Card cardInfo)
    {
        // The material card is destroyed and the empty selector is shown again.
        if (clone != null) Destroy(clone);

        targetCardSel.SetActive(true);

        if (cardClone == null)
        {
            cardClone = GameObject.Instantiate(cardPrefab) as GameObject;
            cardClone.transform.parent = resultPanelTrans;
            cardClone.transform.localPosition = new Vector3(0f, 0.0f, -1f);
            cardClone.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        cardClone.SetActive(true);
        // Shows the given card in check mode.
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardInfo);
        // Clearing the chosen UID before RisingStarPanelInit(0) leaves the panel in its empty
        // state.
        CardStrengthenMain.Instance.upstarCardUID = 0;
        RisingStarPanelInit(0);
    }

    public void PreviewRisingStarResult(uint uid)
    {
        if (uid != 0)
        {
            // The preview uses the config entry whose ID is 1000 above the chosen card's config
            // ID; a missing entry is logged and the card keeps what it showed before.
            uint cardid = CardStrengthenMain.Instance.cardDic[uid].cardID + 1000;
            if (cardClone == null)
            {
                cardClone = GameObject.Instantiate(cardPrefab) as GameObject;
                cardClone.transform.parent = resultPanelTrans;
                cardClone.transform.localPosition = new Vector3(0f, 0.0f, -1f);
                cardClone.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            cardClone.SetActive(true);
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
                cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, ConfigManager.Instance.CardAttributeDic[cardid]);
            else
                Debug.LogError("card.xml not exists cardid ;" + cardid);
        }
        else
        {
            // With no card the preview is hidden but kept for reuse.
            if (cardClone != null)
                cardClone.SetActive(false);
        }
    }
}
