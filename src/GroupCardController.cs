/*
 * Shows or hides the card-group view and fills the lock messages for card slots that are not yet
 * open. ReturnLevelUnLock finds the hero level at which a slot unlocks by scanning HeroDic for an
 * entry whose cardslodnum matches. CardSlonLockInit then writes that level into the matching lock
 * label. The caller picks the label index and passes in the level.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroupCardController : MonoBehaviour
{


    /// <summary>
    /// One lock-message label per locked slot, addressed by the index passed to CardSlonLockInit.
    /// </summary>
    public List<UILabel> labelLockList;


    public void ShowGroupCard(bool show)
    {
        this.gameObject.SetActive(show);
    }
    
    /// <summary>
    /// Every case runs the same scan: the first HeroDic entry, in the dictionary's enumeration
    /// order, whose cardslodnum equals the slot gives its key as the unlock level. For example, an
    /// entry with key 12 and cardslodnum 5 makes ReturnLevelUnLock(5) return 12. Slots outside 4 to
    /// 10, or slots with no matching entry, return 0.
    /// </summary>
    public short ReturnLevelUnLock(short cardSlod)
    {
        short unLevel = 0;

        switch (cardSlod)
        {
            case 4:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 4)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 5:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 5)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 6:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 6)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 7:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 7)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 8:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 8)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 9:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 9)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
            case 10:
                foreach (KeyValuePair<short, Hero> keyvalue in ConfigManager.Instance.HeroDic)
                {
                    if (keyvalue.Value.cardslodnum == 10)
                    {
                        unLevel = keyvalue.Key;
                        break;
                    }
                }
                break;
        }

        return unLevel;
    }

    public void CardSlonLockInit(int index, short levelLock)
    {
        // The level is joined into the message text as given, so a 0 from ReturnLevelUnLock would
        // show as level 0.
        labelLockList[index].text = "主角等级升至" + levelLock + "级时解锁";
    }
}
