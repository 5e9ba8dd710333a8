/*
 * Drives the reborn panel, where an id of 0 means no card is selected. RebornCardInit shows or
 * removes the material widget for the picked card. RebornPanelInit fills the diamond, gold and
 * cost labels and the two required-card slots from the transmigration and up-star tables.
 * RebornResult shows the resulting card and then resets the panel through RebornPanelInit. The
 * clone and cardClone objects are created on first need and reused afterward by toggling them
 * active.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShowRebornController : MonoBehaviour {

    public GameObject sucaiPrefab;
    public Transform parentTrans;
    private GameObject clone;

    public GameObject targetCardSel;
    public List<UILabel> playerHadCardNumList;
    public List<UILabel> needCardNameList;
    public List<UILabel> needCardNumList;
    public List<UISprite> cardIconList;

    public GameObject cardPrefab;
    public Transform resultPanelTrans;
    private GameObject cardClone;
    /// <summary>
    /// A nonzero uID hides any earlier result card and the selection prompt. It then reuses or
    /// creates the material clone at a fixed spot under parentTrans, turns off dragging, and fills
    /// the clone from uID.
    /// </summary>
    public void RebornCardInit(uint uID) 
    {
        if (uID != 0)
        {
            if (cardClone != null)
            {
                cardClone.SetActive(false);
            }

            targetCardSel.SetActive(false);
            if (clone == null)
            {
                clone = Instantiate(sucaiPrefab) as GameObject;

            }
            clone.SetActive(true);
            clone.transform.parent = this.parentTrans;
            clone.transform.localPosition = new Vector3(-224, 104, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);

            clone.GetComponent<UIDragPanelContents>().enabled = false;

            clone.GetComponent<SucaiCardControl>().SucaiCard(uID);
        }
        else
        {
            // With uID 0, the prompt returns and the material clone is destroyed instead of just
            // hidden.
            targetCardSel.SetActive(true);
            if (clone != null)
            {
                Destroy(clone);
            }

        }
        
    }

    public void RebornPanelInit(uint uID)
    {
        // Labels 0 and 1 show the player's diamonds and gold. Label 2 shows the gold cost, which
        // is 0 when no card is selected.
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
            uint curGold = 0;
            // cardDic is keyed by the card's unique id and gives its config id, which is the key
            // for both tables below.
            uint cardConfigId = CardStrengthenMain.Instance.cardDic[uID].cardID;
            if (ConfigManager.Instance.TransMigrationDic.ContainsKey(cardConfigId) == false)
            {
                Debug.LogError(cardConfigId + "在transmigration.xml表中不存在！");
                // Returning here leaves the cost label and both need-card slots as they were
                // before.
                return;
            }

            // propid holds two entries separated by ';', each written as 'id,count'. For example,
            // '1001,2;1002,1' gives needCard1Arr = [1001, 2] and needCard2Arr = [1002, 1].
            string[] propIdArr = ConfigManager.Instance.TransMigrationDic[cardConfigId].propid.Split(';');

            string[] needCard1Arr = propIdArr[0].Split(',');
            string[] needCard2Arr = propIdArr[1].Split(',');
            curGold = ConfigManager.Instance.UpStarDic[cardConfigId].expenses;
            // 金币消耗
            CardStrengthenMain.Instance.upgradeLabelList[2].text = curGold.ToString();

            SetNeedCard(0, uID, needCard1Arr);
            SetNeedCard(1,uID, needCard2Arr);
        }
    } 

    /// <summary>
    /// Clears the slot at index to the placeholder text, with empty counts and its icon hidden.
    /// </summary>
    public void SetNeedCard(int index ,uint uID,string[] materialCard)
    {

        uID = 0;
        if (uID == 0)
        {
            playerHadCardNumList[index].text = string.Empty;
            needCardNameList[index].text = "完成转生需要卡牌";
            needCardNumList[index].text = string.Empty;
            cardIconList[index].enabled = false;
        }
        else
        {

            uint cardConfigId = CardStrengthenMain.Instance.cardDic[uID].cardID;
            if (ConfigManager.Instance.TransMigrationDic.ContainsKey(cardConfigId) == false)
            {
                Debug.LogError(cardConfigId + "在transmigrationDic.xml表中不存在！");
                return;
            }
            uint tmpNum = 0;

            uint cardNeedId = 0;
            uint cardNeedNum = 0;
            string cardNeedName = string.Empty;

            cardNeedId = uint.Parse(materialCard[0]);
            cardNeedNum = uint.Parse(materialCard[1]);

          
            foreach (var ownedCard in CardStrengthenMain.Instance.cardDic.Values)
            {

                if (ownedCard.cardID == cardNeedId)
                {
                    tmpNum += 1;
                }
            }

            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardNeedId) == false)
            {
                Debug.LogError(cardNeedId + "在card.xml表中不存在！");
                return;
            }

          

            cardNeedName = ConfigManager.Instance.CardAttributeDic[cardNeedId].cardname;

           
           
          
            playerHadCardNumList[index].text = tmpNum.ToString();
            needCardNameList[index].text = "完成转生需要 " + cardNeedName;
            needCardNumList[index].text = cardNeedNum.ToString();
            cardIconList[index].enabled = true;
            main.Instance.ShowIconByID(cardIconList[index], ConfigManager.Instance.CardAttributeDic[cardNeedId].icon);

        }
    }

    /// <summary>
    /// Hides the material clone and shows the prompt again. It then reuses or creates the result
    /// card under resultPanelTrans, sets it to check mode and fills it from cardInfo.
    /// </summary>
    public void RebornResult(Card cardInfo)
    {
        if (clone != null)
        {
            clone.SetActive(false);
        }
        targetCardSel.SetActive(true);

        if (cardClone == null)
        {
            cardClone = Instantiate(cardPrefab) as GameObject;
        }
        cardClone.SetActive(true);
        cardClone.transform.parent = resultPanelTrans;
        cardClone.transform.localPosition = new Vector3(0, 0, 0);
        cardClone.transform.localScale = new Vector3(1, 1, 1);

        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardInfo);

        // Clearing the selected id and rerunning RebornPanelInit with 0 resets the cost label to 0
        // and both need-card slots.
        CardStrengthenMain.Instance.rebornCardUID = 0u;
        RebornPanelInit(0u);
    }

}
