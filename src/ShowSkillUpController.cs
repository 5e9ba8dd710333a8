/*
 * Drives the skill-upgrade screen in the same layout as the star-up screen. UpSkillCardInit shows
 * the chosen card as a material or restores the empty selector. UpSkillPanelInit fills the
 * currency and cost labels, and UpSkillResult shows the resulting card and resets the panel. Both
 * material slots always get the same fixed text, whatever card is chosen.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class ShowSkillUpController : MonoBehaviour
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
    /// 需求卡牌名字
    /// </summary>
    public List<UILabel> needCardNameList;
    /// <summary>
    /// 需求卡牌数量
    /// </summary>
    public List<UILabel> needCardNumList;
    /// <summary>
    /// 卡牌Icon
    /// </summary>
    public List<UISprite> cardIconList;

    public GameObject cardPrefab;
    public Transform resultPanelTrans;

    /// <summary>
    /// Result card, created once and reused; hidden when a new card is chosen.
    /// </summary>
    GameObject cardClone;


    //升级高技界面素材卡牌信息
    public void UpSkillCardInit(uint uID)
    {
        if (uID != 0)
        {
            if (cardClone != null)
                cardClone.SetActive(false);

            targetCardSel.SetActive(false);
            if (clone == null)
                clone = GameObject.Instantiate(sucaiPrefab) as GameObject;
            clone.SetActive(true);
            clone.transform.parent = parentTrans;
            clone.transform.localPosition = new Vector3(-224f, 104f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            clone.GetComponent<UIDragPanelContents>().enabled = false;
            clone.GetComponent<SucaiCardControl>().SucaiCard(uID);
        }
        else
        {
            targetCardSel.SetActive(true);
            // Without a card the material clone is destroyed; UpSkillResult only hides it, so a
            // later call can reuse it.
            if (clone != null) Destroy(clone);
        }
    }

    //升级高技界面显示信息
    public void UpSkillPanelInit(uint uID)
    {
        //初始化玩家元宝和银币信息
        CardStrengthenMain.Instance.upgradeLabelList[0].text = main.Instance.playInfo.diamond.ToString();

        CardStrengthenMain.Instance.upgradeLabelList[1].text = main.Instance.playInfo.gold.ToString();

        if (uID == 0)
        {
            CardStrengthenMain.Instance.upgradeLabelList[2].text = "0";
            SetNeedCard(0, uID, null);
            SetNeedCard(1, uID, null);
        }
        else
        {
            uint needGold = 0;//卡牌强化需要银币
            //需求卡牌ID
            uint cardId = CardStrengthenMain.Instance.cardDic[uID].cardID;
            // A card missing from the transmigration table is logged and the method returns before
            // the cost label and the slots are updated.
            if (!ConfigManager.Instance.TransMigrationDic.ContainsKey(cardId))
            {
                Debug.LogError(cardId +"在transmigration.xml表中不存在！");
                return;
            }

            // The prop field is split into two comma-separated groups, one per slot.
            string[] needCardStr = ConfigManager.Instance.TransMigrationDic[cardId].propid.Split(';'); //需求卡牌
            string[] needCard1 = needCardStr[0].Split(',');
            string[] needCard2 = needCardStr[1].Split(',');

            // The gold cost comes from UpStarDic under the same card ID.
            needGold = ConfigManager.Instance.UpStarDic[cardId].expenses;//需求银币

            CardStrengthenMain.Instance.upgradeLabelList[2].text = needGold.ToString();

            SetNeedCard(0, uID, needCard1);

            SetNeedCard(1, uID, needCard2);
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
        //升级高技界面设定成升星界面不需要材料,空白处理
        playerHadCardNumList[index].text = string.Empty;
        // Every call, with or without a card, clears the count labels, hides the icon and shows
        // the same fixed text.
        needCardNameList[index].text = "完成领悟需要卡牌";
        needCardNumList[index].text = string.Empty;
        cardIconList[index].enabled = false;
    }
    public void UpSkillResult(Card cardInfo)
    {
        if (clone != null)
        {
            clone.SetActive(false);
        }

        targetCardSel.SetActive(true);

        // Unlike the star-up result, the card is reparented and placed on every call, at z 0.
        if (cardClone == null)
        {
            cardClone = GameObject.Instantiate(cardPrefab) as GameObject;
        }
        cardClone.SetActive(true);
        cardClone.transform.parent = resultPanelTrans;
        cardClone.transform.localPosition = new Vector3(0f, 0.0f, 0f);
        cardClone.transform.localScale = new Vector3(1f, 1f, 1f);
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardInfo);
        // Clearing the chosen UID before UpSkillPanelInit(0) returns the panel to its empty state.
        CardStrengthenMain.Instance.upSkillCardUID = 0;

        UpSkillPanelInit(0);

    }
}
