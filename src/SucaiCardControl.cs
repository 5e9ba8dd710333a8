/*
 * Fills a material card view from a card or magic UID. The name and icon come from the config
 * tables, the level comes from the owned item and the star sprites from its star count, and then
 * the UID is stored. Pressing the card records its parent's y position and turns
 * CardStrengthenMain's move switch on until release.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class SucaiCardControl : MonoBehaviour
{
    public UILabel nameLable;                   //卡牌名称
    public UILabel levelLabel;                  //卡牌等级
    public List<UISprite> imgStarList;          //卡牌星级

    public UISprite headPhoto;                  //卡牌头像

    [HideInInspector]
    public uint sucaiCardUID;
    [HideInInspector]
    public uint sucaiMagicUID;

    //卡牌信息初始化
    public void SucaiCard(uint uID)
    {
        // uID must be a key of cardDic; a card missing from the card config is logged and keeps
        // its previous name and icon.
        uint cardId = CardStrengthenMain.Instance.cardDic[uID].cardID;
        byte cardstar = CardStrengthenMain.Instance.cardDic[uID].star;

        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardId))
        {
            nameLable.text = ConfigManager.Instance.CardAttributeDic[cardId].cardname;
            uint iconId = ConfigManager.Instance.CardAttributeDic[cardId].icon;

            main.Instance.ShowIconByID(headPhoto, iconId);
        }
        else
        {
            Debug.LogError("The card.xml not exist cardid :" + cardId);
        }

        levelLabel.text = "LV" + CardStrengthenMain.Instance.cardDic[uID].level;

        // Six star sprites are set, so imgStarList needs at least six entries; e.g. star 4 lights
        // the first four and dims the last two.
        for (int i = 0; i <= 5; i++)
        {
            if (i < cardstar)
            {
                imgStarList[i].spriteName = "battle_level";
            }
            else
            {
                imgStarList[i].spriteName = "battle_level2";
            }
        }
        sucaiCardUID = uID;
    }
    public void SucaiMagic(uint uID)
    {
        // The magic version reads MagicMain's dictionary and the magic config but follows the same
        // steps.
        uint magicId = MagicMain.Instance.magicDic[uID].magicID;
        byte magicstar = MagicMain.Instance.magicDic[uID].star;

        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magicId))
        {
            nameLable.text = ConfigManager.Instance.MagicDataDic[magicId].magicname;
            uint iconId = ConfigManager.Instance.MagicDataDic[magicId].ico;

            main.Instance.ShowIconByID(headPhoto, iconId);
        }
        else
        {
            Debug.LogError("The magic.xml not exist magicid :" + magicId);
        }

        levelLabel.text = "LV" + MagicMain.Instance.magicDic[uID].level;

        for (int i = 0; i <= 5; i++)
        {
            if (i < magicstar)
            {
                imgStarList[i].spriteName = "battle_level";
            }
            else
            {
                imgStarList[i].spriteName = "battle_level2";
            }
        }
        sucaiMagicUID = uID;
    }
    private void OnPress(bool isPress)
    {
        if (isPress)
        {
            // The press start y is stored on CardStrengthenMain, and the switch stays on until the
            // press ends.
            CardStrengthenMain.Instance.StartPosY = transform.parent.localPosition.y;
            CardStrengthenMain.Instance.sucaiMoveSwitch = true;
        }
        else
        {
            CardStrengthenMain.Instance.sucaiMoveSwitch = false;
        }
    }
}
