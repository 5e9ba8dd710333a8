/*
 * Fills an upgrade preview for a card or a spell that is about to absorb material items. On
 * enable, one card display is instantiated under this object and kept. A caller then runs
 * CardPreviewPanelInit or MagicPreviewPanelInit, which read the target and materials from the
 * strengthen or magic dictionaries, total the exp the materials give, walk the level-exp tables to
 * predict the final level, and write before and after values into preLabelList by fixed index.
 * Card previews also list skills unlocked by crossing level 5 or 10, through UnLockSkill and
 * GetSkillName. Missing config rows are logged and skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewMain : MonoBehaviour
{
    /// <summary>
    /// Indexed by position, so it needs at least 12 labels: 0 diamonds, 1 gold, 2 exp gained, 3 and
    /// 10 current level, 4 predicted level, 5 to 8 before/after attack and hp (skill names for
    /// spells), 9 unlocked skills, and 11 handed to the exp-bar helper.
    /// </summary>
    public List<UILabel> preLabelList;

    public GameObject cardPrefab;
    /// <summary>
    /// Card display built by CardInit; both init methods fetch its CardManager, so they must run
    /// after OnEnable or CardInit has created it.
    /// </summary>
    GameObject targetGameObj;

    public UISlider expBar;

    /// <summary>
    /// Both panels are shown for card previews and hidden for spell previews.
    /// </summary>
    public GameObject panel4;
    public GameObject panel5;

    public UISprite img_Change;

    void OnEnable()
    {
        // Only an enable with no display yet creates one; later enables reuse it instead of adding
        // copies.
        if (targetGameObj == null)
        {
            CardInit();
        }
    }
    /// <summary>
    /// Parents the new instance to this object and gives it a fixed local position and scale;
    /// OnEnable calls it only while targetGameObj is null.
    /// </summary>
    public void CardInit()
    {
        targetGameObj = Instantiate(cardPrefab) as GameObject;
        targetGameObj.transform.parent = gameObject.transform;
        targetGameObj.transform.localPosition = new Vector3(-312f, -50f, -2f);
        targetGameObj.transform.localScale = new Vector3(1.39f, 1.39f, 1);
    }
    /// <summary>
    /// targetUID and every UID in sucaiCardList must be keys of cardDic, since the Dictionary
    /// indexer throws on a missing key; an empty list gives 0 exp and therefore the no-level-up
    /// branch.
    /// </summary>
    public void CardPreviewPanelInit(uint targetUID, List<uint> sucaiCardList)
    {
        panel4.SetActive(true);
        panel5.SetActive(true);

        img_Change.spriteName = "upgrade_preview_word3";

        targetGameObj.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, CardStrengthenMain.Instance.cardDic[targetUID]);

        preLabelList[0].text = main.Instance.playInfo.diamond.ToString();
        preLabelList[1].text = main.Instance.playInfo.gold.ToString();

        uint addExp = 0;
        // Each material adds its own accumulated exp plus the fixed intensiveexperience of its
        // config row, and a material with no row adds nothing; e.g. materials with exp 30 and 0
        // and row values 50 and 100 give +180.
        for (int i = 0; i < sucaiCardList.Count; i++)
        {
            uint cardID = CardStrengthenMain.Instance.cardDic[sucaiCardList[i]].cardID;
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardID))
            {
                addExp = addExp + CardStrengthenMain.Instance.cardDic[sucaiCardList[i]].exp + ConfigManager.Instance.CardAttributeDic[cardID].intensiveexperience;
            }
            else
            {

                Debug.LogError("card.xml not exists cardid :" + cardID);
            }
        }

        preLabelList[2].text = "+" + addExp.ToString();
        preLabelList[3].text = CardStrengthenMain.Instance.cardDic[targetUID].level.ToString();

        uint allAddExpNum = addExp;
        byte cardStar = CardStrengthenMain.Instance.cardDic[targetUID].star;
        // The card table is read at level + 1 here and from level + 2 in the loop below, while the
        // spell table further down starts at the current level.
        short thisLevel = (short)(CardStrengthenMain.Instance.cardDic[targetUID].level + 1);
        uint levelExp = 0;
        short finallevel = 0;
        //获取当前等级和下一等级相差的经验数
        if (ConfigManager.Instance.CardLevelDic.ContainsKey(thisLevel))
        {
            levelExp = ConfigManager.Instance.CardLevelDic[thisLevel][cardStar] - CardStrengthenMain.Instance.cardDic[targetUID].exp;
        }
        else
        {

            // levelExp then stays 0, so any positive material exp is treated as a level-up.
            Debug.LogError("cardLevel.xml not exists level :" + thisLevel);
        }

        // Equality counts as no level-up: exp that exactly fills the gap still leaves the level
        // unchanged.
        if (levelExp >= allAddExpNum)//没有升级
        {
            finallevel = CardStrengthenMain.Instance.cardDic[targetUID].level;
            preLabelList[4].text = finallevel.ToString();

            preLabelList[5].text = CardStrengthenMain.Instance.cardDic[targetUID].att.ToString();
            preLabelList[6].text = CardStrengthenMain.Instance.cardDic[targetUID].att.ToString();
            preLabelList[7].text = CardStrengthenMain.Instance.cardDic[targetUID].hp.ToString();
            preLabelList[8].text = CardStrengthenMain.Instance.cardDic[targetUID].hp.ToString();

            // Same no-skill text UnLockSkill writes, since the level cannot change in this branch.
            preLabelList[9].text = "无";
        }
        else  //有升级
        {
            uint cardId = CardStrengthenMain.Instance.cardDic[targetUID].cardID;

            uint levelCap = 0;
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardId))
            {
                // Without an attribute row, levelCap and finallevel both stay 0.
                levelCap = ConfigManager.Instance.CardAttributeDic[cardId].levelcap;

                // One step reaches the cap, or the card is already there, so the final level is the cap.
                if (thisLevel >= levelCap)
                {
                    finallevel = (short)levelCap;
                }
                else
                {
                    // Each pass adds the next level's requirement to the running total; e.g. at
                    // level 3 with a gap of 80 to level 4 and addExp 250, i = 5 adds 150 for 230,
                    // still short, then i = 6 adds 200 for 430, enough, so finallevel is 5.
                    for (short i = (short)(thisLevel + 1); i <= levelCap; i++)
                    {
                        levelExp = levelExp + ConfigManager.Instance.CardLevelDic[i][cardStar];//下一次升级需要的经验

                        if (levelExp >= allAddExpNum)
                        {
                            // The total now covers the cost up to level i, so the exp only
                            // suffices for i - 1; as in the first check, an exact match also stops
                            // below i.
                            finallevel = (short)(i - 1);
                            break;
                        }
                        else if (i == levelCap && levelExp < allAddExpNum)
                        {
                            // Exp beyond what the cap needs is dropped from the prediction.
                            finallevel = (short)levelCap;
                            break;
                        }
                    }
                }

            }
            else
            {

                Debug.LogError("card.xml not exists cardid :" + cardId);
            }

            preLabelList[4].text = finallevel.ToString();

            // Final stats come from the row at the card ID offset by the levels gained, e.g. ID
            // 1003 at level 3 rising to level 5 reads row 1005.
            uint finalCardId = CardStrengthenMain.Instance.cardDic[targetUID].cardID + (uint)(finallevel - CardStrengthenMain.Instance.cardDic[targetUID].level);

            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(finalCardId))
            {
                // Labels 5 and 7 keep the card's current values while 6 and 8 show the final row's
                // values.
                preLabelList[5].text = CardStrengthenMain.Instance.cardDic[targetUID].att.ToString();
                preLabelList[6].text = ConfigManager.Instance.CardAttributeDic[finalCardId].atk.ToString();

                preLabelList[7].text = CardStrengthenMain.Instance.cardDic[targetUID].hp.ToString();
                preLabelList[8].text = ConfigManager.Instance.CardAttributeDic[finalCardId].hp.ToString();
            }
            else
            {

                Debug.LogError("card.xml not exists cardID =" + finalCardId);
            }

            short cardLevelBefore = CardStrengthenMain.Instance.cardDic[targetUID].level;
            // Skill IDs are read from the final-level row, so the unlock text follows the
            // predicted level.
            UnLockSkill(cardLevelBefore, finallevel, finalCardId);
        }

        // Label 10 and the exp bar show the card as it is now in both branches, not the predicted
        // result.
        preLabelList[10].text = CardStrengthenMain.Instance.cardDic[targetUID].level.ToString();
        main.Instance.SetCardExpBar(CardStrengthenMain.Instance.cardDic[targetUID], preLabelList[11], expBar);
    }

    //技能解封
    public void UnLockSkill(short levelBefore, short levelAfter, uint cardId)
    {
        // Skill2 unlocks at level 5 and skill3 at level 10; only thresholds crossed between
        // levelBefore and levelAfter are listed, otherwise label 9 gets the no-skill text. E.g. 4
        // to 11 lists both names, 6 to 9 none, 6 to 10 only skill3.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardId))
        {
            if (levelBefore < 5)
            {
                if (levelAfter < 5) //  level < 5
                {
                    preLabelList[9].text = "无";
                }
                else if (5 <= levelAfter && levelAfter < 10)  // 5 <= level < 10
                {
                    uint skillId = ConfigManager.Instance.CardAttributeDic[cardId].skill2id;
                    preLabelList[9].text = GetSkillName(skillId);
                }
                else if (levelAfter >= 10) //level >= 10
                {
                    uint skillId2 = ConfigManager.Instance.CardAttributeDic[cardId].skill2id;
                    uint skillId3 = ConfigManager.Instance.CardAttributeDic[cardId].skill3id;
                    // Names are joined with no separator, and a name GetSkillName cannot find adds
                    // nothing.
                    preLabelList[9].text = GetSkillName(skillId2) + GetSkillName(skillId3);
                }

            }
            else if (5 <= levelBefore && levelBefore < 10)//5 <= level < 10
            {
                if (levelAfter < 10) // level < 10
                {
                    preLabelList[9].text = "无";
                }
                else
                {
                    uint skillId = ConfigManager.Instance.CardAttributeDic[cardId].skill3id;
                    preLabelList[9].text = GetSkillName(skillId);
                }
            }
            else
            {
                preLabelList[9].text = "无";
            }
        }
        else
        {

            // Label 9 then keeps whatever it showed before.
            Debug.LogError("card.xml not exists cardId =" + cardId);
        }
    }
    /// <summary>
    /// Logs and returns an empty string for an unknown skill, so callers can concatenate the result
    /// directly.
    /// </summary>
    public string GetSkillName(uint skillID)
    {
        if (ConfigManager.Instance.SkillDataDic.ContainsKey(skillID))
        {
            return ConfigManager.Instance.SkillDataDic[skillID].skillname;
        }
        else
        {
            Debug.LogError("Skill.xml not exists skillId =" + skillID);
            return string.Empty;
        }
    }

    //法术等级提升预览
    public void MagicPreviewPanelInit(uint targetUID, List<uint> sucaiList)
    {
        // Spell counterpart of CardPreviewPanelInit with the same key requirements on magicDic;
        // labels 7 to 9 are not written here, and labels 5 and 6 hold skill names instead of
        // numbers.
        panel4.SetActive(false);
        panel5.SetActive(false);

        img_Change.spriteName = "upgrade_preview_word6";

        targetGameObj.GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, MagicMain.Instance.magicDic[targetUID]);
        preLabelList[0].text = main.Instance.playInfo.diamond.ToString();
        preLabelList[1].text = main.Instance.playInfo.gold.ToString();

        uint addExp = 0;

        for (int i = 0; i < sucaiList.Count; i++)
        {
            uint magicID = MagicMain.Instance.magicDic[sucaiList[i]].magicID;
            if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicID))
            {
                addExp = addExp + MagicMain.Instance.magicDic[sucaiList[i]].exp + ConfigManager.Instance.MagicDataDic[magicID].intensiveexperience;
            }
            else
            {

                Debug.LogError("magic.xml not exists magicid :" + magicID);
            }

        }

        preLabelList[2].text = "+" + addExp.ToString();

        preLabelList[3].text = MagicMain.Instance.magicDic[targetUID].level.ToString();

        uint allAddExpNum = addExp;

        byte magicStar = MagicMain.Instance.magicDic[targetUID].star;
        short magiCLevel = MagicMain.Instance.magicDic[targetUID].level;
        uint levelExp = 0;
        short finallevel = 0;
        //获取当前等级和下一等级之间的经验差值
        if (ConfigManager.Instance.MagicLevelDic.ContainsKey(magiCLevel))
        {
            // Unlike the card path, the spell table is read at the current level rather than level
            // + 1.
            levelExp = ConfigManager.Instance.MagicLevelDic[magiCLevel][magicStar] - MagicMain.Instance.magicDic[targetUID].exp;
        }
        else
        {

            Debug.LogError("fwlevel.xml not exists level:" + magiCLevel);
        }

        if (levelExp >= allAddExpNum)//表示不能升级
        {
            finallevel = MagicMain.Instance.magicDic[targetUID].level;
            preLabelList[4].text = finallevel.ToString();

            uint cardId = MagicMain.Instance.magicDic[targetUID].magicID;

            if (ConfigManager.Instance.MagicDataDic.ContainsKey(cardId))
            {
                uint magicSkillID = ConfigManager.Instance.MagicDataDic[cardId].magicSkillID;
                if (ConfigManager.Instance.SkillDataDic.ContainsKey(magicSkillID))
                {
                    // Without a level-up, both name labels show the current spell's skill.
                    preLabelList[5].text = ConfigManager.Instance.SkillDataDic[magicSkillID].skillname;
                    preLabelList[6].text = ConfigManager.Instance.SkillDataDic[magicSkillID].skillname;
                }
                else
                {

                    Debug.LogError("skill.xml not exists skillId :" + magicSkillID);
                }
            }
            else
            {

                Debug.LogError("magic.xml not exists magidID :" + cardId);
            }
        }
        else//表示能升级
        {
            // 5 is the highest spell level; from level 4 or above the result is 5.
            if (magiCLevel >= 4)//最大等级
            {
                finallevel = 5;
            }
            else
            {
                // The loop stops below 5 and the branch inside handles reaching 5; e.g. at level 2
                // with a gap of 50 and addExp 120, i = 3 adds 80 for 130, enough, so finallevel is
                // 3.
                for (short i = (short)(magiCLevel + 1); i < 5; i++)//获取升级后的等级 
                {
                    levelExp = levelExp + ConfigManager.Instance.MagicLevelDic[i][magicStar];//下一次升级需要的经验

                    if (levelExp >= allAddExpNum)
                    {
                        // Because the sum started from the current level's row, a total covering
                        // the exp at i leaves the spell at i, not i - 1 as in the card loop.
                        finallevel = i;
                        break;
                    }
                    else if (i == 4 && levelExp < allAddExpNum)
                    {
                        // Running past level 4's requirement lands on the maximum.
                        finallevel = 5;
                        break;
                    }
                }
            }


            preLabelList[4].text = finallevel.ToString();

            uint cardId = MagicMain.Instance.magicDic[targetUID].magicID;

            // Same offset rule as for cards, e.g. magicID 2002 at level 2 ending at level 3 reads
            // row 2003.
            uint finalCardId = cardId + (uint)(finallevel - MagicMain.Instance.magicDic[targetUID].level);

            // Label 5 uses the current spell's row and label 6 the final one, so each lookup fails
            // and logs on its own.
            if (ConfigManager.Instance.MagicDataDic.ContainsKey(cardId))
            {
                uint magicSkillID = ConfigManager.Instance.MagicDataDic[cardId].magicSkillID;
                if (ConfigManager.Instance.SkillDataDic.ContainsKey(magicSkillID))
                {
                    preLabelList[5].text = ConfigManager.Instance.SkillDataDic[magicSkillID].skillname;

                }
                else
                {
                    Debug.LogError("skill.xml not exists skillId :" + magicSkillID);
                }

            }
            else
            {

                Debug.LogError("magic.xml not exists magidID :" + cardId);
            }

            if (ConfigManager.Instance.MagicDataDic.ContainsKey(finalCardId))
            {
                uint magicSkillID_ = ConfigManager.Instance.MagicDataDic[finalCardId].magicSkillID;
                if (ConfigManager.Instance.SkillDataDic.ContainsKey(magicSkillID_))
                {
                    preLabelList[6].text = ConfigManager.Instance.SkillDataDic[magicSkillID_].skillname;
                }
                else
                {
                    Debug.LogError("skill.xml not exists skillId :" + magicSkillID_);
                }

            }
            else
            {

                Debug.LogError("magic.xml not exists magidID :" + finalCardId);
            }

        }

        // As in the card preview, label 10 and the exp bar reflect the spell before upgrading.
        preLabelList[10].text = MagicMain.Instance.magicDic[targetUID].level.ToString();
        main.Instance.SetMagicExpBar(MagicMain.Instance.magicDic[targetUID], preLabelList[11], expBar);
    }
}
