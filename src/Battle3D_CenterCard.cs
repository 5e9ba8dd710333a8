/*
 * Drives one card on the 3D battlefield. It keeps its own copy of the card data, the current
 * attack, current and max HP, and a list of buffs, and mirrors them on a Battle3D_LifeProgress bar
 * and three textured renderers. CardToBattle seeds the copy and the bar; after that, AttChanged
 * and HpChanged only hand new targets to the bar. BuffNextRound counts buffs down each round and
 * applies stat changes as they expire. AddBUff and the removal methods keep effect objects in
 * BuffObj keyed by effect name. Move timing and finish callbacks come from Battle3DMain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Battle3D_CenterCard : MonoBehaviour
{
    /// <summary>
    /// The same Card instance is kept for the object's life, and CopyCardInfo overwrites its fields
    /// rather than replacing it, so every holder of this reference sees the new card.
    /// </summary>
    public Card card = new Card();
    public SkinnedMeshRenderer[] Bg;
    public TweenTransform CardPos;
    public Animation AnimManager;
    public uint index;
    public List<BuffData> BuffList = new List<BuffData>();
    public Battle3D_LifeProgress My_Progress;
    /// <summary>
    /// Holds effect objects created by AddBUff. A new one is made only when no listed buff shares
    /// the effect name, and DelBuffObj destroys it once no remaining buff uses that name.
    /// </summary>
    private List<GameObject> BuffObj = new List<GameObject>();
    /// <summary>
    /// True from StopMove until AnimMove. While it is set, BeAttact does not queue the idle
    /// animation after a hit.
    /// </summary>
    private bool CanMove;
    [HideInInspector]
    public uint CardNowHp;
    [HideInInspector]
    public uint CardMaxHp;
    [HideInInspector]
    public uint CardNowAtt;
    
    void Start()
    {

    }

    void Update()
    {
    }

    public void OnClick()
    {
        // A click does nothing while uID is zero. Otherwise it opens the card view and pauses the
        // battle.
        if (card.uID != 0)
        {
            main.Instance.CheckCardView(card);
            Battle3DMain.Instance.Pause();
        }
        
    }

    //***********卡牌位置移动*******************
    public void Move(uint index, ActionType CallWhenFinished)
    {
        // Tweens from the current transform to the slot transform for index, for 0.3 s times
        // BattleSpeed (e.g. 0.15 s at speed 0.5). The finish callback is looked up by action type
        // and sent to this object; with ActionType.NULL the receiver and callback are left as they
        // were set before.
        CardPos.from = this.transform;
        CardPos.to = Battle3DMain.Instance.Find3DPosByIndex(index);
        CardPos.duration = 0.3f * Battle3DMain.Instance.BattleSpeed;
        if (CallWhenFinished != ActionType.NULL)
        {
            CardPos.eventReceiver = this.gameObject;
            CardPos.callWhenFinished = Battle3DMain.Instance.FindFunction(CallWhenFinished);
        }
        CardPos.Reset();
        CardPos.Play(true);
    }


    /// <summary>
    /// Redraws HP and attack from CardNowHp and CardNowAtt, with card.att as the base that sets the
    /// attack label's colour, then shows the bar.
    /// </summary>
    private void CallWhenFinishedToClear()
    {
        InitHp(CardNowHp);
        My_Progress.InitAt(CardNowAtt, card.att, card.level);
        My_Progress.Show(true);

    }
    //显示卡牌

    //***********************卡牌装备到战场****************
    public void CardToBattle(Card card)
    {
        // Current and max HP both start at the card's hp, and attack starts at its att. InitAt
        // gets att as both the value and the base, so the attack label starts white.
        CopyCardInfo(card);
        CardNowHp = card.hp;
        CardMaxHp = card.hp;
        CardNowAtt = card.att;
        InitHp(card.hp);
        My_Progress.InitAt(card.att, card.att, card.level);
        ShowCard();
    }

    public void ShowCard()
    {
        // Border and background textures are chosen by star: star 3 loads
        // CardImgSimple/cardborder_3 and CardImgSimple/bg_level3. The picture comes from the
        // card's config entry, which must exist for cardID.
        Bg[0].material.mainTexture = Resources.Load("CardImgSimple/cardborder_" + card.star.ToString(), typeof(Texture2D)) as Texture2D;
        Bg[1].material.mainTexture = Resources.Load("CardImgSimple/bg_level" + card.star.ToString(), typeof(Texture2D)) as Texture2D;
        Bg[2].material.mainTexture = Resources.Load("CardImgSimple/" + ConfigManager.Instance.CardAttributeDic[card.cardID].pic, typeof(Texture2D)) as Texture2D;
    }

    public void ShowHeroCard(uint headid)
    {
        // Uses the fixed star-6 border and background. The picture changes only when headid has a
        // config entry; otherwise the previous texture stays.
        Bg[0].material.mainTexture = Resources.Load("CardImgSimple/cardborder_6", typeof(Texture2D)) as Texture2D;
        Bg[1].material.mainTexture = Resources.Load("CardImgSimple/bg_level6", typeof(Texture2D)) as Texture2D;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(headid))
            Bg[2].material.mainTexture = Resources.Load("CardImgSimple/" + ConfigManager.Instance.CardAttributeDic[headid].pic, typeof(Texture2D)) as Texture2D;
    }
    
    public void InitHp(uint hpvalue)
    {

        // Setting the target together with the value leaves Battle3D_LifeProgress nothing to ease,
        // so the bar jumps straight to hpvalue.
        My_Progress.HpChangeTo = hpvalue;
        My_Progress.SetHp(hpvalue);

    }
    //***********************************END********************************


    //*************************拷贝MyCardData******************
    public void CopyCardInfo(Card fromcard)
    {

        card.uID = fromcard.uID;
        card.cardID = fromcard.cardID;
        card.level = fromcard.level;
        card.att = fromcard.att;
        card.hp = fromcard.hp;
        card.exp = fromcard.exp;
        card.camp = fromcard.camp;
        card.star = fromcard.star;
        card.cost = fromcard.cost;
        card.waitTurn = fromcard.waitTurn;
        // Skills are copied element by element, so both cards need skill arrays of at least four
        // entries.
        card.skill[0] = fromcard.skill[0];
        card.skill[1] = fromcard.skill[1];
        card.skill[2] = fromcard.skill[2];
        card.skill[3] = fromcard.skill[3];
    }
    //***************************ENG*************************

    //*****************************BUFF回合计算**************
    public void BuffNextRound()
    {
        // Each expired buff is removed in place, and i is stepped back so the entry that slides
        // into slot i is still visited.
        for (int i = 0; i < BuffList.Count; i++)
        {
            BuffData buff = BuffList[i];
            uint s = buff.buffid;

            // A buff expires on the call where lastround, after being lowered while positive, is
            // zero or less.
            if (buff.lastround > 0)
            {
                buff.lastround--;
            }
            if (buff.lastround <= 0)
            {
                // On expiry, types 4 and 5 add or subtract value from the current attack, and
                // types 6 and 7 from max HP. For example, type 5 with value 30 at attack 100 calls
                // AttChanged(70). Other types change no stats.
                switch (buff.bufftype)
                {
                    case 4:
                        AttChanged((int)(CardNowAtt + buff.value));
                        break;
                    case 5:
                        AttChanged((int)(CardNowAtt - buff.value));
                        break;
                    case 6:
                        MaxHpChanged((int)(CardMaxHp + buff.value));
                        break;
                    case 7:
                        MaxHpChanged((int)(CardMaxHp - buff.value));
                        break;
                }
                BuffList.RemoveAt(i);
                i--;
                //删除BUFF图片   
                if (s != 999 && !FindTheSameObjFromBuff(s))
                {
                    // The effect object stays while another remaining buff uses the same effect
                    // name. Entries with buffid 999 never get one, so they are skipped.
                    DelBuffObj(s);
                }
                //BUFF不时定住需要移动动画
                if (!IsHaveBuffByType(1))
                {
                    // Runs for every expired buff, whether or not it was type 1, as long as no
                    // type-1 buff remains in the list.
                    AnimMove();
                }
            }
        }
    }
    //判断是不是相同对象发出的BUFF有的话返回true
    public bool FindTheSameObjFromBuff(uint buffid)
    {
        // Matches by effect name through Battle3DMain's lookup rather than by id, so two different
        // buffids with the same effect name count as the same. Entries with buffid 999 are
        // skipped.
        string s = Battle3DMain.Instance.FindTdInfoByActionid(buffid).Buff;
        foreach (BuffData bufdata in BuffList)
        {
            if (bufdata.buffid != 999 && Battle3DMain.Instance.FindTdInfoByActionid(bufdata.buffid).Buff == s)
            {
                return true;
            }
        }
        return false;
    }
    //用buff Effect类型判断是不是包含此类型的BUFF
    public bool IsHaveBuffByType(uint type)
    {
        foreach (BuffData buff in BuffList)
        {
            if (buff.bufftype == type)
            {
                return true;
            }
        }
        return false;
    }
    //删除BuffObj
    public void DelBuffObj(uint buffid)
    {
        for (int i = 0; i < BuffObj.Count; i++)
        {
            string s = BuffObj[i].name;
            string s1 = Battle3DMain.Instance.FindTdInfoByActionid(buffid).Buff;
            // Instantiated objects carry Unity's "(Clone)" suffix, so both name forms of the
            // effect are matched. Only the first match is destroyed.
            if (s == (s1 + "(Clone)") || s == s1 + "-0(Clone)")
            {
                Destroy(BuffObj[i]);
                BuffObj.RemoveAt(i);
                return;
            }
        }
    }
    //删除来自某个卡的buff
    public bool DelBuffByFromuidAndBuffid(uint FromUID, uint Buffid)
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            // Only the first entry matching both id and source is removed. Unlike expiry in
            // BuffNextRound, no stat change is applied here.
            if (BuffList[i].buffid == Buffid && BuffList[i].FromUID == FromUID)
            {
                uint s = BuffList[i].buffid;
                BuffList.RemoveAt(i);
                //删除BUFF图片   
                if (s != 999 && !FindTheSameObjFromBuff(s))
                {
                    DelBuffObj(s);
                }
                return true;
            }

        }
        return false;
    }

    //根据BUFF发出者查找是否拥有BUFF
    public bool HaveBuffByFromuidAndBuffid(uint FromUID, uint Buffid)
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            if (BuffList[i].buffid == Buffid && BuffList[i].FromUID == FromUID)
            {
                return true;
            }

        }
        return false;
    }
    //删除临时加成
    public void DeLTempAtt()
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            // Each entry with buffid 999 has its value subtracted from the current attack and is
            // removed. i is stepped back after each removal so no entry is skipped.
            if (BuffList[i].buffid == 999)
            {
                AttChanged((int)(CardNowAtt - BuffList[i].value));
                BuffList.RemoveAt(i);
                i--;
            }
        }
    }
    //*******************BUFF回合计算END****************


    //*************************修改属性值****************
    public void AttChanged(int Value)
    {
        // Negative results are clamped to 0. The bar only receives a new target and eases toward
        // it on its fixed steps.
        if (Value < 0)
            Value = 0;
        CardNowAtt = (uint)Value;
        My_Progress.ATChange(CardNowAtt);
    }

    public void HpChanged(int Value)
    {
        if (Value < 0)
            Value = 0;
        CardNowHp = (uint)Value;
        My_Progress.ChangeHp(CardNowHp);
    }
    public void MaxHpChanged(int Value)
    {
        if (Value < 0)
            Value = 0;
        // Only the stored max changes; nothing on the bar is redrawn.
        CardMaxHp = (uint)Value;
    }
    //*******************END*************************

    //攻击动画
    public void Attact()
    {

        AnimManager.Play("attack");
        AnimManager.PlayQueued("idle");
    }
    //受击动画
    public void BeAttact()
    {
        AnimManager.Play("beattack");
        if (!CanMove)
        {
            AnimManager.PlayQueued("idle");
        }
    }

    //停止走路动画
    public void StopMove()
    {
        CanMove = true;
        AnimManager.Stop();
    }
    public void AnimMove()
    {
        CanMove = false;
        AnimManager.Play("idle");
    }
    //****************增加BUFF**************
    public void AddBUff(BuffData buff)
    {
        // The list stores a new BuffData built from the given one. A type-1 buff calls StopMove
        // before it is added.
        BuffData addnewbuff = new BuffData();
        addnewbuff.buffid = buff.buffid;
        addnewbuff.lastround = buff.lastround;
        addnewbuff.bufftype = buff.bufftype;
        //绑架者停止移动
        if (addnewbuff.bufftype == 1)
        {
            StopMove();
        }
        addnewbuff.value = buff.value;
        addnewbuff.FromUID = buff.FromUID;
        //创建BUFF特效
        if (buff.buffid != 999 && !FindTheSameObjFromBuff(addnewbuff.buffid) && ConfigManager.Instance.TdEffectDic[addnewbuff.buffid].Buff != "0")
        {
            // An effect object is created only when buffid is not 999, no listed buff shares the
            // effect name, and the name is not "0". TdEffectDic is read only after the first two
            // checks pass.
            GameObject here = Battle3DMain.Instance.CreatAnim(this.transform, ConfigManager.Instance.TdEffectDic[addnewbuff.buffid].Buff);
            BuffObj.Add(here);
        }
        BuffList.Add(addnewbuff);
    }
    //**************END***********************************
}
