/*
 * Fills a detail panel for a card or a magic entry by writing into labelsList by index. Label 0 is
 * a fixed prefix, 1 the name, 2 the camp or element, 3 the level and 4 the experience text. Labels
 * 5 to 12 form four name/description pairs filled by SetSkillLabel. Cards and magic each have two
 * initializers: one takes an owned instance (Card, Magic) and records its UID, the other takes a
 * config entry (CardAttribute, MagicXMLData) and records none. Closing hides the panel, disables
 * all four skill pairs, recycles resources and ends the battle pause when the current level is a
 * battle.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckCard : MonoBehaviour
{
    /// <summary>
    /// Indexed up to 12 by SetSkillLabel(11, ...), so the list needs at least 13 labels in that
    /// fixed order.
    /// </summary>
    public List<UILabel> labelsList;
    public UILabel labelCamp;
    public UISlider expBar;
    public GameObject TipWord;
    public GameObject unLoadButton;


    /// <summary>
    /// Set only by CheckCardPanelInit(Card); the config-entry overload leaves the previous value.
    /// </summary>
    public uint cardUID;

    /// <summary>
    /// Set only by CheckMagicPanelInit(Magic); the MagicXMLData overload leaves the previous value.
    /// </summary>
    public uint magicUID;

    [HideInInspector]
    public UnLoadType currentUnLoadType;

    void OnClick()
    {
        // Hides the unload button before closing, so the next opening starts with it hidden.
        unLoadButton.SetActive(false);
        ColsePanel();
    }

    public void ColsePanel()
    {
        this.gameObject.SetActive(false);
        // Passing skill id 0 disables both labels of each pair (5/6 to 11/12). SetMagicSkillLable
        // re-enables only 5 to 8 and never touches 9 to 12, so without this step a card's last two
        // skill pairs would still show on a later magic view.
        SetSkillLabel(5, 0, string.Empty);
        SetSkillLabel(7, 0, string.Empty);
        SetSkillLabel(9, 0, string.Empty);
        SetSkillLabel(11, 0, string.Empty);
             
        main.Instance.ResourcesRecycle();

        // Only the Battle and Battle3D levels have a pause to end; in any other level, closing
        // stops after the resource recycle.
        if (LeveLManager.Instance.CurrentLevel == Level.Battle)
        {
            BattleMain.Instance.PauseOver();
        }
        else if (LeveLManager.Instance.CurrentLevel == Level.Battle3D)
        {
            Battle3DMain.Instance.PauseOver();
        }
    }

    //卡牌信息展示界面初始化
    public void CheckCardPanelInit(Card cardInfo)
    {
        // Remembered so other code can find which owned card the panel is showing.
        cardUID = cardInfo.uID;

        uint cardid = cardInfo.cardID;

        labelsList[0].text = "真";

        labelCamp.text = "阵营 :";

        // A card id missing from the config logs an error and leaves label 1 with whatever text it
        // held before.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardid))
        {
            labelsList[1].text = ConfigManager.Instance.CardAttributeDic[cardid].cardname;
        }
        else
        {
            Debug.LogError("the card not in XML cardid:" + cardid);
        }

        // Only camps 1 to 4 have names; any other value leaves label 2 unchanged.
        switch (cardInfo.camp)
        {
            case 1:
                labelsList[2].text = "北魏";
                break;
            case 2:
                labelsList[2].text = "西蜀";
                break;
            case 3:
                labelsList[2].text = "吴国";
                break;
            case 4:
                labelsList[2].text = "群雄";
                break;
        }

        labelsList[3].text = "LV" + cardInfo.level;
        // Fills label 4 and the exp slider from the card's current experience.
        main.Instance.SetCardExpBar(cardInfo, labelsList[4], expBar);

        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardInfo.cardID))
        {
            // Skill names come from the card's maxcard entry, not from the card's own entry, so
            // every card sharing a maxcard shows the same skill list.
            uint maxCardId = ConfigManager.Instance.CardAttributeDic[cardInfo.cardID].maxcard;
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(maxCardId))
            {
                // The key check runs before this zero test, so a maxcard of 0 logs an error if 0
                // is not a key and is skipped silently if it is. In both cases the skill labels
                // keep their previous state.
                if (maxCardId != 0)
                {
                    CardAttribute cardAttribute = ConfigManager.Instance.CardAttributeDic[maxCardId];
                    // When skill1id is 0, skills 2 to 4 move up into the first three pairs with
                    // unlock levels 5, 10 and 15, and the fourth pair is hidden. For example,
                    // skill1id 0 and skill2id 7 put skill 7 with "(5级解锁)" in labels 5/6.
                    if (cardAttribute.skill1id == 0)
                    {
                        SetSkillLabel(5, cardAttribute.skill2id, "(5级解锁)");
                        SetSkillLabel(7, cardAttribute.skill3id, "(10级解锁)");
                        SetSkillLabel(9, cardAttribute.skill4id, "(15级解锁)");
                        SetSkillLabel(11, 0, string.Empty);
                    }
                    else
                    {
                        SetSkillLabel(5, cardAttribute.skill1id, "(0级解锁)");
                        SetSkillLabel(7, cardAttribute.skill2id, "(5级解锁)");
                        SetSkillLabel(9, cardAttribute.skill3id, "(10级解锁)");
                        SetSkillLabel(11, cardAttribute.skill4id, "(15级解锁)");
                    }
                }
                
            }
            else
            {
                Debug.LogError("card.xml not exists cardid :" + maxCardId);
            }
        }
        else
        {
            Debug.LogError("card.xml not exists cardid :" + cardInfo.cardID);
        }
    }

    //根据技能ID确定技能名
    private void SetSkillLabel(int index, uint skillid, string UnLock)
    {
        if (skillid == 0)
        {
            labelsList[index].enabled = false;
            labelsList[index + 1].enabled = false;
        }
        else if (ConfigManager.Instance.SkillDataDic.ContainsKey(skillid))
        {
            labelsList[index].enabled = true;
            labelsList[index + 1].enabled = true;

            // This one id is shown by name only, without the unlock suffix.
            if (skillid != 99999999)
            {
                labelsList[index].text = ConfigManager.Instance.SkillDataDic[skillid].skillname + " " + UnLock;
            }
            else
            {
                labelsList[index].text = ConfigManager.Instance.SkillDataDic[skillid].skillname;
            }
            
            // The description text is looked up in SkillDesDic using the skill's description id,
            // not the skill id itself.
            labelsList[index + 1].text = ConfigManager.Instance.SkillDesDic[ConfigManager.Instance.SkillDataDic[skillid].description];
        }
    }

    //设置法阵介绍
    private void SetMagicSkillLable(uint magicID)
    {
        labelCamp.text = "属性 :";
        labelsList[5].enabled = true;
        labelsList[6].enabled = true;
        labelsList[7].enabled = true;
        labelsList[8].enabled = true;

        labelsList[5].text = "触发条件";
        labelsList[7].text = "技能描述";

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
        {
            uint magicconditions = ConfigManager.Instance.MagicDataDic[magicID].magicconditions;
            if (ConfigManager.Instance.SkillDesDic.ContainsKey(magicconditions))
            {
                // A missing condition text logs an error and leaves label 6 with its previous
                // text; label 8 below behaves the same way.
                labelsList[6].text = ConfigManager.Instance.SkillDesDic[magicconditions];
            }
            else
            {
                Debug.LogError("description.xml not exists id :" + magicconditions);
            }

            uint description = ConfigManager.Instance.MagicDataDic[magicID].description;
            if (ConfigManager.Instance.SkillDesDic.ContainsKey(description))
            {
                labelsList[8].text = ConfigManager.Instance.SkillDesDic[description];
            }
            else
            {
                Debug.LogError("description.xml not exists id :" + description);
            }
        }
        else
        {
            Debug.LogError("magic.xml not exists magicID :" + magicID);
        }
    }

    //手动展示界面初始化
    public void CheckCardPanelInit(CardAttribute cardInfoAtt)
    {
        uint cardid = cardInfoAtt.cardid;

        // The config-entry view uses a different prefix text from the owned-card view.
        labelsList[0].text = "只在转生后显示：真";

        labelCamp.text = "阵营 :";

        // Unlike the Card overload, this indexes the dictionary without a ContainsKey check, so a
        // missing cardid throws KeyNotFoundException instead of logging.
        labelsList[1].text = ConfigManager.Instance.CardAttributeDic[cardid].cardname;

        // In config entries the group field plays the role that camp plays on Card, using the same
        // 1 to 4 mapping.
        switch (cardInfoAtt.group)
        {
            case 1:
                labelsList[2].text = "北魏";
                break;
            case 2:
                labelsList[2].text = "西蜀";
                break;
            case 3:
                labelsList[2].text = "吴国";
                break;
            case 4:
                labelsList[2].text = "群雄";
                break;
        }

        labelsList[3].text = "LV" + cardInfoAtt.level;
        // Uses the config entry's level for the experience display.
        main.Instance.SetCardExpBar(cardInfoAtt, labelsList[4], expBar);
        
        // A maxcard of 0 skips skill setup entirely, leaving the skill labels as the last view or
        // ColsePanel left them.
        if(cardInfoAtt.maxcard != 0)
        {
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardInfoAtt.maxcard))
            {
                CardAttribute cardAttribute = ConfigManager.Instance.CardAttributeDic[cardInfoAtt.maxcard];
                // Same shifting rule as the Card overload: an empty first skill moves the other
                // three up one pair.
                if (cardAttribute.skill1id == 0)
                {
                    SetSkillLabel(5, cardAttribute.skill2id, "(5级解锁)");
                    SetSkillLabel(7, cardAttribute.skill3id, "(10级解锁)");
                    SetSkillLabel(9, cardAttribute.skill4id, "(15级解锁)");
                    SetSkillLabel(11, 0, string.Empty);
                }
                else
                {
                    SetSkillLabel(5, cardAttribute.skill1id, "(0级解锁)");
                    SetSkillLabel(7, cardAttribute.skill2id, "(5级解锁)");
                    SetSkillLabel(9, cardAttribute.skill3id, "(10级解锁)");
                    SetSkillLabel(11, cardAttribute.skill4id, "(15级解锁)");
                }
            }
            else
            {
                Debug.LogError("card.xml not exists cardid :" + cardInfoAtt.maxcard);
            }          
        }
    }

    //法阵信息展示界面初始化
    public void CheckMagicPanelInit(Magic magicInfo)
    {
        // Remembered so other code can find which owned magic the panel is showing.
        magicUID = magicInfo.uID;

        uint magicID = magicInfo.magicID;
        uint magicStyle = 0;

        labelsList[0].text = "真";

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
        {
            labelsList[1].text = ConfigManager.Instance.MagicDataDic[magicID].magicname;
            magicStyle = ConfigManager.Instance.MagicDataDic[magicID].style;
            // Style 1 to 4 picks the element name; other styles, or a missing magic id, leave
            // label 2 unchanged.
            switch (magicStyle)
            {
                case 1:
                    labelsList[2].text = "风";
                    break;
                case 2:
                    labelsList[2].text = "火";
                    break;
                case 3:
                    labelsList[2].text = "水";
                    break;
                case 4:
                    labelsList[2].text = "土";
                    break;
            }
        }
        else
        {
            Debug.LogError("the magic.xml not exists magicid:" + magicID);
        }

        labelsList[3].text = "LV" + magicInfo.level;

        // Fills label 4 and the exp slider from the owned magic's experience.
        main.Instance.SetMagicExpBar(magicInfo, labelsList[4], expBar);
        // Must come after the name and level are set because it rewrites labelCamp and labels 5 to
        // 8.
        SetMagicSkillLable(magicID);
    }


    //魂魄界面展示初始化
    public void CheckMagicPanelInit(MagicXMLData magicXMLInfo)
    {
        // The config-entry path records no magicUID, so magicUID still holds the value from the
        // last owned magic shown.
        uint magicID = magicXMLInfo.magicID;
        uint magicStyle = 0;

        labelsList[0].text = "真";

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
        {
            labelsList[1].text = ConfigManager.Instance.MagicDataDic[magicID].magicname;
            magicStyle = ConfigManager.Instance.MagicDataDic[magicID].style;
            switch (magicStyle)
            {
                case 1:
                    labelsList[2].text = "风";
                    break;
                case 2:
                    labelsList[2].text = "火";
                    break;
                case 3:
                    labelsList[2].text = "水";
                    break;
                case 4:
                    labelsList[2].text = "土";
                    break;
            }
        }
        else
        {
            Debug.LogError("the magic.xml not exists magicid:" + magicID);
        }

        labelsList[3].text = "LV" + magicXMLInfo.level;

        main.Instance.SetMagicExpBar(magicXMLInfo, labelsList[4], expBar);
        SetMagicSkillLable(magicID);

    }


    public void ShowTipWord(bool show)
    {
        // Turns the TipWord object on or off without changing anything else on the panel.
        TipWord.SetActive(show);
    }

}
