/*
 * Drives one battlefield card slot, keeping its Card, its current and maximum attack and HP, and
 * its buffs, and animating changes for BattleMain. HpChanged and AttChanged store the new value at
 * once and let Update count the label toward it, calling BattleMain.HpChangeEnd or AttChangeEnd
 * when done. Tween moves end in callbacks that report CardToBattleEnd or MoveEnd. An Index below
 * 10 marks one side of the field, choosing the attack offset and stack positions 30 and 32 instead
 * of 31 and 33. Buff expiry in BuffNextRound feeds back into the same attack and maximum HP
 * setters.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class CenterCardController : MonoBehaviour
{
    #region Properties:
    public TweenColor[] CardColor;
    public TweenPosition CardPos;
    public UILabel CardAT;
    public UILabel CardHP;
    public CardManager Cardmanager;
    #endregion
    #region Variate
    /// <summary>
    /// Slot number, also used to read the rest position from BattleMain.MovePos.
    /// </summary>
    public int Index;
    /// <summary>
    /// Target index of the last Move, read back by the clear callback.
    /// </summary>
    int MoveToPos;

    bool StartChangeHp;
    /// <summary>
    /// Signed total distance the HP label must travel; AttChangeTo does the same for attack.
    /// </summary>
    int HpChangeTo;

    bool StartChangeATT;
    int AttChangeTo;
    /// <summary>
    /// Set by DeLTempAtt so that the end of the next attack count is not reported to BattleMain.
    /// </summary>
    bool ChangeTempATT;
    /// <summary>
    /// Shared by the HP and attack counts, so starting one resets the progress of the other.
    /// </summary>
    float ChangeTimer;
    public Card card = new Card();
    /// <summary>
    /// Current values shown on the labels; SetColor compares them against the card's base hp and
    /// att.
    /// </summary>
    uint CardNowHp;
    uint CardNowAtt;
    uint CardNowMaxHp;
    uint CardNowMaxAtt;
    public uint cardid
    {
        get { return card.cardID; }
    }
    public uint carduid
    {
        get { return card.uID; }
    }
    public List<BuffData> BuffList = new List<BuffData>();
    public uint CardNOWhp
    {
        get { return CardNowHp; }
    }
    public uint CardNOWatt
    {
        get { return CardNowAtt; }
    }
    public uint CardMOWMAXhp
    {
        get { return CardNowMaxHp; }
    }
    public uint CardMOWMAXatt
    {
        get { return CardNowMaxAtt; }
    }
    #endregion

    void Start()
    {
        BuffList = new List<BuffData>();

    }
    /// <summary>
    /// Drops all references and tells CardManager to drop its texture. Afterwards BuffList and card
    /// are null, so the slot must not be used again.
    /// </summary>
    public void Release()
    {
        CardColor = null;
        CardPos = null;
        CardAT = null;
        CardHP = null;
        card = null;
        BuffList.Clear();
        BuffList = null;
        Cardmanager.SetTexNuLL();
        Cardmanager = null;
    }
    void Update()
    {
        if (StartChangeHp)
        {
            // Dividing by BattleSpeed every frame shrinks the timer for larger BattleSpeed values,
            // which also lengthen the tweens.
            ChangeTimer += Time.deltaTime;
            ChangeTimer /= BattleMain.Instance.BattleSpeed;
            // Step grows each frame by timer times the total change, at least one, added to the
            // current label value.
            int hpStep = (int)(ChangeTimer * (float)HpChangeTo);
            // For example, a change of -20 at BattleSpeed 1 with a 0.02 s frame gives (int)(-0.4)
            // = 0, so the label still drops by 1.
            if (hpStep == 0)
                hpStep = Math.Sign(HpChangeTo);
            CardHP.text = (int.Parse(CardHP.text) + hpStep).ToString();
            // The label counts from its old text because CardNowHp already holds the target. Once
            // the label reaches or passes the target, it snaps to CardNowHp and the end is
            // reported.
            if ((HpChangeTo > 0 && int.Parse(CardHP.text) >= CardNowHp) || (HpChangeTo < 0 && int.Parse(CardHP.text) <= CardNowHp))
            {
                CardHP.text = CardNowHp.ToString();
                StartChangeHp = false;
                hpChangeEnd();
            }
            SetColor(true);
        }

        if (StartChangeATT)
        {
            ChangeTimer += Time.deltaTime;
            ChangeTimer /= BattleMain.Instance.BattleSpeed;
            // Attack counts the same way as HP, toward CardNowAtt.
            int attStep = (int)(ChangeTimer * (float)AttChangeTo);
            if (attStep == 0)
                attStep = Math.Sign(AttChangeTo);
            CardAT.text = (int.Parse(CardAT.text) + attStep).ToString();
            if ((AttChangeTo > 0 && int.Parse(CardAT.text) >= CardNowAtt) || (AttChangeTo < 0 && int.Parse(CardAT.text) <= CardNowAtt))
            {
                CardAT.text = CardNowAtt.ToString();
                StartChangeATT = false;
                AttChangeEnd();
            }
            SetColor(false);
        }
    }
    #region Moveto
    /// <summary>
    /// The index is kept in MoveToPos for the clear callback. The optional fade runs from opaque to
    /// transparent over 0.25 times BattleSpeed, ending just before the 0.3 move finishes.
    /// </summary>
    public void Move(int index, ActionType CallWhenFinished, bool isNeedHide)
    {
        MoveToPos = index;
        CardPos.from = transform.localPosition;
        CardPos.to = BattleMain.Instance.FindPosByIndex(index, CardType.CenterCard);
        CardPos.duration = 0.3f * BattleMain.Instance.BattleSpeed;
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(CallWhenFinished);
        if (isNeedHide)
        {
            foreach (TweenColor colorTween in CardColor)
            {
                colorTween.duration = 0.25f * BattleMain.Instance.BattleSpeed;
                colorTween.from = new Color(1f, 1f, 1f, 1f);
                colorTween.to = new Color(1f, 1f, 1f, 0f);
                colorTween.Reset();
                colorTween.Play(true);
            }
        }

        CardPos.Reset();
        CardPos.Play(true);

    }

    public void CardToBattle(int x, int y)
    {
        // Base stats are loaded before ShowCard so the labels start from the card's own attack and
        // HP.
        InitHpATT();
        ShowCard();
        // The card slides in from an offset of (x, y) back to its resting place over 0.15 times
        // BattleSpeed.
        CardPos.from = transform.localPosition + new Vector3(x, y, 0);
        CardPos.to = transform.localPosition;
        CardPos.duration = 0.15f * BattleMain.Instance.BattleSpeed;
        CardPos.callWhenFinished = BattleMain.Instance.FindFunction(ActionType.ToBattle);
        CardPos.Reset();
        CardPos.Play(true);
    }

    void CallWhenFinishedToBattle()
    {
        BattleMain.Instance.CardToBattleEnd(Index);
    }

    public void Attack()
    {
        // Attack lifts the card to y 80 for slots below 10 and to -80 for the rest; Reset returns
        // it.
        if (Index < 10)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 80, 0);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -80, 0);
        }
    }
    public void ShowCard()
    {
        Cardmanager.SetObjType(CardObjType.BattleCard, card);
        CardAT.text = (CardNowAtt).ToString();
        CardHP.text = (CardNowHp).ToString();
        ResetBuffobj();
        SetColor(true);
        SetColor(false);
        gameObject.SetActive(true);

    }

    /// <summary>
    /// Resets current and maximum values to the card's base stats, discarding any earlier changes.
    /// </summary>
    public void InitHpATT()
    {
        CardNowHp = card.hp;
        CardNowAtt = card.att;
        CardNowMaxHp = card.hp;
        CardNowMaxAtt = card.att;
        Cardmanager.SetObjType(CardObjType.BattleCard, card);
    }

    /// <summary>
    /// Sets values without touching labels or colors; ShowCard displays them.
    /// </summary>
    public void SetHpATT(uint nowhp, uint nowatt, uint nowmaxhp, uint nowmaxatt)
    {
        CardNowHp = nowhp;
        CardNowAtt = nowatt;
        CardNowMaxHp = nowmaxhp;
        CardNowMaxAtt = nowmaxatt;
    }

    public void SetColor(bool ishp)
    {
        float f;
        if (ishp)
        {

            // A ratio above 1 is green, above 0.6 white, above 0.3 yellow, and otherwise red; for
            // example, HP 30 of base 50 gives 0.6 and yellow. With a base of 0 the float division
            // gives infinity (green), or NaN for 0 of 0, which matches no branch and leaves the
            // color unchanged.
            f = (float)CardNowHp / (float)card.hp;
            if (f > 1)
            {
                CardHP.color = Color.green;
            }
            else
                if (f > 0.6f && f <= 1)
                {
                    CardHP.color = Color.white;
                }
                else
                    if (0.3f < f && f <= 0.6)
                    {
                        CardHP.color = Color.yellow;
                    }
                    else
                        if (f <= 0.3f)
                        {
                            CardHP.color = Color.red;
                        }
        }
        else
        {
            f = (float)CardNowAtt / (float)card.att;
            if (f > 1)
            {
                CardAT.color = Color.green;
            }
            else
                if (f > 0.6f && f <= 1)
                {
                    CardAT.color = Color.white;
                }
                else
                    if (0.3f < f && f <= 0.6)
                    {
                        CardAT.color = Color.yellow;
                    }
                    else
                        if (f <= 0.3f)
                        {
                            CardAT.color = Color.red;
                        }
        }
    }

    public void HideCard()
    {
        // An empty Card replaces the data, then buffs and their objects are cleared before the
        // slot is hidden.
        card = new Card();
        DeadEnd();
        gameObject.SetActive(false);
    }

    void CallWhenFinishedToClear()
    {
        // Returns the object to where the move began, has BattleMain show the card at the target,
        // then hides this slot.
        transform.localPosition = CardPos.from;
        BattleMain.Instance.ShowCard(MoveToPos, CardType.CenterCard);
        gameObject.SetActive(false);
    }
    void CallWhenFinishedToCemetery()
    {
        transform.localPosition = CardPos.from;
        SetAlpha();
        // The uid is read first because HideCard replaces card with an empty one.
        uint Carduid = card.uID;
        HideCard();
        BattleMain.Instance.MoveEnd(Index, CardType.CenterCard, Carduid);
    }

    public void SetAlpha()
    {

        Cardmanager.SetAlpha();

    }

    public void Reset()
    {
        // MovePos must hold an entry for this Index.
        gameObject.transform.localPosition = BattleMain.Instance.MovePos[Index];
    }
    public void BeHit()
    {
        // Shakes left 3, then right 5 after 0.05 s, and returns to the rest position at 0.1 s;
        // Dodge plays the same motion.
        gameObject.transform.localPosition -= new Vector3(3, 0, 0);
        UnityTimer.Start(this, 0.05f, delegate { gameObject.transform.localPosition -= new Vector3(-5, 0, 0); });
        UnityTimer.Start(this, 0.1f, delegate { Reset(); });
    }

    public void Dodge()
    {
        gameObject.transform.localPosition -= new Vector3(3, 0, 0);
        UnityTimer.Start(this, 0.05f, delegate { gameObject.transform.localPosition -= new Vector3(-5, 0, 0); });
        UnityTimer.Start(this, 0.1f, delegate { Reset(); });
    }
    #endregion
    #region 回合...
    public void HpChanged(int HpValue)
    {
        // An unchanged value reports the end at once with no count.
        if (HpValue == CardNowHp)
        {
            hpChangeEnd();
        }
        else
        {
            HpChangeTo = HpValue - (int)CardNowHp;
            ChangeTimer = 0f;
            StartChangeHp = true;
            CardNowHp = (uint)HpValue;
        }
    }

    public void MaxHpChanged(int MaxHpValue)
    {
        // Only the stored maximum changes; no animation runs and BattleMain is not notified.
        CardNowMaxHp = (uint)MaxHpValue;
    }

    void hpChangeEnd()
    {
        BattleMain.Instance.HpChangeEnd();
    }

    public void MoveToCemetery()
    {
        // Buffs and their objects are removed before the move to 30 or 31; MoveToStack keeps them.
        DeadEnd();
        if (Index < 10)
        {
            Move(30, ActionType.Cemetery, true);
        }
        else
        {
            Move(31, ActionType.Cemetery, true);
        }
    }

    public void MoveToStack()
    {
        if (Index < 10)
        {
            Move(32, ActionType.Cemetery, true);
        }
        else
        {
            Move(33, ActionType.Cemetery, true);
        }
    }

    public void AddBuff(BuffData buffer)
    {
        // Buffs are appended without a duplicate check; the Del and Have lookups match the first
        // entry by FromUID and buffid.
        BuffList.Add(buffer);
    }
    public void AttChanged(int AttValue)
    {
        if (AttValue == CardNowAtt)
        {
            AttChangeEnd();
            return;
        }
        else
        {
            AttChangeTo = AttValue - (int)CardNowAtt;
            ChangeTimer = 0f;
            StartChangeATT = true;
            CardNowAtt = (uint)AttValue;
        }
    }
    void AttChangeEnd()
    {
        // A temporary attack removal ends here without Reset or a BattleMain notice, and the flag
        // is cleared for later changes.
        if (ChangeTempATT)
        {
            ChangeTempATT = false;
            return;
        }
        Reset();
        BattleMain.Instance.AttChangeEnd();
    }

    public void BuffNextRound()
    {
        // Each call takes one round off positive counts. An entry at 0 or below expires: it
        // applies its type's effect, destroys its object and is removed, and i-- keeps the next
        // entry from being skipped. A buff with lastround 2 expires on the second call.
        for (int i = 0; i < BuffList.Count; i++)
        {
            BuffData buff = BuffList[i];
            if (buff.lastround > 0)
                buff.lastround--;
            if (buff.lastround <= 0)
            {
                // Types 4 and 5 raise or lower current attack through AttChanged, types 6 and 7
                // raise or lower maximum HP, and other types simply end.
                switch (buff.bufftype)
                {
                    case 4:
                        AttChanged((int)(CardNowAtt + buff.value));
                        break;
                    case 5:
                        AttChanged((int)(CardNowAtt - buff.value));
                        break;
                    case 6:
                        MaxHpChanged((int)(CardNowMaxHp + buff.value));
                        break;
                    case 7:
                        MaxHpChanged((int)(CardNowMaxHp - buff.value));
                        break;
                    default:
                        break;
                }
                if (buff.bufferobj != null)
                    DestroyObject(buff.bufferobj);
                BuffList.RemoveAt(i);
                i--;
            }
        }
    }

    public void DeadEnd()
    {
        foreach (BuffData buff in BuffList)
        {
            if (buff.bufferobj != null)
                DestroyObject(buff.bufferobj);
        }
        BuffList.Clear();
    }

    public bool DelBuffByFromuidAndBuffid(uint FromUID,uint Buffid)
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            if (BuffList[i].buffid == Buffid && BuffList[i].FromUID == FromUID)
            {
                if (BuffList[i].bufferobj != null)
                    DestroyObject(BuffList[i].bufferobj);
                // Only the first matching buff is removed.
                BuffList.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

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

    public void CopyCardInfo(Card fromcard)
    {
        //copy 一个卡牌
        card.uID = fromcard.uID;
        // Copies into the existing card, so both card.skill and fromcard.skill must hold at least
        // four entries.
        card.cardID = fromcard.cardID;
        card.level = fromcard.level;
        card.att = fromcard.att;
        card.hp = fromcard.hp;
        card.exp = fromcard.exp;
        card.camp = fromcard.camp;
        card.star = fromcard.star;
        card.cost = fromcard.cost;
        card.waitTurn = fromcard.waitTurn;
        card.skill[0] = fromcard.skill[0];
        card.skill[1] = fromcard.skill[1];
        card.skill[2] = fromcard.skill[2];
        card.skill[3] = fromcard.skill[3];
    }

    public void CopyBufferList(List<BuffData> list)
    {
        BuffList.Clear();
        foreach (BuffData buff in list)
        {
            BuffData BuffTemp = new BuffData();
            CopyBuff(ref BuffTemp, buff);
            BuffList.Add(BuffTemp);
            // The copy now holds the buff object and the source entry loses it, so only this slot
            // destroys or moves that object.
            buff.bufferobj = null;//警告，将原来对象的Obj路径改变。
        }
    }
    private void CopyBuff(ref BuffData buff, BuffData CopyBy)
    {

        buff.buffid = CopyBy.buffid;
        buff.lastround = CopyBy.lastround;
        buff.bufftype = CopyBy.bufftype;
        buff.value = CopyBy.value;
        buff.bufferobj = CopyBy.bufferobj;
        buff.FromUID = CopyBy.FromUID;
    }


    void ResetBuffobj()
    {
        foreach (BuffData buff in BuffList)
        {
            if (buff.bufferobj != null)
            {
                // Buff objects are reparented onto this slot at z -2 each time ShowCard runs.
                buff.bufferobj.transform.parent = this.transform;
                buff.bufferobj.transform.localPosition = new Vector3(0, 0, -2);
            }

        }
    }
    public void OnClick()
    {
        // A slot whose card uID is 0 ignores clicks; otherwise the card view opens and the battle
        // pauses.
        if (carduid != 0)
        {
            main.Instance.CheckCardView(card);
            BattleMain.Instance.Pause();
        }
    }

    public void DeLTempAtt()
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            // Each entry with buffid 999 is undone by lowering current attack by its value.
            // ChangeTempATT is set after AttChanged so that the count just started ends without a
            // BattleMain notice.
            if (BuffList[i].buffid == 999)
            {
                if (BuffList[i].bufferobj != null)
                    DestroyObject(BuffList[i].bufferobj);
                AttChanged((int)(CardNowAtt - BuffList[i].value));
                ChangeTempATT = true;
                BuffList.RemoveAt(i);
            }
        }
    }

    #endregion
}
