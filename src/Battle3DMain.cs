/*
 * Plays back a card battle in a 3D scene from a list of action strings received from the server.
 * AnalysisCmd appends each batch to ActionCmd, and PlayBattleAction parses the entry at
 * PlayActionIndex: fields are split on ';' and field 0 is the action code. It then runs a handler
 * or starts a coroutine that animates the step, and most handlers end by calling NextStep, which
 * advances the index and schedules the next entry, so only one action plays at a time. Every
 * method shares one scheme of board indexes: center slots 0–9 (top side) and 10–19 (bottom side),
 * heroes 100 and 200 (aliases 30 and 40), hand slots 0–4 and 5–9, and BattlePos 20–25 for hero and
 * stack points, graveyards and magic anchors. The RightText counters, the graveyard lists and
 * PAIDUIindex are kept in step with each card move, while manual turns, pause, turbo and the error
 * path all steer the same index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Battle3DMain : MonoBehaviour
{
    //========绑定物体=========================
    public Transform[] BattlePos;
    /// <summary>
    /// Hand slot points 0–9 in 3D space, used as the light ball start in HandToGrave and as its end
    /// in GraveToHand.
    /// </summary>
    public Transform[] HandPos3D;
    /// <summary>
    /// Bars 0–19 belong to center slots and are handed to a card when compaction moves it. 20 and
    /// 21 belong to the heroes, and 22 and 23 serve only as anchors for skill names cast from a
    /// graveyard.
    /// </summary>
    public Battle3D_LifeProgress[] LifeProgresses;
    /// <summary>
    /// [0] top stack count, [1] top grave count, [2] bottom stack count, [3] bottom grave count,
    /// [4] turn number. Every update parses the text with int.Parse and writes it back, so these
    /// labels must always hold plain integer text.
    /// </summary>
    public UILabel[] RightText;
    /// <summary>
    /// [0] belongs to hero slot 100 (the away side, named after the enemy) and [1] to hero slot 200
    /// (the home side, the player); CreateHpChangedValue picks between them by slot.
    /// </summary>
    public Battle3D_PlayerInfoController[] PlayerInfoControllers;
    public Battle3D_MagicController Magiccontroller;
    public BattleResultManager BattleResult;
    public GameObject BattleMainPanel;
    public Transform Battle3D;
    /// <summary>
    /// [0] is the parent for hand slots 0–4 and [1] for slots 5–9, chosen by the same HandPos &lt;
    /// 5 test in both draw methods.
    /// </summary>
    public Transform[] HandPanel;
    /// <summary>
    /// Played together by HandPanelMove, so every entry moves in the same direction at once.
    /// </summary>
    public TweenPosition[] HandMovePos;
    public GameObject HandCard;
    public GameObject CenterCard;
    public GameObject SpeSkillObj;
    /// <summary>
    /// Both camera tweens are always played together by MoveCamera(bool); the parent of
    /// CameraMove_Blood also hosts the special skill overlay made in SpeSkillAnim.
    /// </summary>
    public TweenPosition CameraMove;
    public TweenPosition CameraMove_Blood;
    /// <summary>
    /// [0] and [1] are enabled only in manual mode, [2] is enabled by the countdown in Update, and
    /// [3] is disabled below player level 3.
    /// </summary>
    public UIButton[] Buttons;
    public UISprite TurboSpr;
    /// <summary>
    /// [0] is shown while the top graveyard list has entries and [1] while the bottom one does, as
    /// set by GraveAccounts.
    /// </summary>
    public GameObject[] CemteryEffect;
    public GameObject[] bloodAnim;
    /// <summary>
    /// Shows the whole seconds left of the countdown and is cleared when it reaches zero.
    /// </summary>
    public UILabel SkipTimeCount;
    //========绑定物体=========================
    private GameObject StartAnim;
    //牌堆
    public Card[] PAIDUI = new Card[20];
    //卡牌序列
    private uint[] PAIDUIindex = new uint[20];
    //道具操作
    public BattleMagic[] AllMagic = new BattleMagic[8];
    /// <summary>
    /// Live hand cards. Lookups go through each card's index field, not list position, so the list
    /// order carries no meaning.
    /// </summary>
    private List<Battle3D_HandCard> HandCards = new List<Battle3D_HandCard>();
    /// <summary>
    /// Live center cards including the two hero cards at 100 and 200; GetCenterCard and the UID
    /// lookups scan this list.
    /// </summary>
    private List<Battle3D_CenterCard> CenterCards = new List<Battle3D_CenterCard>();
    /// <summary>
    /// Every action string received so far, in play order; no method here removes entries, and the
    /// last entry is read as the battle result when it has code 22.
    /// </summary>
    private List<string> ActionCmd = new List<string>();
    /// <summary>
    /// Maps a hand slot to the UID of the card the player moved from it to the field during the
    /// current manual turn, so ManualCardToHand can find the card and ChangeButtonType can record
    /// the move.
    /// </summary>
    private Dictionary<uint, uint> ManualOperation = new Dictionary<uint, uint>();
    /// <summary>
    /// Counts received command batches starting from 1; AnalysisCmd starts the 30-second countdown
    /// when this reads 2, that is on the second batch.
    /// </summary>
    private byte AutoCmdCome = 1;
    //元素袋
    private List<uint> TopMagicSkill = new List<uint>();
    /// <summary>
    /// Same as the top list but filled for side 40 and searched for every position that is not
    /// below 10.
    /// </summary>
    private List<uint> ButtomMagicSkill = new List<uint>();
    //墓地
    private List<uint> TopCemtery = new List<uint>();
    /// <summary>
    /// UIDs in the bottom graveyard, kept like the top list for slots 10–19 and hand slots 5–9.
    /// </summary>
    private List<uint> ButtomCemtery = new List<uint>();

    /// <summary>
    /// Index of the ActionCmd entry being played. NextStep, SkipBattle, ShowBattleResult and
    /// EndTrunOfManual move it.
    /// </summary>
    private int PlayActionIndex;
    /// <summary>
    /// Fields of the current entry. Handlers and coroutines read it long after they start, which
    /// works because the next entry is parsed only after NextStep fires.
    /// </summary>
    private string[] ActionStr;
    //等待光球
    private float WaitLightBall = 0.5f;
    //飞行时间
    private float TrackTime = 0.03f;
    //等待转换回合
    private float WaitForTrun = 0.2f;
    //等待动作结束
    private float WaitForActionTime = 0.1f;
    //等待特技持续
    private float WaitForSpeSkill = 3.5f;
    /// <summary>
    /// True while playback is running; AnalysisCmd then only appends new commands, and NextStep
    /// clears it when the list runs out.
    /// </summary>
    private bool isAutoPlay;

    /// <summary>
    /// Set by ChangeButtonType; decides whether CardToBattleEnd waits for the player or destroys
    /// the hand card and advances.
    /// </summary>
    private bool IsManual = false;
    /// <summary>
    /// True from AutoBattle's request until AnalysisCmd gets the reply; while set, NextStep stops
    /// at the end of the list without touching the buttons.
    /// </summary>
    private bool IsSendingAutoCMD;
    /// <summary>
    /// Toggled with BattleSpeed by Turbo; CreatAnim then tries the "-0" variant of each effect
    /// prefab first.
    /// </summary>
    private bool InTurbo;

    /// <summary>
    /// Center slot of the halo source being processed; the scan resumes from HaloIndex + 1 when
    /// that source is done.
    /// </summary>
    private uint HaloIndex;
    /// <summary>
    /// Set by AddHoleEffect when at least one target still lacks the halo buff; reset at the start
    /// of each HoleCalculate.
    /// </summary>
    private bool HaveToHole;
    /// <summary>
    /// Number of filled entries in HoleTargetposes, also the write position for the next target.
    /// </summary>
    private int HaloCount;
    /// <summary>
    /// Ten target slots for a halo pass, with -1 marking unused entries so the multi-target
    /// CardAnim can skip them.
    /// </summary>
    private int[] HoleTargetposes;

    //炮弹文件
    private string LightBallfileName = string.Empty;

    // 战斗速度
    public float BattleSpeed = 1;

    /// <summary>
    /// Pause request; the next NextStep call consumes it instead of advancing.
    /// </summary>
    private bool Ispasuse;
    /// <summary>
    /// Set when a NextStep was held back by a pause, so PauseOver knows to issue it.
    /// </summary>
    private bool IswaitNextStep;

    /// <summary>
    /// Time of Start, used by AnalysisCmd to delay the first playback until about a second after
    /// the scene began.
    /// </summary>
    private float StartTime;

    //手牌伸出
    private bool HandPanelHide;
    /// <summary>
    /// Effect data for each defensive special skill, filled once in InitScene and read for the
    /// dodge, parry, immune and similar animations.
    /// </summary>
    private Dictionary<SpecialSkill, ThreedimensionalEffect> SpeSkillData = new Dictionary<SpecialSkill, ThreedimensionalEffect>();

    /// <summary>
    /// Unity constructs MonoBehaviours itself; the static Instance returns whichever object was
    /// constructed last.
    /// </summary>
    public Battle3DMain()
    {
        s_Instance = this;
    }



    void Start()
    {
        // Scene setup must run before a battle request goes out, so that SpeSkillData and the
        // counters are ready when replies arrive.
        InitScene();
        StartTime = Time.time;
        // PVE sends the map ID and PVP sends the rank, both taken from the same Battleid field; a
        // Tower request carries no fields, and any other type sends nothing.
        switch (main.Instance.GoBattleInfo.type)
        {
            case BattleType.PVE:
                stUserRequestBattleCmd cmd = new stUserRequestBattleCmd();
                cmd.MapID = main.Instance.GoBattleInfo.Battleid;
                NetworkManager.Instance.Send(cmd);
                break;
            case BattleType.PVP:
                stUserRequestPvPBattleCmd pvpcmd = new stUserRequestPvPBattleCmd();
                pvpcmd.rank = main.Instance.GoBattleInfo.Battleid;
                NetworkManager.Instance.Send(pvpcmd);
                break;
            case BattleType.Tower:
                stUserRequestYqdqBattleCmd towercmd = new stUserRequestYqdqBattleCmd();
                NetworkManager.Instance.Send(towercmd);
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Countdown started by AnalysisCmd on the second command batch; it runs on real frame time
        // and ignores BattleSpeed.
        if (StartTiming)
        {
            Timing -= Time.deltaTime;
            // The cast truncates, so 29.7 seconds left shows as "29".
            SkipTimeCount.text = ((int)Timing).ToString();
            if (Timing <= 0)
            {
                StartTiming = false;
                SkipTimeCount.text = string.Empty;
                // When time runs out the label is cleared and Buttons[2] is enabled.
                Buttons[2].isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Sets up per-scene data; since Dictionary.Add throws on a duplicate key, this must run only
    /// once per instance.
    /// </summary>
    public void InitScene()
    {
        LightBallfileName = "huoqiu_dierdan2";
        
        // Every special skill's animation data comes from a fixed TdEffectDic entry; a missing key
        // throws here, before any battle data is requested.
        SpeSkillData.Add(SpecialSkill.Dodge, ConfigManager.Instance.TdEffectDic[138001]);
        SpeSkillData.Add(SpecialSkill.ExploitWeakness, ConfigManager.Instance.TdEffectDic[142001]);
        SpeSkillData.Add(SpecialSkill.IceParry, ConfigManager.Instance.TdEffectDic[121001]);
        SpeSkillData.Add(SpecialSkill.Immune, ConfigManager.Instance.TdEffectDic[141001]);
        SpeSkillData.Add(SpecialSkill.MagicParry, ConfigManager.Instance.TdEffectDic[152001]);
        SpeSkillData.Add(SpecialSkill.ManaBurn, ConfigManager.Instance.TdEffectDic[153001]);
        SpeSkillData.Add(SpecialSkill.Parry, ConfigManager.Instance.TdEffectDic[122001]);
        // The turn counter starts at "0" and TrunOver increments it.
        RightText[4].text = "0";
        HandPanelHide = false;
        // Below player level 3, Buttons[3] is disabled while its BoxCollider is left enabled.
        if (main.Instance.playInfo.level < 3)
        {
            Buttons[3].isEnabled = false;
            Buttons[3].gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }

    //清理已死亡对象
    public void ClearCard(bool isRight, CardType cardtype)
    {
        // isRight selects the 0–9 half: center slots 0–9 or 10–19, hand slots 0–4 or 5–9.
        if(cardtype == CardType.CenterCard)
        {
            if(isRight)
            {
                FindNullCenterCard(0, 9, CardType.CenterCard);
               
            }
            else
            {
                FindNullCenterCard(10, 19, CardType.CenterCard);
            }
        }
        else if (cardtype == CardType.HandCard)
        {
            if (isRight)
            {
                FindNullCenterCard(0, 4, CardType.HandCard);
            }
            else
            {
                FindNullCenterCard(5, 9, CardType.HandCard);
            }
        }
    }

    /// <summary>
    /// Compacts one area so its cards fill the lowest slots in order. For each empty slot i, it
    /// finds the next occupied slot j and moves that card down to i. Example: top hand cards at 0,
    /// 2 and 3 end up at 0, 1 and 2.
    /// </summary>
    public void FindNullCenterCard(uint StartIndex, uint EndIndex,CardType Cardtype)
    {
        // Both bounds are inclusive, hence EndIndex + 1.
        for (uint i = StartIndex; i < EndIndex+1; i++)
        {
            if(Cardtype == CardType.CenterCard)
            {
                if(GetCenterCard(i)==null)
                {
                    for(uint j=i+1;j< EndIndex+1;j++)
                    {
                        if(GetCenterCard(j)!=null)
                        {
                            // A moving center card gives up its old bar and takes the bar of the
                            // slot it moves into, so bars stay tied to slots rather than cards.
                            LifeProgresses[(int)j].Show(false);
                            GetCenterCard(j).My_Progress = LifeProgresses[(int)i];
                            GetCenterCard(j).index = i;
                            // The index was just changed to i, so GetCenterCard(i) now returns the
                            // moved card and this starts its move animation with the Clear action.
                            GetCenterCard(i).Move(i, ActionType.Clear);
                            break;
                        }
                    }
                }
            }
            else if(Cardtype == CardType.HandCard)
            {
                if (GetHandCard(i) == null)
                {
                    for (uint j = i + 1; j < EndIndex + 1; j++)
                    {
                        if (GetHandCard(j) != null)
                        {
                            // Hand cards are moved the same way but have no bars to swap, and they
                            // use ActionType.NULL.
                            GetHandCard(j).index = i;
                            GetHandCard(i).Move(i, ActionType.NULL);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only for center slots 6–9 and 16–19, which also zooms the camera out. Example: slot 7
    /// zooms and returns true; slot 5 returns false and nothing moves.
    /// </summary>
    public bool MoveCamera(uint CenterPos)
    {
        if((CenterPos>5&&CenterPos<10)||(CenterPos > 15 && CenterPos < 20))
        {
            MoveCamera(true);
            return true;
        }
        return false;
    }

    public void MoveCamera(bool ZoomOut)
    {
        CameraMove.Play(ZoomOut);
        CameraMove_Blood.Play(ZoomOut);
    }

    /// <summary>
    /// Plays the hand tweens only when the requested state differs from the current one, and
    /// returns whether anything moved.
    /// </summary>
    public bool HandPanelMove(bool isHide)
    {
        if(isHide!=HandPanelHide)
        {
            foreach (TweenPosition item in HandMovePos)
            {
                item.Play(isHide);
            }
            HandPanelHide = isHide;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Index is the stack slot in PAIDUIindex (0–9 top, 10–19 bottom) and HandPos the target hand
    /// slot; the card data comes from PAIDUI by the UID stored in that stack slot.
    /// </summary>
    public void DrawCard(uint Index,uint HandPos)
    {
        // Drawing lowers the stack count of the side that owns the stack slot.
        if (Index < 10)
        {
            RightText[0].text = (int.Parse(RightText[0].text) - 1).ToString();
        }
        else
        {
            RightText[2].text = (int.Parse(RightText[2].text) - 1).ToString();
        }

        // A card ID missing from the attribute table sends playback down the error path, though
        // this method still goes on to build the card.
        if(!ConfigManager.Instance.CardAttributeDic.ContainsKey(FindCardInfoByUID(PAIDUIindex[Index]).cardID))
        {
            ShowBattleResult();
            Debug.LogError(Index + "|" + HandPos + "|" + FindCardInfoByUID(PAIDUIindex[Index]).cardID + "|" + FindCardInfoByUID(PAIDUIindex[Index]).uID);
        }

        // A card already in the target hand slot is destroyed first, so each slot holds at most
        // one card.
        if(GetHandCard(HandPos)!=null)
        {
            CardDead(HandPos, CardType.HandCard);
        }

        GameObject tempPre = Instantiate(HandCard) as GameObject;
        Battle3D_HandCard script = tempPre.GetComponent<Battle3D_HandCard>();
        script.index = HandPos;
        HandCards.Add(script);
        if (HandPos < 5)
        {
            tempPre.transform.parent = HandPanel[0];
        }
        else
        {
            tempPre.transform.parent = HandPanel[1];
        }
        tempPre.transform.localScale = Vector3.one;
        // New hand cards start at y = -180 in their panel's local space.
        tempPre.transform.localPosition = new Vector3(0, -180, 0);
        script.DarwCard(FindCardInfoByUID(PAIDUIindex[Index]));
        // Zeroing the slot marks it free; action 13 later puts a returned card into the first zero
        // slot of its side.
        PAIDUIindex[Index] = 0;
        main.Instance.SoundManager.AudioPlay(SoundName.DarwCard);
    }

    /// <summary>
    /// Puts a given card into a hand slot without touching the stack. Skill draws come from
    /// GraveToHand, so no stack counter changes here.
    /// </summary>
    public void DrawCardBySkill(Card Card,uint HandPos)
    {
        if (GetHandCard(HandPos) != null)
        {
            CardDead(HandPos, CardType.HandCard);
        }

        GameObject tempPre = Instantiate(HandCard) as GameObject;
        Battle3D_HandCard script = tempPre.GetComponent<Battle3D_HandCard>();
        script.index = HandPos;
        HandCards.Add(script);
        if (HandPos < 5)
        {
            tempPre.transform.parent = HandPanel[0];
        }
        else
        {
            tempPre.transform.parent = HandPanel[1];
        }
        tempPre.transform.localScale = Vector3.one;
        // The card starts 82 units outside its slot, to the left for the top hand and to the right
        // for the bottom, then slides in over 0.5 s.
        if (HandPos < 5)
        {
            tempPre.transform.localPosition = FindHandPosByIndex(HandPos)- new Vector3(82, 0, 0); ;
        }
        else
        {
            tempPre.transform.localPosition = FindHandPosByIndex(HandPos) + new Vector3(82, 0, 0); ;
        }
        script.DarwCardBySkill(Card);
        TweenPosition.Begin(tempPre, 0.5f, FindHandPosByIndex(HandPos));
    }

    /// <summary>
    /// Places a card on a center slot, replacing any card already there, and then finishes the step
    /// through CardToBattleEnd.
    /// </summary>
    public void CardToCenter(Card HandCard,uint CenterPos)
    {
        if(GetCenterCard(CenterPos)!=null)
        {
            CardDead(CenterPos, CardType.CenterCard);
        }

        GameObject TempCard = Instantiate(CenterCard) as GameObject;
        Battle3D_CenterCard Cs_tempCard = TempCard.GetComponent<Battle3D_CenterCard>();
        Cs_tempCard.index = CenterPos;
        Cs_tempCard.My_Progress = LifeProgresses[CenterPos];
        // The new card joins CenterCards before the lookup on the next line, and the old card was
        // removed from the list by CardDead, so GetCenterCard(CenterPos) finds the new one.
        CenterCards.Add(Cs_tempCard);
        GetCenterCard(CenterPos).CardToBattle(HandCard);
        
        TempCard.transform.parent = Battle3D;
        TempCard.transform.localScale = Vector3.one ;

        // When the slot needs the camera zoomed out, the card is placed after 0.1 s × BattleSpeed,
        // once the zoom has started; otherwise it is placed at once.
        if(MoveCamera(CenterPos))
        {
            UnityTimer.Start(this, 0.1f * BattleSpeed, () =>
            {
                TempCard.transform.localPosition = BattlePos[CenterPos].localPosition;
                TempCard.transform.localEulerAngles = BattlePos[CenterPos].localEulerAngles;
                LifeProgresses[CenterPos].Show(true);
            });
        }
        else
        {
            TempCard.transform.localPosition = BattlePos[CenterPos].localPosition;
            TempCard.transform.localEulerAngles = BattlePos[CenterPos].localEulerAngles;
            LifeProgresses[CenterPos].Show(true);
        }
        
        // Runs right away and does not wait for the delayed placement above.
        CardToBattleEnd();
    }

    /// <summary>
    /// In manual mode only the loading circle is hidden and playback waits for the player. In auto
    /// mode the source hand card is destroyed and the next action is scheduled.
    /// </summary>
    public void CardToBattleEnd()
    {
        if (IsManual)
        {
            main.Instance.LoadingCircle(false);
        }
        else
        {
            // For action 2, field 1 is the hand slot the card came from.
            CardDead(uint.Parse(ActionStr[1]), CardType.HandCard);
            NextStep();
        }
        
    }

    /// <summary>
    /// Builds a hero card at slot 100 or 200, using bar 20 or 21; positions come from
    /// Find3DPosByIndex, which maps both hero slots to BattlePos 20 and 21.
    /// </summary>
    public void HeroToCenter(uint Pos,uint Head)
    {
        GameObject TempCard = Instantiate(CenterCard) as GameObject;
        Battle3D_CenterCard Cs_tempCard = TempCard.GetComponent<Battle3D_CenterCard>();
        Cs_tempCard.index = Pos;
        if (Pos == 100)
        {
            Cs_tempCard.My_Progress = LifeProgresses[20];
        }
        else if (Pos == 200)
        {
            Cs_tempCard.My_Progress = LifeProgresses[21];
        }
        CenterCards.Add(Cs_tempCard);
        Cs_tempCard.ShowHeroCard(Head);
        TempCard.transform.parent = Battle3D;
        TempCard.transform.localScale = Vector3.one;
        TempCard.transform.localPosition = Find3DPosByIndex(Pos).localPosition;
        TempCard.transform.localEulerAngles = Find3DPosByIndex(Pos).localEulerAngles;
    }

    /// <summary>
    /// Multi-target skill animation for actions 6, 7 and the halo pass. Targets below 0 are
    /// skipped. After the effects play, the current action code picks how buffs or HP are applied,
    /// and the next step is then chosen.
    /// </summary>
    System.Collections.IEnumerator CardAnim(uint pos, uint ActionID, int[] Targetpos)
    {
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(ActionID);
        Battle3D_CenterCard AttCard = GetCenterCard(pos);

        CreatSkillName(pos, ActionID);
        // In Unity coroutines, yielding a plain value such as 1, 0 or 5 waits one frame.
        yield return 1;

        // Effect fields in the config use "0" to mean no effect for that phase.
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(pos, ActionData.SpeSkillSN));
            // Callers wait 3.5 s × BattleSpeed; SpeSkillAnim's own timed waits add up to 1.5 +
            // 0.45 + 0.8 + 0.4 = 3.15 s × BattleSpeed, so the overlay ends before the attack goes
            // on.
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }
        

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(AttCard.transform, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            GetCenterCard(pos).Attact();
            JunkObj.Add(ActEffect);
        }

        if (ActionData.Track != "0")
        {
            List<GameObject> TarckObj = new List<GameObject>();
            float FlyTime = 0;
            for (int i = 0; i < Targetpos.Length; i++)
            {
                if(Targetpos[i]>=0)
                {
                    GameObject TrackEffect = CreatAnim(Battle3D, ActionData.Track);
                    TrackEffect.transform.localPosition = Find3DPosByIndex(pos).localPosition;
                    // Flight time is worked out once from the first valid target and reused for
                    // every projectile, so all of them start within one frame of each other and
                    // share the same time.
                    if (FlyTime == 0)
                    {
                        // Time scales with distance. Example: 20 units × 0.03 = 0.6 s at normal
                        // speed, and 0.3 s in turbo.
                        FlyTime = TrackTime * Vector3.Distance(TrackEffect.transform.localPosition, GetCenterCard((uint)Targetpos[i]).transform.localPosition) * BattleSpeed;
                    }
                    TweenPosition.Begin(TrackEffect, FlyTime, GetCenterCard((uint)Targetpos[i]).transform.localPosition);
                    JunkObj.Add(TrackEffect);
                    TarckObj.Add(TrackEffect);
                    yield return 0;
                }
            }
            // One wait covers all projectiles, which are then hidden and later destroyed with the
            // other effects.
            yield return new WaitForSeconds(FlyTime);
            foreach (GameObject item in TarckObj)
            {
                item.SetActive(false);
            }
            yield return 0;
        }
        if (ActionData.Hurt != "0")
        {
            for (int i = 0; i < Targetpos.Length; i++)
            {
                
                if (Targetpos[i] >= 0)
                {
                    GameObject HurtEffect = CreatAnim(GetCenterCard((uint)Targetpos[i]).transform, ActionData.Hurt);
                    JunkObj.Add(HurtEffect);
                    yield return 0;
                }
                    
            }

            yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
        }


        // Effects are destroyed one per frame before buffs or HP changes are applied.
        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();

        // The branch follows the entry being played: 19 means this pass was started by the halo
        // scan, 6 is a buff action and 7 a multi-target HP action; any other code does not
        // continue the sequence from here.
        switch (int.Parse(ActionStr[0]))
        {
            case 19:
                if(ConfigManager.Instance.BuffDataDic.ContainsKey(ConfigManager.Instance.SkillDataDic[ActionID].buffid))
                {
                    BuffData buffdata = ConfigManager.Instance.BuffDataDic[ConfigManager.Instance.SkillDataDic[ActionID].buffid];
                    // The halo buff is copied and stamped with the source card's UID, so HoleEnd
                    // and HaveBuffByFromuidAndBuffid can later tell which card granted it.
                    BuffData HoleBuff = new BuffData();
                    HoleBuff.buffid = buffdata.buffid;
                    HoleBuff.lastround = buffdata.lastround;
                    HoleBuff.bufftype = buffdata.bufftype;
                    HoleBuff.value = buffdata.value;
                    HoleBuff.FromUID = AttCard.card.uID;
                    for (int i = 0; i < Targetpos.Length; i++)
                    {
                        if (Targetpos[i] >= 0)
                        {
                            BuffEffect((uint)Targetpos[i], HoleBuff, true);
                            GetCenterCard((uint)Targetpos[i]).AddBUff(HoleBuff);
                            yield return 0;
                        }
                    }
                }
                else
                {
                    ShowBattleResult();
                    Debug.LogError("the buff not in XML buffid:" + ConfigManager.Instance.SkillDataDic[ActionID].buffid);
                }
                
                // The scan continues on the source's side from the next slot. Example: a source at
                // slot 3 resumes the search at 4; a source at slot 9 or 19 ends the scan with
                // NextStep after a short wait.
                if (HaloIndex<10)
                {
                    if (HaloIndex + 1 < 10)
                    { 
                        HoleCalculate(HaloIndex + 1);
                    }
                    else
                    {
                        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);
                        NextStep();
                    }
                }
                else
                {
                    if (HaloIndex + 1 < 20)
                    {
                        HoleCalculate(HaloIndex + 1);
                    }
                    else
                    {
                        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);
                        NextStep();
                    }
                }
                break;
            case 6:
                // For action 6, field 3 holds the buff ID applied to every listed target.
                if (ConfigManager.Instance.BuffDataDic.ContainsKey(uint.Parse(ActionStr[3])))
                {
                    BuffData buffdata = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])];
                    for (int i = 0; i < Targetpos.Length; i++)
                    {

                        BuffEffect((uint)Targetpos[i], buffdata, true);
                        GetCenterCard((uint)Targetpos[i]).AddBUff(buffdata);
                        yield return 0;
                    }
                }
                else
                {
                    ShowBattleResult();
                    Debug.LogError("the buff not in XML buffid:" + ConfigManager.Instance.SkillDataDic[ActionID].buffid);
                }
                yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);
                NextStep();
                break;
            case 7:

                // For action 7, each field from 3 on is "slot,newHp". Example: "12,30" sets slot
                // 12 to 30 HP, and CreateHpChangedValue shows the difference.
                for (int i = 0; i < Targetpos.Length; i++)
                {
                    string[] TempStr = ActionStr[i + 3].Split(',');
                    CreateHpChangedValue((uint)uint.Parse(TempStr[0]), int.Parse(TempStr[1]));
                }
                yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);
                NextStep();
                break;
            default:
                break;
        }

        
    }

    /// <summary>
    /// Attack animation with a separate creature effect: it spawns on the attacker, moves forward,
    /// reappears in front of the target facing back, plays "attack", then resolves action 8 or 9
    /// like the single-target CardAnim.
    /// </summary>
    System.Collections.IEnumerator MonsterAnim(uint pos,uint Targetpos)
    {
        List<GameObject> JunkObj = new List<GameObject>();

        Battle3D_CenterCard AttCard = GetCenterCard(pos);
        Battle3D_CenterCard TarCard = GetCenterCard(Targetpos);

        GameObject MonsterObj = CreatAnim(AttCard.transform, "guaiwu");
        JunkObj.Add(MonsterObj);

        yield return 1;

        TweenPosition.Begin(MonsterObj, 0.5f * BattleSpeed, new Vector3(0, 0, 1));

        yield return new WaitForSeconds(0.5f * BattleSpeed);

        MonsterObj.SetActive(false);

        // As with the other plain yields, this waits a single frame.
        yield return 5;
        MonsterObj.transform.parent = TarCard.transform;
        MonsterObj.transform.localPosition = new Vector3(0, 0, 1);
        MonsterObj.transform.localEulerAngles = new Vector3(0, 180, 0);

        yield return 1;
        MonsterObj.SetActive(true);

        MonsterObj.GetComponent<Animation>().Play("attack");

        yield return new WaitForSeconds(0.5f);
        GameObject hurt = CreatAnim(TarCard.transform, "10350010");
        JunkObj.Add(hurt);

        yield return new WaitForSeconds(0.5f);
        TweenPosition.Begin(MonsterObj, 0.5f * BattleSpeed, new Vector3(0, 0, 2));

        // Action 8: an attacker below slot 20 loses its temporary attack bonus first.
        if (int.Parse(ActionStr[0]) == 8)
        {
            if(pos<20)
            {
                AttCard.DeLTempAtt();
            }

            // Dodge plays only if the target's HP already equals the reported value (no damage),
            // the target has special skill type 1, and the attacker lacks type 9.
            if (TarCard.CardNowHp == uint.Parse(ActionStr[3]) && HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 1) && !HaveSkillInMagicSKillListORCardByType(AttCard.card, pos, 9))
            {
                GameObject DodgeEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.Dodge].ActEffect);
                yield return 1;
                CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 1));
                yield return new WaitForSeconds(SpeSkillData[SpecialSkill.Dodge].ActTime * BattleSpeed);
                JunkObj.Add(DodgeEffect);
            }
            else
            {
                if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 2))
                {
                    GameObject ParryEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.Parry].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 2));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.Parry].ActTime * BattleSpeed);
                    JunkObj.Add(ParryEffect);
                }
                if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 3) && !HaveSkillInMagicSKillListORCardByType(AttCard.card, pos, 9))
                {
                    GameObject IceParryEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.IceParry].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 3));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.IceParry].ActTime * BattleSpeed);
                    JunkObj.Add(IceParryEffect);
                }

                // Without a dodge, any parry effects play and then HP is set to field 3.
                CreateHpChangedValue(Targetpos, int.Parse(ActionStr[3]));
            }
        }
        else if (int.Parse(ActionStr[0]) == 9)
        {
            // Action 9 sets the target's HP from field 4.
            CreateHpChangedValue(Targetpos, int.Parse(ActionStr[4]));
        }

        yield return new WaitForSeconds(0.4f * BattleSpeed);
        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();
        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        // The next action is scheduled only after every effect has been destroyed.
        NextStep();
    }

    /// <summary>
    /// HpValue is the new absolute HP, not a change. The difference from the current HP picks a red
    /// damage number or a green "+" number. Example: 50 → 38 shows "-12"; 50 → 60 shows "+10"; an
    /// unchanged value returns with no effect.
    /// </summary>
    public void CreateHpChangedValue(uint Pos,int HpValue)
    {
        Battle3D_CenterCard Card = GetCenterCard(Pos);
        GameObject HpValueObj;
        int HpChanged = 0;
        
        // Hero slots take their current HP from the player info panels rather than from the card.
        if(Pos == 100)
        {
            HpChanged = HpValue - (int)PlayerInfoControllers[0].PlayerHp;
            
            if(HpChanged==0)
                return;
            PlayerInfoControllers[0].ChangeHp(HpValue);
        }
        else if(Pos == 200)
        {
            HpChanged = HpValue - (int)PlayerInfoControllers[1].PlayerHp;

            if (HpChanged == 0)
                return;
            PlayerInfoControllers[1].ChangeHp(HpValue);
        }
        else
        {
            HpChanged = HpValue - (int)Card.CardNowHp;

            if (HpChanged == 0)
                return;
            Card.HpChanged(HpValue);
        }
        if(HpChanged<0)
        {
            HpValueObj = Resources.Load("ScenePrefab/Scene2_Battle/HPDamageValue") as GameObject;
            Card.BeAttact();
        }
        else
        {
            HpValueObj = Resources.Load("ScenePrefab/Scene2_Battle/HPAddValue") as GameObject; ;
        }
        GameObject tempObj = Instantiate(HpValueObj) as GameObject;
        // The number appears below the card's bar, inside the bar's parent.
        tempObj.transform.parent = Card.My_Progress.transform.parent.transform;
        tempObj.transform.localPosition = new Vector3(0, -150, -5);
        tempObj.transform.localScale = new Vector3(100, 100, 1);
        if (HpChanged < 0)
        {
            tempObj.GetComponent<UILabel>().text = HpChanged.ToString();
        }
        else
        {
            tempObj.GetComponent<UILabel>().text = "+"+ HpChanged.ToString();
        }
        
    }


    /// <summary>
    /// Single-target attack or skill animation for actions 4, 5, 8 and 9. It plays attack,
    /// projectile and hit effects, then resolves defensive special skills and HP by action code,
    /// and ends with NextStep.
    /// </summary>
    System.Collections.IEnumerator CardAnim(uint pos, uint ActionID, uint Targetpos)
    {
        
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(ActionID);
        Battle3D_CenterCard AttCard = GetCenterCard(pos);
        Battle3D_CenterCard TarCard = GetCenterCard(Targetpos);
        
        // Actions 8 and 9 pass 100000 when they carry no skill ID; no skill name is shown for it.
        if (ActionID != 100000)
        {
            CreatSkillName(pos, ActionID);
            yield return 1;
        }

        // Action 4 with field 5 = 0, or action 5 with field 7 = 0, plays only the card's own
        // attack motion with no skill effects.
        if ((int.Parse(ActionStr[0]) == 4 && byte.Parse(ActionStr[5]) == 0) || (int.Parse(ActionStr[0]) == 5 && byte.Parse(ActionStr[7]) == 0))
        {
            GetCenterCard(pos).Attact();
        }
        else
        {
            if (ActionData.SpeSkillSN != "0")
            {
                StartCoroutine(SpeSkillAnim(pos, ActionData.SpeSkillSN));
                yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
            }

            if (ActionData.ActEffect != "0")
            {
                GameObject ActEffect;
                // These three listed effects are created in the scene rather than on the attacker,
                // then turned to face the target.
                if (ActionData.ActEffect == "10351000" || ActionData.ActEffect == "10221000" || ActionData.ActEffect == "10211000")
                {
                    ActEffect = CreatAnim(Battle3D, ActionData.ActEffect);
                    yield return 1;
                    ActEffect.transform.localPosition = Find3DPosByIndex(pos).localPosition;
                    Vector3 Vec = ActEffect.transform.position - TarCard.transform.position;
                    // The direction from target to effect, with z mirrored, sets LookAt; the local
                    // yaw is then negated and the other axes zeroed.
                    ActEffect.transform.LookAt(ActEffect.transform.position + new Vector3(Vec.x, Vec.y, -Vec.z));
                    ActEffect.transform.localEulerAngles = new Vector3(0, -ActEffect.transform.localEulerAngles.y, 0);
                }
                else
                {
                    ActEffect = CreatAnim(AttCard.transform, ActionData.ActEffect);
                }
                yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
                GetCenterCard(pos).Attact();
                JunkObj.Add(ActEffect);
            }
        }
        yield return 1;
        if (ActionData.Track != "0")
        {
            GameObject TrackEffect = CreatAnim(Battle3D, ActionData.Track);
            yield return 1;
            TrackEffect.transform.localPosition = Find3DPosByIndex(pos).localPosition;
            // The two listed projectile names get the same facing treatment as the attack effects
            // above.
            if (ActionData.Track == "10350100" || ActionData.Track == "10210100")
            {
                Vector3 Vec = TrackEffect.transform.position - TarCard.transform.position;
                TrackEffect.transform.LookAt(TrackEffect.transform.position + new Vector3(Vec.x, Vec.y, -Vec.z));
                TrackEffect.transform.localEulerAngles = new Vector3(0, -TrackEffect.transform.localEulerAngles.y, 0);
            }
            
            float FlyTime = 0;
            // Example: 10 units at BattleSpeed 1 gives 0.03 × 10 = 0.3 s.
            FlyTime = TrackTime * Vector3.Distance(TrackEffect.transform.localPosition, TarCard.transform.localPosition) * BattleSpeed;
            TweenPosition.Begin(TrackEffect, FlyTime, TarCard.transform.localPosition);
            yield return new WaitForSeconds(FlyTime);

            TrackEffect.SetActive(false);
            JunkObj.Add(TrackEffect);
        }
        yield return 1;
        if (ActionData.Hurt != "0")
        {
            GameObject HurtEffect = CreatAnim(TarCard.transform, ActionData.Hurt);
            yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
            JunkObj.Add(HurtEffect);
        }
        yield return 1;
        if (int.Parse(ActionStr[0]) == 8)
        {
            if (pos < 20)
            {
                AttCard.DeLTempAtt();
            }

            // Dodge rule as in MonsterAnim: HP unchanged, target has type 1, attacker lacks type
            // 9.
            if (TarCard.CardNowHp == uint.Parse(ActionStr[3]) && HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 1) && !HaveSkillInMagicSKillListORCardByType(AttCard.card, pos, 9))
            {
                GameObject DodgeEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.Dodge].ActEffect);
                yield return 1;
                CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 1));
                yield return new WaitForSeconds(SpeSkillData[SpecialSkill.Dodge].ActTime * BattleSpeed);
                JunkObj.Add(DodgeEffect);
            }
            else
            {
                // Parry (type 2) and ice parry (type 3) can both play in one hit; ice parry is
                // skipped when the attacker has type 9.
                if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 2))
                {
                    GameObject ParryEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.Parry].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 2));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.Parry].ActTime * BattleSpeed);
                    JunkObj.Add(ParryEffect);
                }
                if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 3) && !HaveSkillInMagicSKillListORCardByType(AttCard.card, pos, 9))
                {
                    GameObject IceParryEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.IceParry].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 3));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.IceParry].ActTime * BattleSpeed);
                    JunkObj.Add(IceParryEffect);
                }

                CreateHpChangedValue(Targetpos, int.Parse(ActionStr[3]));
            }
        }
        else if (int.Parse(ActionStr[0]) == 9)
        {
            CreateHpChangedValue(Targetpos, int.Parse(ActionStr[4]));
        }
        else if (int.Parse(ActionStr[0]) == 4 || int.Parse(ActionStr[0]) == 5)
        {

            // For actions 4 and 5, immune (type 6) plays only if the target's HP already equals
            // field 4.
            if (TarCard.CardNowHp == uint.Parse(ActionStr[4]) && HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 6))
            {
                GameObject ImmuneEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.Immune].ActEffect);
                yield return 1;
                CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 6));
                yield return new WaitForSeconds(SpeSkillData[SpecialSkill.Immune].ActTime * BattleSpeed);
                JunkObj.Add(ImmuneEffect);
            }
            else
            {
                // Mana burn (type 10) applies only when the attacker is a center card below slot
                // 20, and it plays the full special skill overlay first; otherwise magic parry
                // (type 5) may play.
                if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 10)&&pos<20)
                {
                    StartCoroutine(SpeSkillAnim(Targetpos, "10"));
                    yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
                    GameObject ManaBurnEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.ManaBurn].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 10));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.ManaBurn].ActTime * BattleSpeed);
                    JunkObj.Add(ManaBurnEffect);
                }
                else if (HaveSkillInMagicSKillListORCardByType(TarCard.card, Targetpos, 5))
                {
                    GameObject MagicParryEffect = CreatAnim(TarCard.transform, SpeSkillData[SpecialSkill.MagicParry].ActEffect);
                    yield return 1;
                    CreatSkillName(Targetpos, FindSkillInMagicOrCardByType(TarCard.card, Targetpos, 5));
                    yield return new WaitForSeconds(SpeSkillData[SpecialSkill.MagicParry].ActTime * BattleSpeed);
                    JunkObj.Add(MagicParryEffect);
                }
                CreateHpChangedValue(Targetpos, int.Parse(ActionStr[4]));
            }

            // Action 5 also applies the buff in field 6 to the card whose UID is in field 5, which
            // may differ from the attack target.
            if (int.Parse(ActionStr[0]) == 5)
            {
                uint buffid = uint.Parse(ActionStr[6]);
                uint BuffTargetpos = FindIndexByUID(uint.Parse(ActionStr[5]));
                BuffData buffdata = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[6])];
                BuffEffect(BuffTargetpos, buffdata, true);
                GetCenterCard(BuffTargetpos).AddBUff(buffdata);
            }
        }

        
        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();
        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// Special skill overlay: a marker effect on the card, then a full-screen panel showing the
    /// card and a word sprite named by SpeSkillWord, which slide in, drift and slide out. All steps
    /// scale with BattleSpeed except the single-frame yield.
    /// </summary>
    System.Collections.IEnumerator SpeSkillAnim(uint Effectcard,string SpeSkillWord)
    {
        GameObject CBSEffect = CreatAnim(GetCenterCard(Effectcard).transform, "chaobisha");
        yield return new WaitForSeconds(1.5f* BattleSpeed);

        GameObject ActEffect = Instantiate(SpeSkillObj) as GameObject;
        yield return 2;
        ActEffect.transform.parent = CameraMove_Blood.transform.parent.transform;
        ActEffect.transform.localPosition = Vector3.zero;
        ActEffect.transform.localEulerAngles = Vector3.zero;
        ActEffect.transform.localScale = Vector3.one;

        Battle3D_SpeSkill script = ActEffect.GetComponent<Battle3D_SpeSkill>();
        script.BgAnim.Speed = 0.08f * BattleSpeed;
        script.CardAnim.Speed = 0.08f * BattleSpeed;
        script.Word.spriteName = SpeSkillWord;
        script.Word.MakePixelPerfect();
        script.Card.SetObjType(CardObjType.CardCheck, GetCenterCard(Effectcard).card);
        script.Card.transform.parent.position = GetCenterCard(Effectcard).My_Progress.transform.position;
        // The card panel starts at the card's bar position and tweens to a fixed point; the word
        // moves on its own tweens.
        TweenPosition.Begin(script.Card.transform.parent.gameObject, 0.45f * BattleSpeed, new Vector3(-130, 0, -1810));
        TweenPosition.Begin(script.Word.gameObject, 0.45f * BattleSpeed, new Vector3(85, -103, -10));
        yield return new WaitForSeconds(0.45f * BattleSpeed);
        TweenPosition.Begin(script.Word.gameObject, 0.8f * BattleSpeed, new Vector3(110, -103, -10));
        yield return new WaitForSeconds(0.8f * BattleSpeed);
        TweenPosition.Begin(script.Card.transform.parent.gameObject, 0.6f * BattleSpeed, new Vector3(600, 0, -1810));
        TweenPosition.Begin(script.Word.gameObject, 0.4f * BattleSpeed, new Vector3(600, -103, -10));
        yield return new WaitForSeconds(0.4f * BattleSpeed);
        Destroy(CBSEffect);
        Destroy(ActEffect);
    }
    
    /// <summary>
    /// Loads an effect prefab by name from the battle effect folder and attaches it at the parent's
    /// origin. In turbo, a "-0" variant is tried first and the plain name is the fallback.
    /// </summary>
    public GameObject CreatAnim(Transform parent,string Name)
    {
        Object effect;
        if (InTurbo)
        {
            effect = Resources.Load("ScenePrefab/Scene13_Battle3D/BattleEffect/" + Name + "-0", typeof(GameObject)); ;
            if (effect == null)
            {
                effect = Resources.Load("ScenePrefab/Scene13_Battle3D/BattleEffect/" + Name, typeof(GameObject));
            }
        }
        else
        {
            effect = Resources.Load("ScenePrefab/Scene13_Battle3D/BattleEffect/" + Name, typeof(GameObject));
        }
        
        // A missing prefab triggers the error path and returns null.
        if (effect == null)
        {
            ShowBattleResult();
            Debug.LogError("The File Is Not in FileName =" + Name);
            return null;
        }
        GameObject tempObj = Instantiate(effect) as GameObject;
        tempObj.transform.parent = parent;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localEulerAngles = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;

        // Every created effect also plays the sound mapped to its name, if there is one.
        PlaySound(Name);
        
        return tempObj;
    }

    /// <summary>
    /// Like CreatAnim but loads from the scene folder itself, sits 3 units in front and is scaled
    /// 80×80 for the UI-sized hand card; no sound plays.
    /// </summary>
    public GameObject CreatHandAnim(Transform HandTran, string Name)
    {
        Object effect = Resources.Load("ScenePrefab/Scene13_Battle3D/" + Name, typeof(GameObject));
        if (effect == null)
        {
            ShowBattleResult();
            Debug.LogError("The File Is Not in FileName =" + Name);
            return null;
        }
        GameObject tempObj = Instantiate(effect) as GameObject;
        tempObj.transform.parent = HandTran;
        tempObj.transform.localPosition = new Vector3(0, 0, -3);
        tempObj.transform.localEulerAngles = Vector3.zero;
        tempObj.transform.localScale = new Vector3(80, 80, 1);

        return tempObj;
    }

    /// <summary>
    /// Effect names without an entry in EffectSoundDic play nothing; a mapped clip that fails to
    /// load triggers the error path.
    /// </summary>
    public void PlaySound(string EffectName)
    {
        if (ConfigManager.Instance.EffectSoundDic.ContainsKey(EffectName))
        {
            string SoundName = ConfigManager.Instance.EffectSoundDic[EffectName];
            AudioClip tempClip = Resources.Load("ScenePrefab/Scene13_Battle3D/BattleSound/" + SoundName) as AudioClip;
            if (tempClip == null)
            {
                ShowBattleResult();
                Debug.LogError("The SoundFile Is Not in FileName =" + SoundName);
                return;
            }
            NGUITools.PlaySound(tempClip);
        }
    }

    /// <summary>
    /// Shows the skill's name under the acting card; IDs missing from SkillDataDic show nothing.
    /// </summary>
    public void CreatSkillName(uint pos, uint ActionID)
    {
        if(ConfigManager.Instance.SkillDataDic.ContainsKey(ActionID))
        {
            GameObject tempPre = Resources.Load("ScenePrefab/Scene13_Battle3D/SkillName") as GameObject;
            GameObject tempObj = Instantiate(tempPre) as GameObject;
            // Positions 22 and 23 are graveyards, which have no card, so the label is parented to
            // the graveyard anchor bars.
            if(pos==22)
            {
                tempObj.transform.parent = LifeProgresses[22].transform.parent.transform;
            }
            else if (pos == 23)
            {
                tempObj.transform.parent = LifeProgresses[23].transform.parent.transform;
            }
            else
            {
                tempObj.transform.parent = GetCenterCard(pos).My_Progress.transform.parent.transform;
            }

            tempObj.transform.localPosition = new Vector3(0, -150, -5);
            tempObj.transform.localScale = new Vector3(80, 80, 1);
            tempObj.GetComponent<UILabel>().text = ConfigManager.Instance.SkillDataDic[ActionID].skillname;
        }
    }

    /// <summary>
    /// Plays the graveyard effect at BattlePos 22 (top, offset 0.1 in z and turned 180°) or 23
    /// (bottom); after one second it is hidden and the graveyard markers are refreshed.
    /// </summary>
    public GameObject CreatGraveAnim(bool isright)
    {
        Object GraveObj = Resources.Load("ScenePrefab/Scene13_Battle3D/BattleEffect/mudi_texiao2", typeof(GameObject));
        if (GraveObj == null)
        {
            ShowBattleResult();
            Debug.LogError("The File Is Not in FileName = mudi_texiao" );
            return null;
        }
        GameObject GraveEffect = Instantiate(GraveObj) as GameObject;
        GraveEffect.transform.parent = Battle3D;
        if (isright)
        {
            GraveEffect.transform.localPosition = BattlePos[22].localPosition+new Vector3(0,0,0.1f);
            GraveEffect.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            GraveEffect.transform.localPosition = BattlePos[23].localPosition;
            GraveEffect.transform.localEulerAngles = Vector3.zero;
        }
        GraveEffect.transform.localScale = Vector3.one;

        UnityTimer.Start(this, 1, () =>
        {
            GraveEffect.SetActive(false);
            GraveAccounts();
        });
        
        return GraveEffect;
    }

    /// <summary>
    /// Shows each graveyard marker only while its list is non-empty.
    /// </summary>
    public void GraveAccounts()
    {
        if(TopCemtery.Count>0)
        {
            CemteryEffect[0].SetActive(true);
        }
        else
        {
            CemteryEffect[0].SetActive(false);
        }
        if (ButtomCemtery.Count > 0)
        {
            CemteryEffect[1].SetActive(true);
        }
        else
        {
            CemteryEffect[1].SetActive(false);
        }
    }

    /// <summary>
    /// Gives a card a one-round attack buff of field 3 and raises its attack by that amount
    /// directly, without BuffEffect. The buff uses ID 999 and type 5.
    /// </summary>
    System.Collections.IEnumerator AddTempAtt(uint carduid,uint ActionID,uint changeatt)
    {
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(ActionID);
        Battle3D_CenterCard Card = FindBattleCardInfoByUID(carduid);
        BuffData buff = new BuffData();
        buff.buffid = 999;
        buff.lastround = 1;
        buff.bufftype = 5;
        buff.value = uint.Parse(ActionStr[3]);
        Card.AddBUff(buff);
        Card.AttChanged((int)Card.CardNowAtt + int.Parse(ActionStr[3]));

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(Card.transform, ActionData.ActEffect);
            yield return 1;
            CreatSkillName(Card.index, ActionID);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            ActEffect.SetActive(false);
        }
        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// Applies an HP change from field 3 to the card with UID Cardid, with an optional hit effect.
    /// Actionid 0 skips the effect.
    /// </summary>
    System.Collections.IEnumerator BattleHpChange(uint Actionid, uint Cardid, int HpValue)
    {
        uint CardPos = FindIndexByUID(Cardid);
        uint SkillId = Actionid;
        if (Actionid != 0)
        {
            // Skills of type 37 take their effect data from entry 221001 but still show their own
            // skill name.
            if (IsSkillType(SkillId,37))
            {
                Actionid = 221001;
            }
            ThreedimensionalEffect ActionData = FindTdInfoByActionid(Actionid);
            if (ActionData.Hurt != "0")
            {
                GameObject HurtEffect = CreatAnim(GetCenterCard(CardPos).transform, ActionData.Hurt);
                yield return 1;
                if (IsSkillType(SkillId, 37))
                {
                    CreatSkillName(CardPos, SkillId);
                }
                else
                {
                    CreatSkillName(CardPos, Actionid);
                }
                
                yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
                Destroy(HurtEffect);
            }
        }
        // HpValue is absolute, as in CreateHpChangedValue.
        CreateHpChangedValue(CardPos, HpValue);
        
        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// A hand card is sent to its graveyard by a skill from center slot Pos. Field 4 = 0 means the
    /// card goes; any other value means it stays in hand after a hand effect.
    /// </summary>
    System.Collections.IEnumerator HandToGrave(uint Pos,uint Action,uint HandPos)
    {
        // The card's UID joins the graveyard list and the card nudges 82 units outward before
        // anything else plays.
        if (HandPos < 5)
        {
            TopCemtery.Add(GetHandCard(HandPos).card.uID);
            TweenPosition.Begin(GetHandCard(HandPos).gameObject, 0.2f, GetHandCard(HandPos).transform.localPosition - new Vector3(82, 0, 0));
        }
        else
        {
            ButtomCemtery.Add(GetHandCard(HandPos).card.uID);
            TweenPosition.Begin(GetHandCard(HandPos).gameObject, 0.2f, GetHandCard(HandPos).transform.localPosition + new Vector3(82, 0, 0));
        }

        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(Action);
        
        CreatSkillName(Pos, Action);
        yield return 1;
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(GetCenterCard(Pos).transform, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            JunkObj.Add(ActEffect);
        }

        // The card is destroyed and a light ball flies from the hand slot to BattlePos 22 or 23;
        // the grave count rises by one, and the grave effect plays on arrival.
        if (int.Parse(ActionStr[4]) == 0)
        {
            CardDead(HandPos, CardType.HandCard);
            GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
            LightBall.transform.localPosition = HandPos3D[HandPos].localPosition;
            yield return new WaitForSeconds(WaitLightBall);
            float FlyTime = 0;
            if (HandPos < 5)
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[22].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[22].localPosition);
                RightText[1].text = (int.Parse(RightText[1].text) + 1).ToString();
                yield return new WaitForSeconds(FlyTime);
                GameObject GraAnim = CreatGraveAnim(true);
            }
            else
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[23].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[23].localPosition);
                RightText[3].text = (int.Parse(RightText[3].text) + 1).ToString();
                yield return new WaitForSeconds(FlyTime);
                GameObject GraAnim = CreatGraveAnim(false);
            }
            
            LightBall.SetActive(false);
            JunkObj.Add(LightBall);
            yield return new WaitForSeconds(0.2f);
        }
        else
        {
            // The card stays: a hand effect plays and the card slides back to its slot.
            GameObject HandAnim = CreatHandAnim(GetHandCard(HandPos).transform, "HandAnim");
            yield return new WaitForSeconds(0.4f);
            TweenPosition.Begin(GetHandCard(HandPos).gameObject, 0.2f,FindHandPosByIndex(HandPos));
        }
        
        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();

        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// A center card is sent back to its stack. Field 4 = 0 means it goes: hit effect, removal and
    /// a light ball to BattlePos 20 or 21, with the stack count raised. Otherwise field 4 names the
    /// blocking skill, whose effect plays on the target.
    /// </summary>
    System.Collections.IEnumerator BattleToStack(uint Pos, uint Action, uint Targetpos)
    {
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(Action);
        Battle3D_CenterCard AttCard = GetCenterCard(Pos);
        Battle3D_CenterCard TarCard = GetCenterCard(Targetpos);
        
        CreatSkillName(Pos, Action);
        yield return 1;
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(AttCard.transform, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            JunkObj.Add(ActEffect);
        }

        if (int.Parse(ActionStr[4]) == 0)
        {
            if (ActionData.Hurt != "0")
            {
                GameObject HurtEffect = CreatAnim(TarCard.transform, ActionData.Hurt);
                yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
                JunkObj.Add(HurtEffect);
            }
            CardDead(Targetpos, CardType.CenterCard);

            GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
            LightBall.transform.localPosition = Find3DPosByIndex(Targetpos).localPosition;
            yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
            float FlyTime = 0;
            // Slots 0–9 return to the top stack and 10–19 to the bottom.
            if (Targetpos < 10)
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[20].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[20].localPosition);
                RightText[0].text = (int.Parse(RightText[0].text) + 1).ToString();
            }
            else
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[21].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[21].localPosition);
                RightText[2].text = (int.Parse(RightText[2].text) + 1).ToString();
            }
            yield return new WaitForSeconds(FlyTime);
            
            LightBall.SetActive(false);
            JunkObj.Add(LightBall);
        }
        else
        {
            ThreedimensionalEffect StopActionData = FindTdInfoByActionid(uint.Parse(ActionStr[4]));
            if (StopActionData.SpeSkillSN != "0")
            {
                StartCoroutine(SpeSkillAnim(Targetpos, StopActionData.SpeSkillSN));
                yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
            }

            GameObject StopEffect = CreatAnim(TarCard.transform, StopActionData.ActEffect);
            yield return 1;  
            CreatSkillName(Targetpos, uint.Parse(ActionStr[4]));
            yield return new WaitForSeconds(StopActionData.ActTime * BattleSpeed);
            JunkObj.Add(StopEffect);
        }

        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();

        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// A graveyard card is returned to its stack. Pos and Targetpos are BattlePos indexes (22 or 23
    /// for the grave), so the effects attach to slot transforms rather than cards.
    /// </summary>
    System.Collections.IEnumerator GraveToStack(uint Pos, uint Action, uint Targetpos, uint CardUID)
    {
        // The UID leaves the graveyard list at once and the markers refresh before any animation.
        if (Targetpos == 22)
        {
            TopCemtery.Remove(CardUID);
        }
        else if (Targetpos == 23)
        {
            ButtomCemtery.Remove(CardUID);
        }
        GraveAccounts();
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(Action);
        Transform AttCard = BattlePos[Pos];
        Transform TarCard = BattlePos[Targetpos];
        
        CreatSkillName(Pos, Action);
        yield return 1;
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(AttCard, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            JunkObj.Add(ActEffect);
        }
        if (ActionData.Hurt != "0")
        {
            GameObject HurtEffect = CreatAnim(TarCard.transform, ActionData.Hurt);
            yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
            JunkObj.Add(HurtEffect);
        }

            GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
            LightBall.transform.localPosition = TarCard.localPosition;
            yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
            float FlyTime = 0;
            // The graveyard count falls by one and the stack count rises by one on the same side.
            if (Targetpos == 22)
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[20].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[20].localPosition);
                RightText[0].text = (int.Parse(RightText[0].text) + 1).ToString();
                RightText[1].text = (int.Parse(RightText[1].text) - 1).ToString();
            }
            else if (Targetpos == 23)
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[21].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[21].localPosition);
                RightText[2].text = (int.Parse(RightText[2].text) + 1).ToString();
                RightText[3].text = (int.Parse(RightText[3].text) - 1).ToString();
            }
            yield return new WaitForSeconds(FlyTime);
            LightBall.SetActive(false);
            JunkObj.Add(LightBall);

        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();

        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// A center card is sent to its graveyard. With Actionid 0 it simply dies; otherwise a skill
    /// plays first, and field 4 decides whether the card goes or blocks, as in BattleToStack.
    /// </summary>
    System.Collections.IEnumerator BattleToGrave(uint Pos, uint Actionid, uint Targetpos)
    {
        // The UID is added to the graveyard list first, while the card can still be looked up.
        if (Targetpos < 10)
        {
            TopCemtery.Add(GetCenterCard(Targetpos).card.uID);
        }
        else
        {
            ButtomCemtery.Add(GetCenterCard(Targetpos).card.uID);
        }
        List<GameObject> JunkObj = new List<GameObject>();

        if (Actionid == 0)
        {
            CardDead(Targetpos, CardType.CenterCard);
            GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
            LightBall.transform.localPosition = Find3DPosByIndex(Targetpos).localPosition;
            JunkObj.Add(LightBall);
            yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
            float FlyTime = 0;
            if (Targetpos < 10)
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[22].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[22].localPosition);
                RightText[1].text = (int.Parse(RightText[1].text) + 1).ToString();
                yield return new WaitForSeconds(FlyTime);
                GameObject GraAnim = CreatGraveAnim(true);
            }
            else
            {
                FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[23].localPosition) * BattleSpeed;
                TweenPosition.Begin(LightBall, FlyTime, BattlePos[23].localPosition);
                RightText[3].text = (int.Parse(RightText[3].text) + 1).ToString();
                yield return new WaitForSeconds(FlyTime);
                GameObject GraAnim = CreatGraveAnim(false);
            }

            LightBall.SetActive(false);
            JunkObj.Add(LightBall);
            yield return new WaitForSeconds(0.2f);
        }
        else
        {
            ThreedimensionalEffect ActionData = FindTdInfoByActionid(Actionid);

            CreatSkillName(Pos, Actionid);
            yield return 1;

            if (ActionData.SpeSkillSN != "0")
            {
                StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
                yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
            }
            if (ActionData.ActEffect != "0")
            {
                GameObject ActEffect = CreatAnim(GetCenterCard(Pos).transform, ActionData.ActEffect);
                yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
                JunkObj.Add(ActEffect);
            }
            
            // Field 4 = 0: the card dies and flies to its graveyard like a plain death.
            if (int.Parse(ActionStr[4]) == 0)
            {
                if (ActionData.Hurt != "0")
                {
                    GameObject HurtEffect = CreatAnim(GetCenterCard(Targetpos).transform, ActionData.Hurt);
                    yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
                    JunkObj.Add(HurtEffect);
                }
                CardDead(Targetpos, CardType.CenterCard);
                GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
                LightBall.transform.localPosition = Find3DPosByIndex(Targetpos).localPosition;
                JunkObj.Add(LightBall);
                yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
                float FlyTime = 0;
                if (Targetpos < 10)
                {
                    FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[22].localPosition) * BattleSpeed;
                    TweenPosition.Begin(LightBall, FlyTime, BattlePos[22].localPosition);
                    RightText[1].text = (int.Parse(RightText[1].text) + 1).ToString();
                    yield return new WaitForSeconds(FlyTime);
                    GameObject GraAnim = CreatGraveAnim(true);
                }
                else
                {
                    FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[23].localPosition) * BattleSpeed;
                    TweenPosition.Begin(LightBall, FlyTime, BattlePos[23].localPosition);
                    RightText[3].text = (int.Parse(RightText[3].text) + 1).ToString();
                    yield return new WaitForSeconds(FlyTime);
                    GameObject GraAnim = CreatGraveAnim(false);
                }

                LightBall.SetActive(false);
                JunkObj.Add(LightBall);
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                // Nonzero field 4 names the blocking skill played on the target, which stays on
                // the field.
                ThreedimensionalEffect StopActionData = FindTdInfoByActionid(uint.Parse(ActionStr[4]));
                if (StopActionData.SpeSkillSN != "0")
                {
                    StartCoroutine(SpeSkillAnim(Targetpos, StopActionData.SpeSkillSN));
                    yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
                }
                GameObject StopEffect = CreatAnim(GetCenterCard(Targetpos).transform, StopActionData.ActEffect);
                yield return 1;
                CreatSkillName(Targetpos, uint.Parse(ActionStr[4]));
                yield return new WaitForSeconds(StopActionData.ActTime * BattleSpeed);
                JunkObj.Add(StopEffect);
            }
        }


        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();
        yield return new WaitForSeconds(WaitForActionTime * BattleSpeed);

        NextStep();


    }

    /// <summary>
    /// A graveyard card is put back on the field at Targetpos. The graveyard side follows Targetpos
    /// &lt; 10, and the step ends through CardToCenter rather than NextStep.
    /// </summary>
    System.Collections.IEnumerator GraveToBattle(uint Pos, uint Action,uint CardUID, uint Targetpos)
    {
        Transform MuDi;
        if (Targetpos < 10)
        {
            TopCemtery.Remove(CardUID);
            MuDi = BattlePos[22];
            RightText[1].text = (int.Parse(RightText[1].text) - 1).ToString();
        }
        else
        {
            ButtomCemtery.Remove(CardUID);
            MuDi = BattlePos[23];
            RightText[3].text = (int.Parse(RightText[3].text) - 1).ToString();
        }
        GraveAccounts();
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(Action);
        Transform AttCard = BattlePos[Pos];
        
        CreatSkillName(Pos, Action);
        yield return 1;
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(AttCard, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            JunkObj.Add(ActEffect);
        }
        if (ActionData.Hurt != "0")
        {
            GameObject HurtEffect = CreatAnim(MuDi, ActionData.Hurt);
            yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
            JunkObj.Add(HurtEffect);
        }

        // The light ball flies from the graveyard to the target slot's BattlePos.
        GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
        LightBall.transform.localPosition = MuDi.localPosition;
        yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
        float FlyTime = 0;
        FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, BattlePos[Targetpos].localPosition) * BattleSpeed;
        TweenPosition.Begin(LightBall, FlyTime, BattlePos[Targetpos].localPosition);
        yield return new WaitForSeconds(FlyTime);

        LightBall.SetActive(false);
        JunkObj.Add(LightBall);

        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();
        // CardToCenter places the card and calls CardToBattleEnd, which schedules the next step.
        CardToCenter(FindCardInfoByUID(CardUID), Targetpos);
    }

    /// <summary>
    /// A graveyard card is returned to hand slot HandTargetpos. The side follows HandTargetpos &lt;
    /// 5, the light ball ends at HandPos3D, and DrawCardBySkill builds the card.
    /// </summary>
    System.Collections.IEnumerator GraveToHand(uint Pos, uint Action, uint CardUID, uint HandTargetpos)
    {
        Transform MuDi;
        if (HandTargetpos < 5)
        {
            TopCemtery.Remove(CardUID);
            MuDi = BattlePos[22];
            RightText[1].text = (int.Parse(RightText[1].text) - 1).ToString();
        }
        else
        {
            ButtomCemtery.Remove(CardUID);
            MuDi = BattlePos[23];
            RightText[3].text = (int.Parse(RightText[3].text) - 1).ToString();
        }
        
        GraveAccounts();
        List<GameObject> JunkObj = new List<GameObject>();
        ThreedimensionalEffect ActionData = FindTdInfoByActionid(Action);
        Transform AttCard = BattlePos[Pos];

        CreatSkillName(Pos, Action);
        yield return 1;
        if (ActionData.SpeSkillSN != "0")
        {
            StartCoroutine(SpeSkillAnim(Pos, ActionData.SpeSkillSN));
            yield return new WaitForSeconds(WaitForSpeSkill * BattleSpeed);
        }

        if (ActionData.ActEffect != "0")
        {
            GameObject ActEffect = CreatAnim(AttCard, ActionData.ActEffect);
            yield return new WaitForSeconds(ActionData.ActTime * BattleSpeed);
            JunkObj.Add(ActEffect);
        }
        if (ActionData.Hurt != "0")
        {
            GameObject HurtEffect = CreatAnim(MuDi, ActionData.Hurt);
            yield return new WaitForSeconds(ActionData.HurtTime * BattleSpeed);
            JunkObj.Add(HurtEffect);
        }

        GameObject LightBall = CreatAnim(Battle3D, LightBallfileName);
        LightBall.transform.localPosition = MuDi.localPosition;
        yield return new WaitForSeconds(WaitLightBall * BattleSpeed);
        float FlyTime = 0;
        FlyTime = TrackTime * Vector3.Distance(LightBall.transform.localPosition, HandPos3D[HandTargetpos].localPosition) * BattleSpeed;
        TweenPosition.Begin(LightBall, FlyTime, HandPos3D[HandTargetpos].localPosition);
        yield return new WaitForSeconds(FlyTime);

        LightBall.SetActive(false);
        JunkObj.Add(LightBall);
        DrawCardBySkill(FindCardInfoByUID(CardUID), HandTargetpos);

        foreach (GameObject item in JunkObj)
        {
            Destroy(item);
            yield return 0;
        }
        JunkObj.Clear();

        yield return new WaitForSeconds(WaitForActionTime* BattleSpeed);

        NextStep();
    }

    /// <summary>
    /// Shows a magic effect colored by the magic's style, lowers its use count in the magic
    /// controller, and then advances. The effect is destroyed two seconds later, while the next
    /// action already plays.
    /// </summary>
    System.Collections.IEnumerator MagicLaunch(byte Pos, uint MagicId)
    {
        if (!ConfigManager.Instance.MagicDataDic.ContainsKey(MagicId))
        {
            ShowBattleResult();
            Debug.LogError("the Effect:" + ActionStr[2] + ", do not in Xml");
            yield break;
        }
        MagicXMLData data = ConfigManager.Instance.MagicDataDic[MagicId];
        string objname = string.Empty;
        // Styles 1–4 pick green, red, blue or yellow; any other style leaves the path empty.
        switch (data.style)
        {
            case 1:
                objname = "ScenePrefab/Scene13_Battle3D/BattleEffect/guanghuan_texiao_green";
                break;
            case 2:
                objname = "ScenePrefab/Scene13_Battle3D/BattleEffect/guanghuan_texiao_red";
                break;
            case 3:
                objname = "ScenePrefab/Scene13_Battle3D/BattleEffect/guanghuan_texiao_blue";
                break;
            case 4:
                objname = "ScenePrefab/Scene13_Battle3D/BattleEffect/guanghuan_texiao_yellow";
                break;
            default:
                break;
        }
        Object MagicObj = Resources.Load(objname, typeof(GameObject));
        if(MagicObj==null)
        {
            ShowBattleResult();
        }
        GameObject MagicEffect = Instantiate(MagicObj) as GameObject;
        // Side 30 anchors the effect at BattlePos 24 and side 40 at 25.
        if(Pos==30)
        {
            MagicEffect.transform.parent = BattlePos[24];
        }
        else if(Pos==40)
        {
            MagicEffect.transform.parent = BattlePos[25];
        }
        MagicEffect.transform.localPosition = Vector3.zero;
        MagicEffect.transform.localEulerAngles = Vector3.zero;
        MagicEffect.transform.localScale = Vector3.one;

        yield return 0;

        Magiccontroller.CutCount(MagicId,Pos);

        // NextStep comes before the two-second wait, so the effect overlaps the following action.
        NextStep();
        yield return new WaitForSeconds(2);
        Destroy(MagicEffect);
    }

    /// <summary>
    /// Removes a hand or center card if present; an empty slot is ignored.
    /// </summary>
    public void CardDead(uint Pos ,CardType type)
    {
        if(type == CardType.HandCard)
        {
            if(GetHandCard(Pos)!=null)
            {
                Destroy(GetHandCard(Pos).gameObject);
                // Destroy is deferred to the end of the frame and does not touch the list, so the
                // lookup here still finds the same component to remove.
                HandCards.Remove(GetHandCard(Pos));
            }

        }
        else if (type == CardType.CenterCard)
        {
            if (GetCenterCard(Pos) != null)
            {
                // Before a center card goes, its bar is hidden and the halo buffs it granted
                // (types 7 and 8) are taken off its allies.
                GetCenterCard(Pos).My_Progress.Show(false);
                HoleEnd(Pos, 7);
                HoleEnd(Pos, 8);
                Destroy(GetCenterCard(Pos).gameObject);
                CenterCards.Remove(GetCenterCard(Pos));
            }
            
        }
    }

    /// <summary>
    /// Searches the side of Index, from Index up to the side's last slot, for the first card with a
    /// halo skill (special type 7, else 8). That card becomes HaloIndex and AddHoleEffect runs for
    /// it; if none is found the step ends.
    /// </summary>
    public void HoleCalculate(uint Index)
    {
        HaveToHole = false;
        bool isHave = false;
        if (Index < 10)
        {
            // The top side ends at 9; the branch below covers 10–19.
            for(uint i= Index;i < 10; i++)
            {
                if(GetCenterCard(i)!=null)
                {
                    if (CardHaveSkillByType(GetCenterCard(i).card, 7))
                    {
                        HaloIndex = i;
                        isHave = true;
                        AddHoleEffect(i, FindSkillIdByType(GetCenterCard(i).card, 7));
                        break;
                    }
                    else if(CardHaveSkillByType(GetCenterCard(i).card, 8))
                    {
                        HaloIndex = i;
                        isHave = true;
                        AddHoleEffect(i, FindSkillIdByType(GetCenterCard(i).card, 8));
                        break;
                    }
                }
            }
        }
        else
        {
            for (uint i = Index; i < 20; i++)
            {
                if (GetCenterCard(i) != null)
                {
                    if (CardHaveSkillByType(GetCenterCard(i).card, 7))
                    {
                        HaloIndex = i;
                        isHave = true;
                        AddHoleEffect(i, FindSkillIdByType(GetCenterCard(i).card, 7));
                        break;
                    }
                    else if (CardHaveSkillByType(GetCenterCard(i).card, 8))
                    {
                        HaloIndex = i;
                        isHave = true;
                        AddHoleEffect(i, FindSkillIdByType(GetCenterCard(i).card, 8));
                        break;
                    }
                }
            }
        }
        if(!isHave)
        {
            NextStep();
        }
    }

    /// <summary>
    /// Collects same-side allies, other than the source, that match the skill's target camp and do
    /// not yet hold this source's buff. If there are any, the multi-target CardAnim applies the
    /// buff and continues the scan; otherwise the scan moves on here.
    /// </summary>
    public void AddHoleEffect(uint pos,uint Skillid)
    {
        HoleTargetposes = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        HaloCount = 0;
        if (pos < 10)
        {
            for (uint i = 0; i < 10; i++)
            {
                if(i!=pos&&GetCenterCard(i)!=null)
                {
                    // Camp 5 matches every card; any other value must equal the ally's group in
                    // the attribute table.
                    if(ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == ConfigManager.Instance.CardAttributeDic[GetCenterCard(i).card.cardID].group|| ConfigManager.Instance.SkillDataDic[Skillid].objectcamp==5)
                    {
                        // Allies that already hold this source's buff are skipped, so repeated
                        // scans do not stack it.
                        if (!GetCenterCard(i).HaveBuffByFromuidAndBuffid(GetCenterCard(pos).card.uID, ConfigManager.Instance.SkillDataDic[Skillid].buffid))
                        {
                            HoleTargetposes[HaloCount] = (int)i;
                            HaloCount++;
                            HaveToHole = true;
                        }
                    }
                }
            }
        }
        else
        {
            for (uint i = 10; i < 20; i++)
            {
                if (i != pos && GetCenterCard(i) != null)
                {
                    if (ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == ConfigManager.Instance.CardAttributeDic[GetCenterCard(i).card.cardID].group || ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == 5)
                    {
                        if (!GetCenterCard(i).HaveBuffByFromuidAndBuffid(GetCenterCard(pos).card.uID, ConfigManager.Instance.SkillDataDic[Skillid].buffid))
                        {
                            HoleTargetposes[HaloCount] = (int)i;
                            HaloCount++;
                            HaveToHole = true;
                        }
                    }
                }
            }
        }
        if (HaveToHole)
        {
            StartCoroutine(CardAnim(pos, Skillid, HoleTargetposes));
        }
        else
        {
            // Same continuation as the end of the halo pass in CardAnim, but without the short
            // wait.
            if (HaloIndex < 10)
            {
                if (HaloIndex + 1 < 10)
                {
                    HoleCalculate(HaloIndex + 1);
                }
                else
                {
                    NextStep();
                }
            }
            else
            {
                if (HaloIndex + 1 < 20)
                {
                    HoleCalculate(HaloIndex + 1);
                }
                else
                {
                    NextStep();
                }
            }
        }
    }

    /// <summary>
    /// Undoes a dying card's halo: if it has a skill of holetype, every other card on its side that
    /// held the buff from this card loses it, and BuffEffect reverses the stat change.
    /// </summary>
    public void HoleEnd(uint pos,uint holetype)
    {
        if(CardHaveSkillByType(GetCenterCard(pos).card, holetype))
        {
            uint Skillid = FindSkillIdByType(GetCenterCard(pos).card, holetype);
            uint buffid = ConfigManager.Instance.SkillDataDic[Skillid].buffid;
            if(pos<10)
            {
                for (uint i = 0; i < 10; i++)
                {
                    if(GetCenterCard(i)!=null)
                    {
                        if(i!=pos)
                        {
                            // DelBuffByFromuidAndBuffid reports whether a buff was removed, so
                            // stats are reversed only for cards that had one.
                            if (GetCenterCard(i).DelBuffByFromuidAndBuffid(GetCenterCard(pos).card.uID, buffid))
                            {
                                BuffEffect(i, ConfigManager.Instance.BuffDataDic[buffid], false);
                            }
                        }
                    }
                }
            }
            else
            {
                for (uint i = 10; i < 20; i++)
                {
                    if (GetCenterCard(i) != null)
                    {
                        if (i != pos)
                        {
                            if (GetCenterCard(i).DelBuffByFromuidAndBuffid(GetCenterCard(pos).card.uID, buffid))
                            {
                                BuffEffect(i, ConfigManager.Instance.BuffDataDic[buffid], false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies or reverses a buff's stats. Type 4 lowers attack by the value on add and raises it
    /// on removal, type 5 the reverse. Type 6 lowers max and current HP on add and raises both on
    /// removal. Type 7 raises both on add, and its removal changes nothing here.
    /// </summary>
    public void BuffEffect(uint pos,BuffData buff,bool isAdd)
    {
        if(isAdd)
        {
            switch (buff.bufftype)
            {
                case 4:
                    GetCenterCard(pos).AttChanged((int)GetCenterCard(pos).CardNowAtt - (int)buff.value);
                    break;
                case 5:
                    GetCenterCard(pos).AttChanged((int)GetCenterCard(pos).CardNowAtt + (int)buff.value);
                    break;
                case 6:
                    GetCenterCard(pos).MaxHpChanged((int)GetCenterCard(pos).CardMaxHp - (int)buff.value);
                    GetCenterCard(pos).HpChanged((int)GetCenterCard(pos).CardNowHp - (int)buff.value);
                    break;
                case 7:
                    GetCenterCard(pos).MaxHpChanged((int)GetCenterCard(pos).CardMaxHp + (int)buff.value);
                    GetCenterCard(pos).HpChanged((int)GetCenterCard(pos).CardNowHp + (int)buff.value);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (buff.bufftype)
            {
                case 4:
                    GetCenterCard(pos).AttChanged((int)GetCenterCard(pos).CardNowAtt + (int)buff.value);
                    break;
                case 5:
                    GetCenterCard(pos).AttChanged((int)GetCenterCard(pos).CardNowAtt - (int)buff.value);
                    break;
                case 6:
                    GetCenterCard(pos).MaxHpChanged((int)GetCenterCard(pos).CardMaxHp + (int)buff.value);
                    GetCenterCard(pos).HpChanged((int)GetCenterCard(pos).CardNowHp + (int)buff.value);
                    break;
                case 7:
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Creates the start animation over the main panel; StartAnimEnd removes it and begins
    /// playback.
    /// </summary>
    public void PlayStartAnim()
    {
        Object Start = Resources.Load("ScenePrefab/Scene2_Battle/StartObj", typeof(GameObject)) as GameObject;
        StartAnim = Instantiate(Start) as GameObject;
        StartAnim.transform.parent = BattleMainPanel.transform;
        StartAnim.transform.localPosition = new Vector3(0, 0, -5);
        StartAnim.transform.localScale = new Vector3(1, 1, 1);
        Start = null;
    }

    /// <summary>
    /// After 0.5 s the start object is destroyed, unused assets are unloaded, and the first action
    /// plays.
    /// </summary>
    public void StartAnimEnd()
    {
        UnityTimer.Start(this, 0.5f, () =>
        {
            DestroyObject(StartAnim);
            StartAnim = null;
            Resources.UnloadUnusedAssets();
            PlayBattleAction();
        });
    }

    /// <summary>
    /// Shows the result from the last command when its code is 22; any other last code shows an
    /// error box and returns to the interface. A second call returns early while the result panel
    /// is active.
    /// </summary>
    public void BattleEnd()
    {
        if(BattleResult.gameObject.activeSelf)
        {
            return;
        }

        string[] Result = ActionCmd[ActionCmd.Count - 1].Split(';');
        if(int.Parse(Result[0])==22)
        {
            BattleResult.SetResult(Result);
            if(isUpLevel)
            {
                main.Instance.LevelUpAnim();
            }
        }
        else
        {
            main.Instance.MessageBox("战斗异常!");
            main.Instance.LoadLeveL(Level.Interface);
        }
        
        main.Instance.LoadingCircle(false);
    }

    /// <summary>
    /// Error path: after reporting, it stops every coroutine on this object, moves the index to the
    /// last entry, and shows the result or leaves the battle.
    /// </summary>
    public void ShowBattleResult()
    {
        main.Instance.MessageBox("战斗异常!");
        Debug.LogError(ActionCmd[PlayActionIndex]);
        StopAllCoroutines();
        PlayActionIndex = ActionCmd.Count - 1;
        string[] Result = ActionCmd[ActionCmd.Count-1].Split(';');
        if (int.Parse(Result[0]) == 22)
        {
            BattleResult.SetResult(Result);
        }
        else
        {
            main.Instance.LoadLeveL(Level.Interface);
        }
    }

    /// <summary>
    /// End of turn: all four areas are compacted, the turn counter rises, hand cards count down and
    /// center buffs tick; the next step follows after 0.1 s × BattleSpeed.
    /// </summary>
    public void TrunOver()
    {
        ClearCard(true, CardType.HandCard);
        ClearCard(false, CardType.HandCard);
        ClearCard(true, CardType.CenterCard);
        ClearCard(false, CardType.CenterCard);
        
        RightText[4].text = (int.Parse(RightText[4].text) + 1).ToString();

        foreach (Battle3D_HandCard item in HandCards)
        {
            item.WaitTrunCount();
        }
        foreach (Battle3D_CenterCard item in CenterCards)
        {
            item.BuffNextRound();
        }
        UnityTimer.Start(this, 0.1f * BattleSpeed, () =>
        {
            NextStep();
        });
    }

    /// <summary>
    /// Advances playback. A pending pause holds this call (it is reissued by PauseOver). Otherwise
    /// the next entry plays after 0.2 s × BattleSpeed; at the end of the list, manual mode is
    /// enabled unless the battle is over.
    /// </summary>
    public void NextStep()
    {
        // The pause is consumed here, so one Pause call holds back exactly one step.
        if(Ispasuse)
        {
            IswaitNextStep = true;
            Ispasuse = false;
            return;
        }
        PlayActionIndex++;
        if (PlayActionIndex < ActionCmd.Count)
        {
            UnityTimer.Start(this, WaitForTrun * BattleSpeed, () =>
            {
                PlayBattleAction();
            });
        }
        else
        {
            // Clearing this lets AnalysisCmd restart playback when more commands arrive.
            isAutoPlay = false;
            if (IsSendingAutoCMD)
                return;
            string[] Result = ActionCmd[ActionCmd.Count - 1].Split(';');
            if (int.Parse(Result[0]) != 22)
            {
                ChangeButtonType(true, false);
            }
            // During tutorial step 1, the helper is told to go on.
            if (main.Instance.HelperManager.GettyroID() == 1)
            {
                main.Instance.HelperManager.NextStep();
            }
        }
    }

    /// <summary>
    /// Dispatches the current entry by its code in field 0. Field layouts differ per code, and each
    /// case reads the fields its handler expects.
    /// </summary>
    public void PlayBattleAction()
    {
        ActionStr = ActionCmd[PlayActionIndex].Split(';');
        if (PlayActionIndex+1>ActionCmd.Count)
        {
            return;
        }
        switch (int.Parse(ActionStr[0]))
        {
            case 1://draw
                DrawCard(uint.Parse(ActionStr[1]),uint.Parse(ActionStr[2]));
                break;
            case 2://CardToCenter
                CardToCenter(GetHandCard(uint.Parse(ActionStr[1])).card, uint.Parse(ActionStr[2]));
                break;
            case 3://DamageAttack主动攻击
                // Action 3 has no animation and moves straight on.
                NextStep();
                break;
            case 4://DamageAttack攻击
                StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                break;
            case 5://addbuff
                StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                break;
            case 6://holeeffect
                // Action 6 target slots start at field 4; field 3 is the buff ID read later in
                // CardAnim.
                int[] TempIndex = new int[ActionStr.Length - 4];
                for (int i = 0; i < TempIndex.Length; i++)
                {
                    TempIndex[i] = int.Parse(ActionStr[i + 4]);
                }
                StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), TempIndex));
                break;
            case 7://MultiAction
                // Action 7 fields from 3 are "slot,hp" pairs; only the slot is taken here.
                int[] MultiIndex = new int[ActionStr.Length - 3];
                for (int i = 0; i < MultiIndex.Length; i++)
                {
                    string[] TempStr = ActionStr[i + 3].Split(',');
                    MultiIndex[i] = int.Parse(TempStr[0]);
                }
                StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), MultiIndex));
                break;
            case 8://Parry
                // Action 8: field 2 is the target and field 4 a skill ID, with 0 meaning a plain
                // attack shown as 100000.
                if (uint.Parse(ActionStr[4]) == 0)
                {
                    StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), 100000, uint.Parse(ActionStr[2])));
                }
                else
                {
                    StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[4]), uint.Parse(ActionStr[2])));
                }
                break;
            case 9://IceParry
                // Action 9 keeps its skill ID in field 3 instead.
                if (int.Parse(ActionStr[3]) == 0)
                {
                    StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), 100000, uint.Parse(ActionStr[2])));
                }
                else
                {
                    StartCoroutine(CardAnim(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[2])));
                }
                
                break;
            case 10://TrunOver
                TrunOver();
                break;
            case 11://BattleHpChange
                StartCoroutine(BattleHpChange(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), int.Parse(ActionStr[3])));
                break;
            case 12://HandToGrave
                StartCoroutine(HandToGrave(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                break;
            case 13://BattleToStack
                StartCoroutine(BattleToStack(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                // The coroutine runs up to its first yield before this code, and the card is
                // destroyed only later, so the lookup below still finds it. Its UID goes into the
                // first free stack slot of its side.
                if (int.Parse(ActionStr[3]) < 10)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (PAIDUIindex[i] == 0)
                        {
                            PAIDUIindex[i] = GetCenterCard(uint.Parse(ActionStr[3])).card.uID;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 10; i < 20; i++)
                    {
                        if (PAIDUIindex[i] == 0)
                        {
                            PAIDUIindex[i] = GetCenterCard(uint.Parse(ActionStr[3])).card.uID;
                            break;
                        }
                    }
                }
                break;
            case 14://GraveToStack
                // Field 4 is the stack slot that receives the card; when the acting UID in field 1
                // equals the card's UID, the card acts from its own graveyard, 22 or 23.
                PAIDUIindex[int.Parse(ActionStr[4])] = uint.Parse(ActionStr[3]);
                if (uint.Parse(ActionStr[1]) == uint.Parse(ActionStr[3]))
                {
                    if (int.Parse(ActionStr[4]) < 10)
                    {
                        StartCoroutine(GraveToStack(22, uint.Parse(ActionStr[2]), 22, uint.Parse(ActionStr[3])));
                    }
                    else
                    {
                        StartCoroutine(GraveToStack(23, uint.Parse(ActionStr[2]), 23, uint.Parse(ActionStr[3])));
                    }

                }
                else
                {
                    if (int.Parse(ActionStr[4]) < 10)
                    {
                        StartCoroutine(GraveToStack(FindIndexByUID(uint.Parse(ActionStr[1])), uint.Parse(ActionStr[2]), 22, uint.Parse(ActionStr[3])));
                    }
                    else
                    {
                        StartCoroutine(GraveToStack(FindIndexByUID(uint.Parse(ActionStr[1])), uint.Parse(ActionStr[2]), 23, uint.Parse(ActionStr[3])));
                    }
                }

                break;
            case 15://BattleToGrave
                StartCoroutine(BattleToGrave(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                break;
            case 16://GraveToBattle
                // Action 16: a card reviving itself acts from its graveyard (side by target slot);
                // otherwise the actor is found by UID.
                if (uint.Parse(ActionStr[1]) == uint.Parse(ActionStr[3]))
                {
                    if (int.Parse(ActionStr[4]) < 10)
                    {
                        StartCoroutine(GraveToBattle(22, uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                    }
                    else
                    {
                        StartCoroutine(GraveToBattle(23, uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                    }
                }
                else
                {
                    StartCoroutine(GraveToBattle(FindIndexByUID(uint.Parse(ActionStr[1])), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                }
                break;
            case 17://GraveToHand
                // Action 17 is like 16 but the side follows hand slot < 5.
                if (uint.Parse(ActionStr[1]) == uint.Parse(ActionStr[3]))
                {
                    if (int.Parse(ActionStr[4]) < 5)
                    {
                        StartCoroutine(GraveToHand(22, uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                    }
                    else
                    {
                        StartCoroutine(GraveToHand(23, uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                    }
                }
                else
                {
                    StartCoroutine(GraveToHand(FindIndexByUID(uint.Parse(ActionStr[1])), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3]), uint.Parse(ActionStr[4])));
                }
                break;
            case 18://AddTempAtt
                StartCoroutine(AddTempAtt(uint.Parse(ActionStr[1]), uint.Parse(ActionStr[2]), uint.Parse(ActionStr[3])));
                break;
            case 19://HoleEnd
                // Action 19 runs the halo scan only right after a code 2 entry, starting at 0 or
                // 10 by field 2 of that entry; otherwise it just advances.
                if (PlayActionIndex > 0 && int.Parse(ActionCmd[PlayActionIndex - 1].Split(';')[0]) == 2)
                {
                    HaloIndex = 0;
                    if (int.Parse(ActionCmd[PlayActionIndex -1].Split(';')[2]) < 10)
                    {
                        HoleCalculate(0);
                    }
                    else
                    {
                        HoleCalculate(10);
                    }
                }
                else
                {
                    NextStep();
                }
                
                break;
            case 20://PassSkill
                // Side 30 adds to the top passive list and 40 to the bottom one; other values are
                // ignored.
                if (int.Parse(ActionStr[1]) == 30)
                {
                    TopMagicSkill.Add(uint.Parse(ActionStr[2]));
                }
                else if (int.Parse(ActionStr[1]) == 40)
                {
                    ButtomMagicSkill.Add(uint.Parse(ActionStr[2]));
                }

                NextStep();
                break;
            case 21://use Magic
                StartCoroutine(MagicLaunch(byte.Parse(ActionStr[1]), uint.Parse(ActionStr[2])));
                break;
            case 22:
                BattleEnd();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Asks the server to play the rest automatically and leaves manual mode. In PVE the skip
    /// permission comes from the battle info; other modes pass true.
    /// </summary>
    public void AutoBattle()
    {
        main.Instance.LoadingCircle(true);
        stUserRequestAutoBattleCmd cmd = new stUserRequestAutoBattleCmd();
        NetworkManager.Instance.Send(cmd);
        IsSendingAutoCMD = true;
        if(main.Instance.GoBattleInfo.type== BattleType.PVE)
        {
            ChangeButtonType(false, main.Instance.GoBattleInfo.CanSkip);
        }
        else
        {
            ChangeButtonType(false, true);
        }
    }

    /// <summary>
    /// Moves a bottom hand card onto the first slot after the highest occupied one, shows it at
    /// once, and sends the move. The server gets the hand slot as 0–4: hand slot 7 sends 2.
    /// </summary>
    public void ManualCardToBattle(uint index)
    {
        uint CenterPosIndex = FindCanToBattlePos();
        main.Instance.LoadingCircle(true);
        CardToCenter(GetHandCard(index).card, CenterPosIndex);
        GetHandCard(index).ChangeCardType(HandCardType.EnabelToBack);
        ManualOperation.Add(index, GetHandCard(index).card.uID);

        stUserManualCardHandToBattleCmd cmd = new stUserManualCardHandToBattleCmd();
        cmd.pos = (byte)(index - 5);
        NetworkManager.Instance.Send(cmd);
    }

    /// <summary>
    /// Takes back this turn's manual play: the center card with the recorded UID is removed, the
    /// hand card is re-armed, and the server gets both slots as 0-based values (center slot 13
    /// sends 3) before the bottom row is compacted.
    /// </summary>
    public void ManualCardToHand(uint Index)
    {
        main.Instance.LoadingCircle(true);
        uint BattlePos = FindIndexByUID(ManualOperation[Index]);

        CardDead(BattlePos, CardType.CenterCard);
        GetHandCard(Index).ChangeCardType(HandCardType.EnabelToBattle);

        stUserManualCardBattleToHandCmd cmd = new stUserManualCardBattleToHandCmd();
        cmd.handPos = (byte)(Index - 5);
        cmd.battlePos = (byte)(BattlePos - 10);
        NetworkManager.Instance.Send(cmd);

        ManualOperation.Remove(Index);
        ClearCard(false, CardType.CenterCard);
        main.Instance.LoadingCircle(false);
    }

    /// <summary>
    /// Records a manual play as a code 2 entry in the command list and moves the index past it, so
    /// it counts as played and a following action 19 can see it.
    /// </summary>
    public void EndTrunOfManual(uint index)
    {
        CardDead(index, CardType.HandCard);
        string str = "2;" + index + ";" + ManualOperation[index];
        ActionCmd.Add(str);
        PlayActionIndex++;
    }

    /// <summary>
    /// Tells the server the manual turn is over and leaves manual mode.
    /// </summary>
    public void EndOfTrun()
    {
        stUserManualBattleCmd cmd = new stUserManualBattleCmd();
        NetworkManager.Instance.Send(cmd);
        ChangeButtonType(false, false);
    }

    /// <summary>
    /// Jumps to the last entry and shows its result.
    /// </summary>
    public void SkipBattle()
    {
        PlayActionIndex = ActionCmd.Count-1;
        BattleEnd();
    }

    public void ChangeButtonType(bool isManual,bool CanSkip)
    {
        CanSkip = false;
        IsManual = isManual;
        Buttons[0].isEnabled = isManual;
        Buttons[1].isEnabled = isManual;
        Buttons[2].isEnabled = CanSkip;
        if(CanSkip)
        {
            Buttons[1].gameObject.SetActive(false);
            Buttons[2].gameObject.SetActive(true);
        }
        // Manual plays still pending when the mode changes are recorded in the command list, then
        // the map is cleared.
        if (ManualOperation.Count>0)
        {
            foreach (KeyValuePair<uint, uint> item in ManualOperation)
            {
                EndTrunOfManual(item.Key);
            }
            ManualOperation.Clear();
        }
        // Only bottom hand cards (slots 5–9) are armed for manual play or released from it.
        for (int i = 0; i < HandCards.Count; i++)
        {
            if (HandCards[i].index > 4)
            {
                if (isManual)
                {
                    HandCards[i].ChangeCardType(HandCardType.EnabelToBattle);
                }
                else
                {
                    HandCards[i].ManualEnd();
                }

            }
        }
    }

    /// <summary>
    /// Takes effect at the next NextStep; the current animation finishes first.
    /// </summary>
    public void Pause()
    {
        Ispasuse = true;
    }

    /// <summary>
    /// Issues a step held during the pause; if none was held, it only clears the flag.
    /// </summary>
    public void PauseOver()
    {
        Ispasuse = false;
        if(IswaitNextStep)
        {
            IswaitNextStep = false;
            NextStep();
        }
    }


    //=====返回Card物体====
    public Battle3D_HandCard GetHandCard(uint Index)
    {
        // Linear search by index field; null when the slot is empty.
        for (int i = 0; i < HandCards.Count; i++)
        {
            if (HandCards[i].index == Index)
            {
                return HandCards[i];
            }
        }
        return null;
    }
    public Battle3D_CenterCard GetCenterCard(uint Index)
    {
        // Side codes 30 and 40 resolve to the hero cards at 100 and 200.
        if (Index == 30)
        {
            Index = 100;
        }
        if (Index == 40)
        {
            Index = 200;
        }
        for (int i = 0; i < CenterCards.Count; i++)
        {
            if (CenterCards[i].index == Index)
            {
                return CenterCards[i];
            }
        }
        return null;
    }
    //=====返回位置=====
    public Transform Find3DPosByIndex(uint index)
    {
        // Hero slots 100 and 200 and their aliases 30 and 40 map to BattlePos 20 and 21; every
        // other index is used as is.
        if (index > 19)
        {
            switch (index)
            {
                case 100:
                    return BattlePos[20];
                case 200:
                    return BattlePos[21];
                case 30:
                    return BattlePos[20];
                case 40:
                    return BattlePos[21];
                default:
                    break;
            }
        }

        return BattlePos[index];
    }

    /// <summary>
    /// Local Y of a hand slot within its panel: 180 − 90 × (slot mod 5 side offset). Examples: slot
    /// 0 → 180, slot 4 → -180, slot 7 → 0.
    /// </summary>
    public Vector3 FindHandPosByIndex(uint index)
    {
        uint TempIndex = index;
        if (index > 4)
        {
            TempIndex = index - 5;
        }
        return new Vector3(0, (int)(180 - TempIndex * 90), 0);
    }

    //=====查找Card数据=====
    public Card FindCardInfoByUID(uint CardUID)
    {
        // Searches all 20 stack cards by UID. A miss takes the error path and returns null.
        foreach (Card td in PAIDUI)
        {
            if (td.uID == CardUID)
            {
                return td;
            }
        }
        ShowBattleResult();
        Debug.LogError("The Card not in PAIDUI UID=" + CardUID);
        return null;
    }
    //=====查找Battle3D_CenterCard数据=====
    public Battle3D_CenterCard FindBattleCardInfoByUID(uint CardUID)
    {
        // Searches field cards by UID, heroes included; a miss takes the error path and returns
        // null.
        foreach (Battle3D_CenterCard item in CenterCards)
        {
            if (item.card.uID == CardUID)
            {
                return item;
            }
        }
        ShowBattleResult();
        Debug.LogError("The Card not in Battle UID=" + CardUID);
        return null;
    }

    /// <summary>
    /// Returns a method name for each action type, or an empty string for types not listed.
    /// </summary>
    public string FindFunction(ActionType type)
    {
        switch (type)
        {
            case ActionType.Clear:
                return "CallWhenFinishedToClear";
            case ActionType.Cemetery:
                return "CallWhenFinishedToCemetery";
            case ActionType.DarwCard:
                return "CallWhenFinishedDarw";
            case ActionType.ToBattle:
                return "CallWhenFinishedToBattle";
            case ActionType.DamageAttack:
                return "CallWhenAttackFinished";
            case ActionType.Buffer:
                return "CallWhenAddBuffer";
            case ActionType.MultiAction:
                return "CallWhenMultiAction";
            case ActionType.Parry:
                return "CallWhenParry";
            case ActionType.IceParry:
                return "CallWhenIceParry";
            case ActionType.Dodge:
                return "CallWhenDodge";
            case ActionType.AddTempATT:
                return "CallWhenAddTempATT";
            case ActionType.Move:
                return "CallWhenMoved";
            case ActionType.Counterattack:
                return "CallWhenCounterattack";
            case ActionType.OnlyAnmi:
                return "CallWhenOnlyAnmi";
            case ActionType.MagicParry:
                return "CallWhenMagicParry";
            case ActionType.ManaBurn:
                return "CallWhenManaBurn";
            case ActionType.Immune:
                return "CallWhenImmune";
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the slot after the highest occupied center slot, but at least 10. Example: cards at
    /// 3 and 12 give 13; only top cards at 0–4 give 10. Heroes are skipped by the &lt; 20 test.
    /// </summary>
    public uint FindCanToBattlePos()
    {
        uint temp =0;

        foreach (Battle3D_CenterCard item in CenterCards)
        {
            if(item.index<20)
            {
                if(temp<=item.index)
                {
                    temp = item.index + 1;
                }
            }
        }
        if (temp <10)
        {
            temp = 10;
        }
        return temp;
    }

    /// <summary>
    /// Center slot of the card with the given UID. A miss takes the error path and returns 0.
    /// </summary>
    public uint FindIndexByUID(uint CardUID)
    {
        foreach (Battle3D_CenterCard item in CenterCards)
        {
            if (item.card.uID == CardUID)
            {
                return item.index;
            }
        }
        ShowBattleResult();
        Debug.LogError("The Card not in Battle UID=" + CardUID);
        return 0;
    }

    /// <summary>
    /// Looks for a skill of the given special type among the card's own skills; IDs missing from
    /// SkillDataDic are skipped.
    /// </summary>
    public bool CardHaveSkillByType(Card card,uint Skilltype)
    {
        foreach (uint item in card.skill)
        {
            if (ConfigManager.Instance.SkillDataDic.ContainsKey(item))
            {
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same search, returning the first matching skill ID, or 0 if there is none.
    /// </summary>
    public uint FindSkillIdByType(Card card, uint Skilltype)
    {
        foreach (uint item in card.skill)
        {
            if (ConfigManager.Instance.SkillDataDic.ContainsKey(item))
            {
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return item;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Checks the card's own skills first, then its side's passive list (below 10 is top, anything
    /// else bottom). Zero entries in the passive lists are skipped.
    /// </summary>
    public bool HaveSkillInMagicSKillListORCardByType(Card card,uint BattleCardPos, uint Skilltype)
    {

        foreach (uint item in card.skill)
        {
            if (ConfigManager.Instance.SkillDataDic.ContainsKey(item))
            {
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return true;
                }
            }
        }
        if(BattleCardPos<10)
        {
            foreach (uint item in TopMagicSkill)
            {
                if(item==0)
                {
                    continue;
                }
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return true;
                }
            }
        }
        else
        {
            foreach (uint item in ButtomMagicSkill)
            {
                if (item == 0)
                {
                    continue;
                }
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same order of search as the check above, returning the first matching ID, or 0.
    /// </summary>
    public uint FindSkillInMagicOrCardByType(Card card, uint BattleCardPos, uint Skilltype)
    {

        foreach (uint item in card.skill)
        {
            if (ConfigManager.Instance.SkillDataDic.ContainsKey(item))
            {
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return item;
                }
            }
        }
        if (BattleCardPos < 10)
        {
            foreach (uint item in TopMagicSkill)
            {
                if (item == 0)
                {
                    continue;
                }
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return item;
                }
            }
        }
        else
        {
            foreach (uint item in ButtomMagicSkill)
            {
                if (item == 0)
                {
                    continue;
                }
                if (ConfigManager.Instance.SkillDataDic[item].SpecialSkill == Skilltype)
                {
                    return item;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// False for IDs missing from SkillDataDic as well as for other types.
    /// </summary>
    public bool IsSkillType(uint Skillid,uint type)
    {
        if (ConfigManager.Instance.SkillDataDic.ContainsKey(Skillid) && ConfigManager.Instance.SkillDataDic[Skillid].skilltype == type)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Missing IDs take the error path and return null.
    /// </summary>
    public ThreedimensionalEffect FindTdInfoByActionid(uint Actionid)
    {
        if (ConfigManager.Instance.TdEffectDic.ContainsKey(Actionid))
        {
            return ConfigManager.Instance.TdEffectDic[Actionid];
        }
        ShowBattleResult();
        Debug.LogError("the actionid not in Xml id=" + Actionid);
        return null;
    }

    /// <summary>
    /// True for hero slot 100 and center slots 0–9; false for 200 and everything else.
    /// </summary>
    public bool IsRight(uint index)
    {
        if(index==100)
        {
            return true;
        }
        else if(index==200)
        {
            return false;
        }
        else if(index<10)
        {
            return true;
        }
        return false;
    }

    public void ShowBloodAnim(bool show)
    {
        bloodAnim[0].SetActive(show);
        bloodAnim[1].SetActive(show);
    }

    /// <summary>
    /// Starts the frame animation on one background of the card in hand slot 5.
    /// </summary>
    public void ShowBattleWait()
    {
       
        GetHandCard(5).CardBg[3].GetComponent<FrameAnimation>().enabled = true;
    }

    /// <summary>
    /// Appends a '|'-separated batch to the command list, dropping the last piece (after the final
    /// '|'). Playback then starts, resumes, or waits, depending on whether it is already running.
    /// </summary>
    public void AnalysisCmd(string cmd)
    {
        string[] str = cmd.Split('|');
        for (int i = 0; i < str.Length - 1; i++)
        {
            ActionCmd.Add(str[i]);
        }
        main.Instance.LoadingCircle(false);
        // The check runs before the increment, so the countdown starts on the second batch.
        if(AutoCmdCome==2)
        {
            StartTiming = true;
            Timing = 30;
        }
        AutoCmdCome++;
        if (IsSendingAutoCMD)
        {
            IsSendingAutoCMD = false;
        }
        if (main.Instance.HelperManager.GettyroID() == 1)
        { 
            return;
        }
        // While playback runs, new commands are only appended and NextStep reaches them in turn.
        if (isAutoPlay)
        {
            return;
        }
        isAutoPlay = true;
        // At index 0 the start animation plays first; otherwise NextStep already moved the index
        // to the first new entry, so it plays directly.
        if (Time.time > (StartTime + 1))
        {
            if (PlayActionIndex == 0)
            {
                PlayStartAnim();
            }
            else
            {
                PlayBattleAction();
            }
        }
        else
        {
            // When less than a second has passed since Start, the delay is elapsed + 1: after 0.4
            // s the timer waits 1.4 s.
            UnityTimer.Start(this, Time.time - StartTime + 1, () =>
            {
                if (PlayActionIndex == 0)
                {
                    PlayStartAnim();
                }
                else
                {
                    PlayBattleAction();
                }
            });
        }
    }

    /// <summary>
    /// Switches between normal speed (1) and turbo (0.5). Every scaled wait and tween halves in
    /// turbo, and CreatAnim uses the turbo prefabs.
    /// </summary>
    public void Turbo()
    {
        if(InTurbo)
        {
            InTurbo = false;
            TurboSpr.spriteName = "speed1";
            BattleSpeed = 1;
        }
        else
        {
            InTurbo = true;
            TurboSpr.spriteName = "speed2";
            BattleSpeed = 0.5f;
        }
    }

    /// <summary>
    /// Sets up a battle from the server's card data and resets playback to index 0. Stack slots 0–9
    /// are filled from away cards and 10–19 from home cards, nonzero card IDs are counted for the
    /// stack labels, magic slots are filled, and both heroes are placed.
    /// </summary>
    public void InitBattle(stUserReturnCardDataCmd cmd)
    {
        isAutoPlay = false;
        PlayActionIndex = 0;
        int TopCard = 0;
        int ButtomCard = 0;
        // A slot with card ID 0 is still stored but does not count toward the stack total.
        for (int i = 0; i < PAIDUI.Length;i++)
        {
            if(i<10)
            {
                PAIDUI[i] = cmd.awayCard[i];
                PAIDUIindex[i] = cmd.awayCard[i].uID;
                if (PAIDUI[i].cardID != 0)
                {
                    TopCard++;
                }
            }
            else
            {
                PAIDUI[i] = cmd.homeCard[i - 10];
                PAIDUIindex[i] = cmd.homeCard[i - 10].uID;
                if (PAIDUI[i].cardID != 0)
                {
                    ButtomCard++;
                }
            }
        }
        RightText[0].text = TopCard.ToString();
        RightText[1].text = "0";
        RightText[2].text = ButtomCard.ToString();
        RightText[3].text = "0";

        // Magic slots 0–3 take the away side's magic and 4–7 the home side's.
        for (int i = 0; i < AllMagic.Length; i++)
        {
            if (i < 4)
            {
                AllMagic[i] = cmd.awayMagic[i];
            }
            else
            {
                AllMagic[i] = cmd.homeMagic[i - 4];
            }
        }
        Magiccontroller.InitMagic();
        string Name = string.Empty;
        // In PVP the opponent's name comes from the battle info; otherwise it is the enemy head's
        // card name, or empty if that ID is not in the table.
        if (main.Instance.GoBattleInfo.type == BattleType.PVP)
        {
            Name = main.Instance.GoBattleInfo.PVPName;
        }
        else
        {
            if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cmd.enemyHead))
            {
                Name = ConfigManager.Instance.CardAttributeDic[cmd.enemyHead].cardname;
            }
        }
        PlayerInfoControllers[0].InitPlayerInfo(cmd.awayHeroHp, Name, cmd.enemyLevel);
        PlayerInfoControllers[1].InitPlayerInfo(cmd.homeHeroHp,main.Instance.playInfo.name,main.Instance.playInfo.level);
        // Hero 100 shows the enemy head and hero 200 the player's head.
        HeroToCenter(100, cmd.enemyHead);
        HeroToCenter(200, main.Instance.playInfo.head);

        // Auto battle commands are requested at once, except during tutorial step 1.
        if (main.Instance.HelperManager.GettyroID() != 1)
        {
            stUserRequestAutoBattleCmd cmd2 = new stUserRequestAutoBattleCmd();
            NetworkManager.Instance.Send(cmd2);
        }
        //竞技场新手引导
        if (main.Instance.GoBattleInfo.type == BattleType.PVP && main.Instance.HelperManager.StartHelper == true)
        {
            // Finishing a PVP battle while the helper runs ends the helper and reports tutorial ID
            // 7 as done.
            main.Instance.HelperManager.EndHelper();
            stUserFinishTyroIdCmd cmd3 = new stUserFinishTyroIdCmd();
            cmd3.tyroID = 7;
            NetworkManager.Instance.Send(cmd3);
        }
    }

    /// <summary>
    /// Set from the constructor; the scene uses it to reach this battle controller.
    /// </summary>
    private static Battle3DMain s_Instance = null;
    public static Battle3DMain Instance
    {
        get { return s_Instance; }
    }
    /// <summary>
    /// Checked by BattleEnd to play the level-up animation after showing the result.
    /// </summary>
    [HideInInspector]
    public bool isUpLevel = false;

    /// <summary>
    /// Seconds left on the countdown; AnalysisCmd resets it to 30 and Update counts it down only
    /// while StartTiming is set.
    /// </summary>
    float Timing = 30;
    private bool StartTiming = false;
}
