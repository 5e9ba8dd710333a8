using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The view on every card prefab (ScenePrefab/Public/Card): shows a card or a magic from the
/// player's data or from the config tables, and keeps the Card or Magic it shows.
/// CardCheck is the full card of the lists and detail views; BattleCard is the card on the
/// battlefield, whose attack and hp labels belong to the battle script, so this view hides its
/// own; MagicCircle shows a magic.
/// </summary>
public class CardManager : MonoBehaviour
{
    //显示中的卡牌或法术，显示配置数据时为null
    [HideInInspector]
    public Card CardInfoSave;
    [HideInInspector]
    public Magic MagicInfoSave;

    public UISprite Img_Selection;          //选中框
    public UITexture Img_CardBg;            //卡牌背景
    public UITexture Img_Card;              //卡牌立绘
    public UISprite Img_Magic;              //法阵图片
    public UISprite Img_CardBorder;         //卡牌边框
    public List<UISprite> Img_Star;         //星级
    public UILabel Label_Name;              //名称
    public UILabel Label_Level;             //等级
    public UILabel Label_Atk;               //攻击力
    public UILabel Label_Hp;                //生命力
    public FrameAnimation LightAnim;        //闪光动画

    public void SetObjType(CardObjType type, Card card)
    {
        SetObjType(type, card, null);
    }

    /// <summary>
    /// tex is the card picture already loaded by the screen (its cardPicDic); null loads it here.
    /// </summary>
    public void SetObjType(CardObjType type, Card card, Texture2D tex)
    {
        CardInfoSave = card;
        MagicInfoSave = null;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
        {
            ShowCard(type, ConfigManager.Instance.CardAttributeDic[card.cardID], card.star, (uint)card.level, card.att, card.hp, tex);
        }
        else
        {
            Debug.LogError("card.xml not exists cardid =" + card.cardID);
        }
    }

    /// <summary>
    /// A card from the card table only: quality is its star, level/atk/hp are the table's.
    /// </summary>
    public void SetObjType(CardObjType type, CardAttribute card)
    {
        CardInfoSave = null;
        MagicInfoSave = null;
        ShowCard(type, card, card.quality, card.level, card.atk, card.hp, null);
    }

    public void SetObjType(CardObjType type, Magic magic)
    {
        CardInfoSave = null;
        MagicInfoSave = magic;
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(magic.magicID))
        {
            ShowMagic(ConfigManager.Instance.MagicDataDic[magic.magicID], magic.star, (uint)magic.level);
        }
        else
        {
            Debug.LogError("magic.xml not exists magicid :" + magic.magicID);
        }
    }

    public void SetObjType(CardObjType type, MagicXMLData magic)
    {
        CardInfoSave = null;
        MagicInfoSave = null;
        ShowMagic(magic, magic.star, magic.level);
    }

    void ShowCard(CardObjType type, CardAttribute cardAtt, uint star, uint level, uint atk, uint hp, Texture2D tex)
    {
        if (tex == null)
        {
            tex = Resources.Load("CardImgSimple/" + cardAtt.pic, typeof(Texture2D)) as Texture2D;
        }
        Img_Card.mainTexture = tex;
        Img_Card.enabled = true;
        Img_Magic.enabled = false;
        Label_Atk.enabled = type == CardObjType.CardCheck;
        Label_Hp.enabled = type == CardObjType.CardCheck;
        Label_Atk.text = atk.ToString();
        Label_Hp.text = hp.ToString();
        ShowFrame(cardAtt.cardname, star, level);
    }

    void ShowMagic(MagicXMLData magicXml, uint star, uint level)
    {
        Img_Magic.spriteName = magicXml.manaeffect;
        Img_Magic.enabled = true;
        Img_Card.enabled = false;
        Label_Atk.enabled = false;
        Label_Hp.enabled = false;
        ShowFrame(magicXml.magicname, star, level);
    }

    /// <summary>
    /// Background and border by star, as the other card views pick them; lit stars first.
    /// </summary>
    void ShowFrame(string name, uint star, uint level)
    {
        Img_CardBg.mainTexture = Resources.Load("CardImgSimple/bg_level" + star, typeof(Texture2D)) as Texture2D;
        Img_CardBorder.spriteName = "cardborder_" + star;
        for (int i = 0; i < Img_Star.Count; i++)
        {
            if (i < star)
            {
                Img_Star[i].spriteName = "battle_level";
            }
            else
            {
                Img_Star[i].spriteName = "battle_level2";
            }
        }
        Label_Name.text = name;
        Label_Level.text = "LV" + level;
    }

    //选中或取消选中，Img_Selection.enabled即选中状态
    public void SelectTheCard(bool selected)
    {
        Img_Selection.enabled = selected;
    }

    /// <summary>
    /// Makes every widget of the card opaque again after a fade, so the object can be shown again.
    /// </summary>
    public void SetAlpha()
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>())
        {
            widget.alpha = 1;
        }
    }

    //释放卡牌的贴图
    public void SetTexNuLL()
    {
        Img_Card.mainTexture = null;
        Img_CardBg.mainTexture = null;
    }

    public void PlayLightAnimation(bool play)
    {
        LightAnim.gameObject.SetActive(play);
        if (play)
        {
            LightAnim.PlayAgain();
        }
    }
}
