/*
 * On click, opens the card view for one of two required material cards, looking up
 * CardStrengthenMain's needCardId1 or needCardId2 in the card attribute table.
 */
using UnityEngine;

public class ShowNeedCardIcon : MonoBehaviour 
{
    public NeedCardType needCardType;
    void OnClick()
    {
        // needCardType chooses which of the two ids is used. A value other than the two cases does
        // nothing.
        switch (needCardType)
        {
            case NeedCardType.NeedCardOne:
                {
                    // The id is checked first, so a missing entry logs an error instead of
                    // throwing from the dictionary indexer.
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(CardStrengthenMain.Instance.needCardId1))
                    {
                        main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[CardStrengthenMain.Instance.needCardId1]);
                    }
                    else
                    {
                        Debug.LogError("card.xml not exists cardid = "+ CardStrengthenMain.Instance.needCardId1);
                    }
                }
                break;
            case NeedCardType.NeedCardTwo:
                {
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(CardStrengthenMain.Instance.needCardId2))
                    {
                        main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[CardStrengthenMain.Instance.needCardId2]);
                    }
                    else
                    {
                        Debug.LogError("card.xml not exists cardid = " + CardStrengthenMain.Instance.needCardId2);
                    }
                }
                break;
        }
    }
}
