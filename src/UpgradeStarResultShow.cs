/*
 * Clicking a shown result card opens the card view. While risingStarCard has children, it shows
 * the config entry 1000 above the chosen card's ID; otherwise it shows the card stored on the
 * shown result.
 */
using UnityEngine;

public class UpgradeStarResultShow : MonoBehaviour
{
    public Transform risingStarCard;
    private void OnClick()
    {
        if (transform.GetChildCount() != 0 && transform.GetChild(0).gameObject.activeSelf)
        {
            if (risingStarCard.GetChildCount() != 0)
            {
                uint cardId = CardStrengthenMain.Instance.cardDic[CardStrengthenMain.Instance.upstarCardUID].cardID + 1000;
                main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[cardId]);
            }
            else
            {
                main.Instance.CheckCardView(transform.GetChild(0).gameObject.GetComponent<CardManager>().CardInfoSave);
            }
        }
    }
}
