/*
 * Replays a server-generated battle report on the board, and between replayed turns lets the
 * player place cards by hand. AnalysisCmd splits server text on '|' into the ActionCmd queue.
 * PlayBattleAction splits the entry at PlayActionIndex on ';' into the shared ActionStr array and
 * dispatches on its first field. Each branch starts tweens or frame animations, and the methods
 * that finish a step (AttackEnd, ParryEnd, MultiActionEnd, MoveEnd and others) read that same
 * ActionStr, so it must stay untouched until the step reaches NextStep, which advances the index
 * and schedules the next entry. Positions are shared integers: center slots 0-19 (0-9 upper row),
 * hand slots 0-9 (0-4 upper), 30/31 for the two cemeteries and 100/200 for the two player
 * portraits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Reached through Instance; s_Instance is assigned in the constructor, so Instance returns the
/// most recently constructed BattleMain.
/// </summary>
public class BattleMain : MonoBehaviour {

	/// <summary>
	/// Every card of both decks as received in InitBattle: slots 0-9 from awayCard, 10-19 from
	/// homeCard. FindCardInfoByUID searches these by uID, and entries stay here after being drawn.
	/// </summary>
	public Card[] PAIDUI = new Card[20];
	/// <summary>
	/// UIDs of cards still in each deck, with the same slot layout as PAIDUI. DrawCard zeroes a
	/// slot after drawing from it, and commands 13 and 14 write a UID back, so a zero marks an
	/// empty deck slot.
	/// </summary>
	private uint[] PAIDUIindex = new uint[20];
	
	//1~10为上排，11~20 为下排
	public UISprite[] CemeteryImgs;
	/// <summary>
	/// Element 0 is the portrait addressed as position 100 and element 1 the one addressed as 200;
	/// InitBattle fills 0 from the away data and 1 from the home data.
	/// </summary>
	public PlayerInfoController[] PlayerInfoControllers;
	/// <summary>
	/// Twenty center slots reached through GetCenterCoroller; 0-9 form the upper row and 10-19 the
	/// lower row.
	/// </summary>
	public CenterCardController[] CenterCardControllers;
	/// <summary>
	/// Ten hand slots: 0-4 belong to the upper side and 5-9 to the lower; ChangeButtonType and the
	/// manual-play methods only use 5-9.
	/// </summary>
	public HandCardController[] HandCardControllers;
	/// <summary>
	/// Tween on the card strip; MoveFunction slides it sideways to scroll which five columns are
	/// visible.
	/// </summary>
	public TweenPosition CardTweenPostion;
	/// <summary>
	/// Side counters: 0 upper deck, 1 upper cemetery, 2 lower deck, 3 lower cemetery, 4 round
	/// number. They are kept as text and updated by parsing and rewriting, so each must hold an
	/// integer string before its first update.
	/// </summary>
	public UILabel[] RightText;
	//上区为0，下区为1
	public CemeteryController CemteryMoveContorller;
	public MagicController Magiccontroller;
	/// <summary>
	/// Four magic slots per side: 0-3 from awayMagic and 4-7 from homeMagic, filled in InitBattle
	/// before Magiccontroller.InitMagic runs.
	/// </summary>
	public BattleMagic[] AllMagic = new BattleMagic[8];
	/// <summary>
	/// Elements 0 and 1 are the manual-play buttons and 2 the skip button, as ChangeButtonType
	/// toggles them.
	/// </summary>
	public GameObject[] Buttons;
	/// <summary>
	/// Rightmost column (0-9) of the five columns on screen; the starting value 4 shows columns
	/// 0-4. MoveCamera keeps a target between CenterCardPosIndex-4 and CenterCardPosIndex.
	/// </summary>
	private int CenterCardPosIndex = 4;
	public BattleResultManager BattleResult;
	/// <summary>
	/// Multiplier on every tween length and step delay in this class; larger values slow playback.
	/// For example, 2 makes the gap between steps 0.4 s.
	/// </summary>
	public float BattleSpeed = 1f;
	public GameObject BattleMainPanel;
	/// <summary>
	/// Frame-animation prefab loaded in InitScene and instantiated once per effect.
	/// </summary>
	private GameObject FramAnim;
	#region 坐标
	/// <summary>
	/// Local positions captured in InitScene: 0-19 center slots, 20-29 hand slots, 30/31 cemetery
	/// images, 32/33 portraits.
	/// </summary>
	[HideInInspector]
	public Vector3[] MovePos;
	#endregion
	#region Action队列
	/// <summary>
	/// One ';'-separated command per entry, with the command type in the first field. AnalysisCmd
	/// and EndTrunOfManual append entries; nothing removes them before OnDestroy.
	/// </summary>
	private List<string> ActionCmd = new List<string>(); 
	/// <summary>
	/// Index of the command being played; NextStep increments it before scheduling the next one.
	/// </summary>
	private int PlayActionIndex = 0;
	/// <summary>
	/// Fields of the current command. Many end-of-animation handlers read it again, and it is only
	/// reassigned at the start of PlayBattleAction.
	/// </summary>
	private string[] ActionStr;
	/// <summary>
	/// UIDs in the upper and lower cemetery in arrival order; RefreshCemetery shows the last one.
	/// </summary>
	private List<uint> TopCemtery = new List<uint>(); 
	private List<uint> ButtomCemtery = new List<uint>();
	/// <summary>
	/// Magic skill ids added by command 20 (owner 30 upper, 40 lower);
	/// HaveSkillInMagicSKillListORCardByType counts them as skills of every card on that side.
	/// </summary>
	private List<uint> TopMagicSkill = new List<uint>(); 
	private List<uint> ButtomMagicSkill = new List<uint>();
	#endregion
	#region Trun队列
	/// <summary>
	/// Hand slot to card UID for cards the player placed this turn; ManualCardToHand and
	/// EndTrunOfManual remove the entry again.
	/// </summary>
	private Dictionary<int,uint> ManualOperation = new Dictionary<int, uint>();
	/// <summary>
	/// Number of finished target animations (or, for command 7, HP changes) in the current
	/// multi-target step; the multi-target CardAction resets it.
	/// </summary>
	private int MultiCount = 0;
	/// <summary>
	/// True during the first pass of a command 6 or halo step, when each finishing target gets the
	/// buff numbers; the optional second pass with the buff's own effect runs with it false.
	/// </summary>
	private bool isFirstStep = false;
	/// <summary>
	/// Number of targets of the current halo, counted in AddHoleEffect; MultiActionEnd compares
	/// MultiCount with it to detect the last target.
	/// </summary>
	private int HaloCount = 0;
	/// <summary>
	/// Set when AddHoleEffect finds at least one target; HoleCalculate clears it before every scan.
	/// </summary>
	private bool HaveToHole = false;
	/// <summary>
	/// Target slots of the current halo, padded with -1 up to ten entries; the multi-target
	/// CardAction skips the -1 entries.
	/// </summary>
	private int[] HoleTargetposes;
	#endregion
	/// <summary>
	/// Center slot of the halo card being processed; the scan resumes at HaloIndex+1 in the same
	/// row.
	/// </summary>
	private int HaloIndex = 0;
	/// <summary>
	/// True while the player may place cards by hand; CardToBattleEnd then only hides the loading
	/// circle and does not advance the queue.
	/// </summary>
	private bool IsManual = false;
	private static BattleMain s_Instance;
	/// <summary>
	/// Pause request. NextStep consumes it and sets IswaitNextStep, which holds the queue until
	/// PauseOver.
	/// </summary>
	private bool Ispasuse = false;
	private bool IswaitNextStep = false;
	private GameObject StartAnim;
	/// <summary>
	/// Time.time when Start ran; AnalysisCmd holds playback until one second after it.
	/// </summary>
	private float StartTime = 0f;
	/// <summary>
	/// True while the queue is playing, so further AnalysisCmd calls only append commands instead
	/// of starting a second playback.
	/// </summary>
	private bool isAutoPlay = false;
	public static BattleMain Instance
	{
		get { return s_Instance; }
	}
	public BattleMain()
	{
		 s_Instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		// Positions must be captured before any card moves, because FindPosByIndex reads MovePos.
		InitScene();
		StartTime = Time.time;
		// Only PVE, PVP and Tower send a battle request; any other type requests nothing here.
		switch( main.Instance.GoBattleInfo.type )
		{
		case BattleType.PVE:
			{
				stUserRequestBattleCmd cmd = new stUserRequestBattleCmd();
				cmd.MapID = main.Instance.GoBattleInfo.Battleid;
				NetworkManager.Instance.Send(cmd);
				break;
			}
			
		case BattleType.PVP:
			{
				stUserRequestPvPBattleCmd cmd = new stUserRequestPvPBattleCmd();
				cmd.rank = main.Instance.GoBattleInfo.Battleid;
				NetworkManager.Instance.Send(cmd);
				break;
			}
		case BattleType.Tower:
			{
				// The Tower request carries no battle id, unlike the PVE map id and the PVP rank.
				stUserRequestYqdqBattleCmd cmd = new stUserRequestYqdqBattleCmd();
				NetworkManager.Instance.Send(cmd);
				break;
			}
		default:
			break;
		}
		
	}
	
	/// <summary>
	/// Card controllers are released first, while the arrays still refer to them; only then are
	/// references dropped and the queues emptied.
	/// </summary>
	void OnDestroy()
	{
		foreach (var item in CenterCardControllers) {
			item.Release();
		}
		foreach (var item in HandCardControllers) {
			item.Release();
		}
		CenterCardControllers = null;
		HandCardControllers = null;
		FramAnim = null;	
		CemeteryImgs = null;
		PlayerInfoControllers = null;
		CenterCardControllers = null;
		HandCardControllers = null;
		CardTweenPostion = null;
		RightText = null;
		CemteryMoveContorller = null;
		Magiccontroller = null;
		Buttons = null;
		BattleResult = null;
		BattleMainPanel = null;
		PAIDUI = null;
		AllMagic = null;
		MovePos = null;
		ActionStr = null;
		HoleTargetposes = null;
		StartAnim = null;
		ActionCmd.Clear();
		TopCemtery.Clear();
		ButtomCemtery.Clear();
		TopMagicSkill.Clear();
		ButtomMagicSkill.Clear();
		ManualOperation.Clear();
		ActionCmd = null;
		TopCemtery = null;
		ButtomCemtery = null;
		TopMagicSkill = null;
		ButtomMagicSkill = null;
		ManualOperation = null;
	}
	/// <summary>
	/// 初始化场景
	/// </summary>
	#region 初始化
	public void InitScene()
	{		
		// Thirty card positions plus four extras: the two cemetery images (30, 31) and the two
		// portraits (32, 33).
		MovePos = new Vector3[34];//记录坐标
		// Indices 0-19 come from the center slots and 20-29 from hand slots 0-9.
		for (int i = 0; i < 30; i++) {
			if( i < 20)
				MovePos[i] = GetCenterCoroller(i).gameObject.transform.localPosition;
			else
				MovePos[i] = HandCardControllers[i - 20].gameObject.transform.localPosition;
		}
		MovePos[30] = CemeteryImgs[0].transform.localPosition;
		MovePos[31] = CemeteryImgs[1].transform.localPosition;
		MovePos[32] = PlayerInfoControllers[0].transform.localPosition;
		MovePos[33] = PlayerInfoControllers[1].transform.localPosition;
		RightText[4].text = "0";
		FramAnim = Resources.Load("ScenePrefab/Public/FrameAnim") as GameObject;
		// Buttons[0] is shown unless HelperManager.GettyroID() returns 1.
		if( main.Instance.HelperManager.GettyroID() != 1 )
			Buttons[0].SetActive(true);
	}
	/// <summary>
	/// 整理手牌
	/// 如果手牌有空牌位，则上区移动到下区空牌位置
	/// </summary>
	/// <param name="isTop">上区为true.</param>
	public void ClearCard(bool isTop,CardType cardtype)
	{
		// Maps a side to its index range (center 0-9 or 10-19, hand 0-4 or 5-9) and compacts that
		// range.
		switch( cardtype )
		{
		case CardType.CenterCard:
		{
			if( isTop )
			{
				FindNullCenterCard(0,9,CardType.CenterCard);
			}
			else
			{
				FindNullCenterCard(10,19,CardType.CenterCard);
			}
			break;
		}
		case CardType.HandCard:
		{
			if(isTop)
			{
				FindNullCenterCard(0,4,CardType.HandCard);
			}
			else
			{
				FindNullCenterCard(5,9,CardType.HandCard);
			}
			break;
		}
		default:
			break;
		}
	}
	/// <summary>
	/// 新ClearCard方法，按索引整理卡牌
	/// </summary>
	/// <param name="StartIndex">Start index.</param>
	/// <param name="EndIndex">End index.</param>
	/// <param name="Cardtype">Cardtype.</param>
	public void FindNullCenterCard(int StartIndex,int EndIndex,CardType Cardtype)
	{
		// Closes gaps by pulling, for each empty slot, the nearest occupied slot to its right.
		// Example: range 0-4 with cards in 1 and 3: slot 0 takes slot 1's card, then the now-empty
		// slot 1 takes slot 3's card, so 0 and 1 end up filled. The emptiness test depends on
		// CopyCard blanking the source slot.
		for (int i = StartIndex; i <= EndIndex; i++) {
			if( Cardtype == CardType.CenterCard )
			{
				if( GetCenterCoroller(i).carduid == 0 )
				{
					for (int j = i + 1; j <= EndIndex; j++) {
						if( GetCenterCoroller(j).carduid != 0 )
						{
							CopyCard(j,i,Cardtype);
							// The data is already at slot i, so Move is called on the source
							// controller with the destination index to animate the shift.
							GetCenterCoroller(j).Move(i,ActionType.Clear,false);
							break;
						}
					}
				}
			}
			else if( Cardtype == CardType.HandCard )
			{
				if( HandCardControllers[i].cardid == 0 )
				{
					for (int j = i + 1; j <=  EndIndex; j++) {
						if( HandCardControllers[j].cardid != 0)
						{
							CopyCard(j,i,Cardtype);
							HandCardControllers[j].Move(i,ActionType.Clear,false);
							break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// 复制卡牌信息，动作数值保留
	/// </summary>
	/// <param name="From">From.</param>
	/// <param name="To">To.</param>
	/// <param name="Cardtype">Cardtype.</param>
	public void CopyCard(int From, int To,CardType Cardtype)
	{
		// For center slots it copies card data, current and maximum HP and attack, and buffs; for
		// hand slots it copies the card and its wait count. The source then gets a new blank Card
		// so later scans treat it as empty.
		if( Cardtype == CardType.CenterCard)
		{
			GetCenterCoroller(To).CopyCardInfo(GetCenterCoroller(From).card);
			GetCenterCoroller(To).SetHpATT(GetCenterCoroller(From).CardNOWhp,GetCenterCoroller(From).CardNOWatt,GetCenterCoroller(From).CardMOWMAXhp,GetCenterCoroller(From).CardMOWMAXatt);
			GetCenterCoroller(To).CopyBufferList(GetCenterCoroller(From).BuffList);
			GetCenterCoroller(From).card = new Card();
		}
		else if( Cardtype == CardType.HandCard)
		{
			HandCardControllers[To].CopyCardInfo(HandCardControllers[From].card);
			HandCardControllers[To].SetWaitTrun(HandCardControllers[From].WaitTrun);
			HandCardControllers[From].card = new Card();
		}
	}
	/// <summary>
	/// 根据索引找到此位置坐标
	/// enum:牌堆，手牌，卡片
	/// </summary>
	/// <returns>The by index.</returns>
	public Vector3 FindPosByIndex(int index,CardType Cardtype)
	{
		// Hand slot n maps to MovePos[20+n]; any other card type gives Vector3.zero.
		if(Cardtype == CardType.CenterCard )
		{
			return MovePos[index];
		}
		else if( Cardtype == CardType.HandCard)
		{
			return MovePos[20 + index];
		}
		return Vector3.zero;
	}
	#endregion
	/// <summary>
	/// 显示卡牌
	/// </summary>
	/// <param name="pos">索引</param>
	/// <param name="cardtype">Cardtype.</param>
	#region 卡牌
	public void ShowCard(int pos,CardType cardtype)
	{
		if( cardtype == CardType.CenterCard )
		{
			GetCenterCoroller(pos).ShowCard();
		}
		else if( cardtype == CardType.HandCard )
		{
			HandCardControllers[pos].ShowCard();
		}
	}
	#endregion
	//移动镜头
	#region 镜头
	//返回快速记录
	public bool MoveCamera(int CenterPos)
	{
		// Returns true only when it starts a scroll; callers then wait 0.1*BattleSpeed, which is
		// the scroll tween's length, before acting on the target. Positions above 20 (portraits,
		// cemeteries) never scroll.
		if( CenterPos > 20 )
			return false;
		// Both rows share the same columns, so lower slots 10-19 are treated as columns 0-9.
		if(CenterPos > 9)
			CenterPos -= 10;
		// Target right of the view: the strip shifts left by the gap. Example: with the view at
		// 0-4 (index 4) and target 7, MoveFunction(-3) runs and the view becomes 3-7.
		if ( CenterPos > CenterCardPosIndex )
		{
			MoveFunction(CenterCardPosIndex - CenterPos);
			CenterCardPosIndex = CenterPos;
			return true;
		}
		else if(CenterPos < CenterCardPosIndex - 4)
		{
			// Target left of the view: the strip shifts right. Example: with the view at 3-7 and
			// target 1, MoveFunction(2) runs and the view becomes 1-5.
			MoveFunction(CenterCardPosIndex - 4 - CenterPos);
			CenterCardPosIndex = CenterPos + 4;
			return true;
		}
		// Target already visible: no scroll, and callers act at once.
		return false;
	}
	public void MoveFunction(int x)
	{
		// Each column is 127 units wide, so x = -3 moves the strip 381 units left. The tween lasts
		// 0.1*BattleSpeed, the same delay callers wait after MoveCamera returns true.
		CardTweenPostion.from = CardTweenPostion.gameObject.transform.localPosition;
		CardTweenPostion.to = CardTweenPostion.gameObject.transform.localPosition + new Vector3(x * 127,0,0);
		CardTweenPostion.duration = 0.1f * BattleSpeed;
		CardTweenPostion.Reset();
		CardTweenPostion.Play(true);
	}
	#endregion
	#region ActionCreate
	/// <summary>
	/// 抽牌
	/// </summary>
	/// <param name="Index">Index.</param>
	/// <param name="HandPos">Hand pos.</param>
	public void DrawCard(int Index,int HandPos)
	{
		// Index is a PAIDUI/PAIDUIindex slot: 0-9 lowers the upper deck counter and 10-19 the
		// lower one.
		if( Index < 10)
		{
			RightText[0].text = (int.Parse(RightText[0].text) - 1).ToString();
		}
		else
		{
			RightText[2].text = (int.Parse(RightText[2].text) - 1).ToString();
		}
		// An unknown card id ends playback through ShowBattleResult and is logged; the draw below
		// still runs after that.
		if(!ConfigManager.Instance.CardAttributeDic.ContainsKey(FindCardInfoByUID(PAIDUIindex[Index]).cardID) )
		{
			ShowBattleResult();
			Debug.LogError(Index + "|" + HandPos + "|" + FindCardInfoByUID(PAIDUIindex[Index]).cardID + "|" + FindCardInfoByUID(PAIDUIindex[Index]).uID);
		}
		HandCardControllers[HandPos].DarwCard(FindCardInfoByUID(PAIDUIindex[Index]));
		// Empties the deck slot so commands 13 and 14 can fill it again.
		PAIDUIindex[Index] = 0;
	}
	//再生
	public void Rebirth(Card Rebirthcard,int HandPos)
	{
		HandCardControllers[HandPos].Rebirth(Rebirthcard);
	}
	/// <summary>
	/// 卡牌从身上移动到战斗位置
	/// </summary>
	/// <param name="HandPos">Hand pos.</param>
	/// <param name="CenterPos">Center pos.</param>
	public void CardToCenter(int HandPos,int CenterPos)
	{
		// x and y are offsets for CardToBattle. y is +20 for upper-hand cards and -20 for lower
		// ones; x is -30, 0 or +30 depending on whether the hand slot lies left of, under or right
		// of the target's on-screen column.
		int x = 0;
		int y = 0;
		if( HandPos < 5 )
		{
			y = 20;
			// CenterPos - CenterCardPosIndex + 4 is the target's on-screen column (0-4). Example:
			// with the view at 0-4, hand slot 2 and target 3 give column 3, so x = -30.
			if (HandPos < CenterPos - CenterCardPosIndex + 4)
			{
				x = -30;
			}
			else if( HandPos == CenterPos - CenterCardPosIndex + 4)
			{
				x = 0;
			}
			else
			{
				x = 30;
			}
		}
		else
		{
			y = -20;
			// For the lower row the column is (CenterPos-10) - CenterCardPosIndex + 4, written
			// here as CenterPos - CenterCardPosIndex - 6, and it is compared with the lower-hand
			// slot HandPos-5.
			if (HandPos - 5 < CenterPos - CenterCardPosIndex - 6)
			{
				x = -30;
			}
			else if( HandPos - 5 == CenterPos - CenterCardPosIndex - 6)
			{
				x = 0;
			}
			else
			{
				x = 30;
			}
			
		}
		// The offsets use the view as it was before scrolling; when a scroll starts, the copy and
		// move wait for the 0.1*BattleSpeed tween.
		if( MoveCamera(CenterPos) )
		{
		UnityTimer.Start(this,0.1f * BattleSpeed,delegate() {
				GetCenterCoroller(CenterPos).CopyCardInfo(HandCardControllers[HandPos].card);
				GetCenterCoroller(CenterPos).CardToBattle(x,y);
			});
			
		}
		else
		{
			GetCenterCoroller(CenterPos).CopyCardInfo(HandCardControllers[HandPos].card);
			GetCenterCoroller(CenterPos).CardToBattle(x,y);
		}
		
	}
	//Tween：卡牌移动到战斗位置完成
	public void CardToBattleEnd(int index)
	{
		// In manual play ManualCardToBattle started this move, so the queue does not advance. In
		// replay, ActionStr[1] is command 2's hand slot, and that slot is hidden before moving on.
		if(IsManual)
			main.Instance.LoadingCircle(false);
		else
		{
			HandCardControllers[int.Parse(ActionStr[1])].HideCard();
			NextStep();
		}
	}
	/// <summary>
	/// 执行动作
	/// </summary>
	/// <param name="ATpos">Position.</param>
	/// <param name="Action">Action: 100000~120000,0.</param>
	/// <param name="Targetpos">Targetpos.</param>
	public void CardAction(int ATpos,int Action,int Targetpos)
	{
		// The attacker lunges, the view scrolls to the target if needed, and effect Action plays
		// on the target as a DamageAttack animation; after a scroll the effect waits for the
		// tween.
		AttackShow(ATpos);// 卡牌出手
		if( MoveCamera(Targetpos) )
		{
			UnityTimer.Start(this,0.1f * BattleSpeed,delegate () {
				CreateAnimation(Targetpos,Action,ActionType.DamageAttack);
			});
		}
		else
		{
			CreateAnimation(Targetpos,Action,ActionType.DamageAttack);
		}
	}
	/// <summary>
	/// 动作动画显示
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Action">包含额外动画 例如：玩家头像（100，200），手牌牌库，下区牌库</param>
	/// <param name="type">Type.</param>
	public void CreateAnimation(int pos,int Action,ActionType type)
	{
		// An unknown effect id ends playback through ShowBattleResult, and no object is created.
		if( !ConfigManager.Instance.EffectDataDic.ContainsKey((uint)Action) )
		{
			ShowBattleResult();
			Debug.LogError("the Effect:" + Action + ", do not in Xml");
			return ;
		}
		EffectData theaction  = ConfigManager.Instance.EffectDataDic[(uint)Action];
		GameObject go = Instantiate(FramAnim) as GameObject;
		// Positions 100 and 200 are parented to the portraits, 30/31 to the cemetery mover's
		// parent and anything else to a center slot (GetCenterCoroller gives null outside 0-19).
		if( pos == 100 )
		{
			go.transform.parent = PlayerInfoControllers[0].gameObject.transform;
		}
		else if( pos == 200 )
		{
			go.transform.parent = PlayerInfoControllers[1].gameObject.transform;
		}
		else if( pos == 30 || pos == 31)
		{
			go.transform.parent = CemteryMoveContorller.transform.parent;
		}
		else
		{
			go.transform.parent = GetCenterCoroller(pos).gameObject.transform;
			// A buff record is attached only for a Buffer animation of command 5 or a MultiAction
			// animation of commands 6 or 19, and only when the effect id is also a buff id. &&
			// binds tighter than ||, so the first clause reads as (Buffer && type 5).
			if( type == ActionType.Buffer && int.Parse(ActionStr[0]) == 5 || (type == ActionType.MultiAction && int.Parse(ActionStr[0]) == 6) || (type == ActionType.MultiAction && int.Parse(ActionStr[0]) == 19) )
			{
				if( ConfigManager.Instance.BuffDataDic.ContainsKey((uint)Action) )
				{
					BuffData newbuff = new BuffData();
					newbuff.buffid = ConfigManager.Instance.BuffDataDic[(uint)Action].buffid;
					newbuff.lastround = ConfigManager.Instance.BuffDataDic[(uint)Action].lastround;
					newbuff.bufftype = ConfigManager.Instance.BuffDataDic[(uint)Action].bufftype;
					newbuff.value = ConfigManager.Instance.BuffDataDic[(uint)Action].value;
					// Only looping effects are stored on the buff; one-shot effects are not.
					if(theaction.isloop)
					{
						newbuff.bufferobj = go;
					}
					// In this overload the buff's source is the target card itself; the Frompos
					// overload records the acting card instead.
					newbuff.FromUID = GetCenterCoroller(pos).carduid;
					GetCenterCoroller(pos).AddBuff(newbuff);
				}
			}
			else if( type == ActionType.Buffer && int.Parse(ActionStr[0]) == 18 )
			{
				// Command 18 builds a fixed one-round buff (id 999, type 5) whose value is the
				// attack change in ActionStr[3]; BuffEffect treats type 5 as added attack.
				BuffData newbuff = new BuffData();
				newbuff.buffid = 999;
				newbuff.lastround = 1;
				newbuff.bufftype = 5;
				newbuff.value = uint.Parse(ActionStr[3]);
				if(theaction.isloop)
				{
					newbuff.bufferobj = go;
				}
				newbuff.FromUID = GetCenterCoroller(pos).carduid;
				GetCenterCoroller(pos).AddBuff(newbuff);
			}
		}
		go.name = pos.ToString() + "|" + Action.ToString();
		// Cemetery effects take the mover's local x and y with z -3; all others are centered on
		// their parent with z -4.
		if( pos == 30 || pos == 31)
		{
			go.transform.localPosition = new Vector3(CemteryMoveContorller.transform.localPosition.x,CemteryMoveContorller.transform.localPosition.y,-3);
		}
		else
		{
			go.transform.localPosition = new Vector3(0,0,-4);
		}
		go.transform.localScale = new Vector3(120,180,1);
		// Looping effects play in Loop mode and others stop on their last frame (StayEnd); both
		// modes receive the callback name from FindFunction.
		if( !theaction.isloop )
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.StayEnd,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
		else
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.Loop,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
	}
	/// <summary>
	/// 动作动画显示
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Action">Action: .</param>
	/// <param name="type">Type.</param>
	public void CreateAnimation(int pos,int Action,ActionType type,int Frompos)
	{
		// Same as the overload above, except that buffs record Frompos's card as their source and
		// positions 30/31 get no separate placement.
		if( !ConfigManager.Instance.EffectDataDic.ContainsKey((uint)Action) )
		{
			ShowBattleResult();
			Debug.LogError("the Effect:" + Action + ", do not in Xml");
			return ;
		}
		EffectData theaction  = ConfigManager.Instance.EffectDataDic[(uint)Action];
		GameObject go = Instantiate(FramAnim) as GameObject;
		if( pos == 100 )
		{
			go.transform.parent = PlayerInfoControllers[0].gameObject.transform;
		}
		else if( pos == 200 )
		{
			go.transform.parent = PlayerInfoControllers[1].gameObject.transform;
		}
		else
		{
			go.transform.parent = GetCenterCoroller(pos).gameObject.transform;
			if( type == ActionType.Buffer && int.Parse(ActionStr[0]) == 5 || (type == ActionType.MultiAction && int.Parse(ActionStr[0]) == 6) || (type == ActionType.MultiAction && int.Parse(ActionStr[0]) == 19) )
			{
				if( ConfigManager.Instance.BuffDataDic.ContainsKey((uint)Action) )
				{
					BuffData newbuff = new BuffData();
					newbuff.buffid = ConfigManager.Instance.BuffDataDic[(uint)Action].buffid;
					newbuff.lastround = ConfigManager.Instance.BuffDataDic[(uint)Action].lastround;
					newbuff.bufftype = ConfigManager.Instance.BuffDataDic[(uint)Action].bufftype;
					newbuff.value = ConfigManager.Instance.BuffDataDic[(uint)Action].value;
					if(theaction.isloop)
					{
						newbuff.bufferobj = go;
					}
					newbuff.FromUID = GetCenterCoroller(Frompos).carduid;
					GetCenterCoroller(pos).AddBuff(newbuff);
				}
			}
			else if( type == ActionType.Buffer && int.Parse(ActionStr[0]) == 18 )
			{
				BuffData newbuff = new BuffData();
				newbuff.buffid = 999;
				newbuff.lastround = 1;
				newbuff.bufftype = 5;
				newbuff.value = uint.Parse(ActionStr[3]);
				if(theaction.isloop)
				{
					newbuff.bufferobj = go;
				}
				newbuff.FromUID = GetCenterCoroller(Frompos).carduid;
				GetCenterCoroller(pos).AddBuff(newbuff);
			}
		}
		// The name pos|Action|Frompos has the three fields that MultiActionEnd splits on '|' and
		// uses as target slot, effect id and acting slot.
		go.name = pos.ToString() + "|" + Action.ToString() + "|" + Frompos.ToString();
		go.transform.localPosition = new Vector3(0,0,-4);
		go.transform.localScale = new Vector3(120,180,1);
		if( !theaction.isloop )
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.StayEnd,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
		else
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.Loop,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
	}
	/// <summary>
	/// 动作动画显示
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Action">为100000有伤害动作的.</param>
	/// <param name="type">Type.</param>
	public void CreateHandAnimation(int pos,int Action,ActionType type)
	{
		// Plays an effect on hand slot pos; unlike CreateAnimation it never attaches buffs.
		if( !ConfigManager.Instance.EffectDataDic.ContainsKey((uint)Action) )
		{
			ShowBattleResult();
			Debug.LogError("the Effect:" + Action + ", do not in Xml");
			return ;
		}
		EffectData theaction  = ConfigManager.Instance.EffectDataDic[(uint)Action];
		GameObject go = Instantiate(FramAnim) as GameObject;
		go.transform.parent = HandCardControllers[pos].gameObject.transform;
		go.name = pos.ToString() + "|" + Action.ToString();
		go.transform.localPosition = new Vector3(0,0,-4);
		go.transform.localScale = new Vector3(120,180,1);
		if( !theaction.isloop )
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.StayEnd,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
		else
		{
			go.GetComponent<FramAnimController>().SetAnimationState(FrameAnimMode.Loop,theaction.effectname,(int)theaction.fps,go.gameObject,FindFunction(type));
		}
	}
	/// <summary>
	/// 攻击结束，出现攻击数字动画
	/// </summary>
	public void AttackEnd()
	{
		// The attacker returns to rest, then a reaction is chosen before the HP change. ParryEnd,
		// IceParryEnd and CounterattackEnd continue the same chain, so one hit can show parry, ice
		// parry and counterattack in turn before the HP changes.
		ResetShow(int.Parse(ActionStr[1]));
		//0;100000,1,60000
		//1;攻击牌的索引位置，化学动画ID
		//2;受击牌的索引位置，掉血量
		//9;100000,1,60000,1
		//1:攻击牌的索引位置，化学动画ID
		//2:受击牌的索引位置，掉血量
		if( int.Parse(ActionStr[0]) == 8) //是物理攻击
		{
			if( int.Parse(ActionStr[1]) < 20 ) //使用物理攻击的位置在战斗区域
				GetCenterCoroller(int.Parse(ActionStr[1])).DeLTempAtt(); //删除临时攻击力
			// Dodge (skill type 1) needs the target's HP to already equal the reported value,
			// meaning nothing was lost, and an attacker without skill type 9, which also blocks
			// ice parry.
			if(GetCenterCoroller(int.Parse(ActionStr[2])).CardNOWhp == uint.Parse(ActionStr[3]) && HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),1) && !HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[1])).card ,int.Parse(ActionStr[1]),9) )
			{						
					CreateAnimation(int.Parse(ActionStr[2]),138001,ActionType.Dodge);				
			}
			else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),2) )
			{
				CreateAnimation(int.Parse(ActionStr[2]),122001,ActionType.Parry);
			}
			else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),3) && !HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[1])).card ,int.Parse(ActionStr[1]),9))
			{
				CreateAnimation(int.Parse(ActionStr[2]),121001,ActionType.IceParry);
			}
			else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),4) && int.Parse(ActionStr[1]) < 20 )
			{
				// Counterattack is played only against an attacker on the board (slot below 20).
				CreateAnimation(int.Parse(ActionStr[2]),103001,ActionType.Counterattack);
			}
			else
			{
				CreateHpChangedValue(int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
			}
		}
		//0;100000,1,60000
		//1;攻击牌的索引位置，化学动画ID
		//2;受击牌的索引位置，掉血量
		else if( int.Parse(ActionStr[0]) == 9) //是技能攻击
		{
			// Command 9 carries the new HP in field 4, because field 3 holds its effect id.
			CreateHpChangedValue(int.Parse(ActionStr[2]),int.Parse(ActionStr[4]));
		}
		else if( int.Parse(ActionStr[0]) == 4 || int.Parse(ActionStr[0]) == 5) //使用技能攻击,使用Buffer技能
		{
			// Commands 4 and 5 name the target in field 3 and the new HP in field 4. Immune (skill
			// type 6) needs unchanged HP, and mana burn (10) needs an attacker on the board.
			if(GetCenterCoroller(int.Parse(ActionStr[3])).CardNOWhp == uint.Parse(ActionStr[4]) && HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[3])).card ,int.Parse(ActionStr[3]),6))
			{						
				CreateAnimation(int.Parse(ActionStr[3]),141001,ActionType.Immune);				
			}
			else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[3])).card ,int.Parse(ActionStr[3]),10) && int.Parse(ActionStr[1]) < 20 )
			{
				CreateAnimation(int.Parse(ActionStr[3]),153001,ActionType.ManaBurn);
			}
			else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[3])).card ,int.Parse(ActionStr[3]),5))
			{
				CreateAnimation(int.Parse(ActionStr[3]),152001,ActionType.MagicParry);
			}
			else
			{
				CreateHpChangedValue(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]));
			}
		}
	}
	/// <summary>
	/// 数值掉血增加的动画
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Value">Value.</param>
	public  void CreateHpChangedValue(int pos,int Value)
	{
		// Value is the new absolute HP; the popup shows the difference from the current HP.
		// Example: a card at 60 given Value 34 shows -26 with the damage prefab, and Value 70
		// shows +10 with the heal prefab.
		GameObject AnimObj;
		int changedValue = 0;
		if(pos == 100)
		{
			changedValue = Value - (int)PlayerInfoControllers[0].PlayerHp;
			// HP unchanged: no popup, and the step continues at once through HpChangeEnd.
			if( changedValue == 0 )
			{
				HpChangeEnd(); 
				return;
			}
			PlayerInfoControllers[0].ChangeHp(Value);
		}
		else if( pos == 200 )
		{
			changedValue = Value - (int)PlayerInfoControllers[1].PlayerHp;
			if( changedValue == 0 )
			{
				HpChangeEnd(); 
				return;
			}
			PlayerInfoControllers[1].ChangeHp(Value);
		}
		else
		{
			changedValue = Value - (int)GetCenterCoroller(pos).CardNOWhp;
			// Center cards play their hit reaction even when their HP does not change.
			GetCenterCoroller(pos).BeHit();
			if( changedValue == 0 )
			{
				HpChangeEnd(); 
				return;
			}
			GetCenterCoroller(pos).HpChanged(Value);
		}
		if( changedValue < 0 )
		{
			AnimObj = Resources.Load("ScenePrefab/Scene2_Battle/HPDamageValue") as GameObject;
		}
		else
		{
			AnimObj = Resources.Load("ScenePrefab/Scene2_Battle/HPAddValue") as GameObject;
		}
		GameObject go = Instantiate(AnimObj) as GameObject;
		if( pos == 100)
		{
			go.transform.parent = PlayerInfoControllers[0].gameObject.transform;
		}
		else if( pos == 200 )
		{
			go.transform.parent = PlayerInfoControllers[1].gameObject.transform;
		}
		else
		{
			go.transform.parent = GetCenterCoroller(pos).gameObject.transform;
		}
		go.transform.localPosition = new Vector3(0,0,-5);
		go.transform.localScale = new Vector3(32,32,1);
		go.name = pos.ToString() + "|" + Value.ToString();
		if( changedValue < 0 )
		{
			go.GetComponent<UILabel>().text = changedValue.ToString();
		}
		else
		{
			go.GetComponent<UILabel>().text = "+" + changedValue.ToString();
		}
		// The popup's tween reports back to this object, and CallWhenFinishedToChangeHp destroys
		// the popup.
		go.GetComponent<TweenPosition>().eventReceiver = this.gameObject;
		go.GetComponent<TweenPosition>().callWhenFinished = "CallWhenFinishedToChangeHp";
	}
	/// <summary>
	/// 数值变化动作结束
	/// </summary>
	/// <param name="obj">Object.</param>
	public void CallWhenFinishedToChangeHp(GameObject obj)
	{
		DestroyObject(obj);
	}
	/// <summary>
	/// 闪避动作结束
	/// </summary>
	public void DodgeEnd()
	{
		// A dodge skips the HP change completely.
		NextStep();
	}
	/// <summary>
	/// Parry动作结束
	/// </summary>
	public void ParryEnd()
	{
		// After a parry the chain goes on to ice parry, counterattack or the HP change, under the
		// same conditions AttackEnd uses.
		if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),3) && !HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[1])).card ,int.Parse(ActionStr[1]),9))
		{
			CreateAnimation(int.Parse(ActionStr[2]),121001,ActionType.IceParry);
		}
		else if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),4) && int.Parse(ActionStr[1]) < 20 )
		{
			CreateAnimation(int.Parse(ActionStr[2]),103001,ActionType.Counterattack);
		}
		else
		{
			CreateHpChangedValue(int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
		}
	}
	/// <summary>
	/// IceParry动作结束
	/// </summary>
	public void IceParryEnd()
	{
		// After an ice parry only counterattack or the HP change remain.
		if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[2])).card ,int.Parse(ActionStr[2]),4) &&  int.Parse(ActionStr[1]) < 20 )
		{
			CreateAnimation(int.Parse(ActionStr[2]),103001,ActionType.Counterattack);
		}
		else
		{
			CreateHpChangedValue(int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
		}
	}
	/// <summary>
	/// Counterattack动作结束
	/// </summary>
	public void CounterattackEnd()
	{
		CreateHpChangedValue(int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
	}
	/// <summary>
	/// 魔法减伤动作结束
	/// </summary>
	public void MagicParryEnd()
	{
		// Magic parry and mana burn both end with the HP change of the target in field 3, using
		// the value in field 4.
		CreateHpChangedValue(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]));
	}
	/// <summary>
	/// ManaBurn动作结束
	/// </summary>
	public void ManaBurnEnd()
	{
		CreateHpChangedValue(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]));
	}
	/// <summary>
	/// Immune动作结束
	/// </summary>
	public void ImmuneEnd()
	{
		// After immunity the chain can still play mana burn when the attacker is on the board.
		if( HaveSkillInMagicSKillListORCardByType( GetCenterCoroller(int.Parse(ActionStr[3])).card ,int.Parse(ActionStr[3]),10) && int.Parse(ActionStr[1]) < 20)
		{
			CreateAnimation(int.Parse(ActionStr[3]),153001,ActionType.ManaBurn);
		}
		else
		{
			CreateHpChangedValue(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]));
		}
	}
	/// <summary>
	/// 血量变化动作结束
	/// </summary>
	public void HpChangeEnd()
	{
		// Decides how a step continues after its HP change: 5 adds its buff, 7 counts towards all
		// its targets, 19 leaves advancing to the halo chain in MultiActionEnd, and 4, 8, 9 and 11
		// advance. No other type advances from here.
		if( int.Parse(ActionStr[0]) == 5) //5;使用技能触发Buffer;索引
		{
			// Field 5 is the target UID and field 6 the buff id.
			AddBuff(FindIndexByUID(uint.Parse(ActionStr[5])),int.Parse(ActionStr[6]));
		}
		else if( int.Parse(ActionStr[0]) == 7) //7;连续触发数字上升;161,34;181,36;188,44
		{
			MultiAddHp();
		}
		else if( int.Parse(ActionStr[0]) == 19)
		{
			return;
		}
		else if( int.Parse(ActionStr[0]) == 4 || int.Parse(ActionStr[0]) == 9 || int.Parse(ActionStr[0]) == 8 || int.Parse(ActionStr[0]) == 11)
		{
			NextStep();
		}
	}
	/// <summary>
	/// 添加Buffers
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="buffid">Buffer.</param>
	public void AddBuff(int pos,int buffid)
	{
		// Plays the buff effect on pos, then applies the buff numbers. BuffEffect takes its target
		// and buff from ActionStr fields 5 and 6, so they match pos and buffid only when
		// HpChangeEnd is the caller.
		CreateAnimation(pos,buffid,ActionType.Buffer);
		BuffEffect(FindIndexByUID(uint.Parse(ActionStr[5])),ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[6])],true);
	}
	/// <summary>
	/// 增加Buff动作结束
	/// </summary>
	public void AddBuffEnd()
	{
		switch( int.Parse(ActionStr[0]) )
		{
		// Command 18 does not advance here; AttChangeEnd advances it.
		case 18: //18;1000165;999;1;	1000165的卡牌攻击力临时增加1
			int pos = FindIndexByUID(uint.Parse(ActionStr[1]));
			GetCenterCoroller(pos).AttChanged((int)GetCenterCoroller(pos).CardNOWatt + int.Parse(ActionStr[3]));
			break;
		case 5://暂无动作
			NextStep();
			break;
		default:
			NextStep();
			break;
	}
}
	#endregion
	#region 连续攻击动作
	/// <summary>
	/// 多重攻击
	/// </summary>
	/// <param name="ATpos">Position.</param>
	/// <param name="Action">Action: .</param>
	/// <param name="Targetposes">Targetposes.</param>
	public void CardAction(int ATpos,int Action,int[] Targetposes)
	{
		// Resets the count MultiActionEnd uses to recognise the last finished target.
		MultiCount = 0;
		AttackShow(ATpos);//让发动动作的卡牌冲锋
		foreach (int targetpos in Targetposes) {
			// Negative entries are the -1 padding of HoleTargetposes.
			if( targetpos >= 0)
				CreateAnimation(targetpos,Action,ActionType.MultiAction,ATpos); //创建这个卡的被攻击动画
		}
	}
	/// <summary>
	/// 触发动作结束
	/// </summary>
	/// <param name="BuffData">谁发动的|技能ID|发动技能卡的索引.</param>
	public void MultiActionEnd(string BuffData)
	{
		// Called once per finished target animation. tempstr is split like the pos|Action|Frompos
		// name CreateAnimation gives: [0] serves as the target slot, [1] as the skill id and [2]
		// as the acting slot.
		string[] tempstr = BuffData.Split('|');
		MultiCount ++; //受到影响个数+1
		// A copy taken before case 7 can reset MultiCount.
		int tempCount = MultiCount; //暂定本受到影响的个数
		switch( int.Parse(ActionStr[0]) )
		{
		case 19:  ////19;触发大量动作动画:动画ID;动作者
		    //0;动作类型标示:19
			//1;发动动是者(BUFF类型)
			//2;发动技能
			//3;发动技能卡的索引
			if(isFirstStep)
			{
				// First halo pass: this target gets the numbers of the halo skill's buff.
				if(ConfigManager.Instance.BuffDataDic.ContainsKey(ConfigManager.Instance.SkillDataDic[uint.Parse(tempstr[1])].buffid) )//tempstr[1]人身上的BUFFID
				{
					BuffEffect(int.Parse(tempstr[0]),ConfigManager.Instance.BuffDataDic[ConfigManager.Instance.SkillDataDic[uint.Parse(tempstr[1])].buffid],true);
				}
				else
				{
					ShowBattleResult();
					Debug.LogError("the buff not in XML buffid:" + ConfigManager.Instance.SkillDataDic[uint.Parse(tempstr[1])].buffid);
				}
				// After the last halo target: if the buff has its own effect, a second pass plays
				// it; otherwise the acting card returns to rest and the scan continues at the next
				// slot of the same row, or the step advances when the row is finished.
				if( tempCount == HaloCount ) //tempCount=HaloCount 则本受到影响的个数= HaloCount影响总个数
				{
					isFirstStep = false;
					if( ConfigManager.Instance.EffectDataDic.ContainsKey(ConfigManager.Instance.SkillDataDic[uint.Parse(tempstr[1])].buffid) )
					{
						CardAction(int.Parse(tempstr[2]),(int)ConfigManager.Instance.SkillDataDic[uint.Parse(tempstr[1])].buffid,HoleTargetposes);//tempstr[2]造成这个光环的卡牌位置，且带有特效
					}
					else
					{
						ResetShow(int.Parse(tempstr[2])); //卡牌返回原位置
						if(HaloIndex < 10)//上半场卡牌位置
						{
							if(HaloIndex + 1 < 10) //下个位置上半场卡片
							{
								HoleCalculate( HaloIndex + 1 ); //看其身上带不带光环，有就加上
							}
							else
							{
								NextStep(); //进行下一步（动画）
							}
						}
						else //下下半场位置
						{
							if(HaloIndex + 1 <20 ) //下一个位置系在下半场范围内
							{
								HoleCalculate( HaloIndex + 1 );
							}
							else
							{
								NextStep();
							}
						}
					}
				}
			}
			else if( tempCount == HaloCount )
			{
				// Second halo pass finished: the halo card returns to rest and the scan continues
				// as in the first pass.
				ResetShow(int.Parse(tempstr[2]));
				if( HaloIndex < 10 )
				{
					if( HaloIndex+1 < 10 )
					{
						HoleCalculate( HaloIndex + 1 );
					}
					else
					{
						NextStep();
					}
				}
				else
				{
					if( HaloIndex + 1 <20 )
					{
						HoleCalculate( HaloIndex + 1 );
					}
					else
					{
						NextStep();
					}
				}
			}
			break;
		case 6: // //6;多重攻击卡牌动作;索引#多重攻击卡牌动作;动画ID;被攻击牌索引;索引;索引...;索引
			//0;动作类型标志:6
			//1;多重攻击卡牌索引
			//2;多重攻击卡牌动作ID
			//3:Buff的ID
			//第4个开始：被攻击牌索引
			
			if( isFirstStep )
			{
				// First pass of command 6: this target gets the numbers of the buff in field 3.
				if( ConfigManager.Instance.BuffDataDic.ContainsKey(uint.Parse(ActionStr[3])) )
				{
					BuffEffect(int.Parse(tempstr[0]),ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])],true);
				}
				else
				{
					ShowBattleResult();
					Debug.LogError("the buff not in XML buffid:" + uint.Parse(ActionStr[3]));
				}
				///ActionStrp[0] = 6 6;多重攻击卡牌动作;索引#多重攻击卡牌动作;动画ID;被攻击牌索引;索引;索引...;索引
				if( MultiCount == ActionStr.Length - 4 ) 
				{
					isFirstStep = false;				
					// With an effect, the second pass attaches the buff through CreateAnimation's
					// MultiAction branch, where Action is now the buff id. Without one, the loop
					// below attaches copies directly and the step ends.
					if( ConfigManager.Instance.EffectDataDic.ContainsKey(uint.Parse(ActionStr[3])) )
					{
						int[] Targhtposes = new int[ActionStr.Length - 4];
						for (int i = 0; i < Targhtposes.Length; i++) {
							Targhtposes[i] = int.Parse(ActionStr[i + 4]);							
						}			
						CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[3]),Targhtposes);
					}
					else
					{
						int[] Targhtposes = new int[ActionStr.Length - 4];
						for (int i = 0; i < Targhtposes.Length; i++) {						
							Targhtposes[i] = int.Parse(ActionStr[i + 4]);							
						}
						for (int i = 0; i < Targhtposes.Length; i++) {
							BuffData newbuff = new BuffData();
							newbuff.buffid = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])].buffid;
							newbuff.lastround = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])].lastround;
							newbuff.bufftype = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])].bufftype;
							newbuff.value = ConfigManager.Instance.BuffDataDic[uint.Parse(ActionStr[3])].value;
							newbuff.FromUID = GetCenterCoroller(int.Parse(ActionStr[1])).carduid;
							GetCenterCoroller(Targhtposes[i]).AddBuff(newbuff);
						}
						ResetShow(int.Parse(ActionStr[1]));
						NextStep();
					}					
				}
			}
			else
			{
				// Second pass of command 6 finished for every target.
				if( MultiCount == ActionStr.Length - 4 )
				{
					ResetShow(int.Parse(ActionStr[1]));
					NextStep();
				}
			}
			break;
		// Fields 3 onward are slot,newHP pairs, one per target, and the n-th finished animation
		// uses field n+2. Example: for 7;2;300;12,40;13,25 the first end sets slot 12 to 40 and
		// the second sets slot 13 to 25.
		case 7://7;连续触发数字上升;161,34;181,36;188,44
			//索引,掉血量
			string[] TempStr = ActionStr[tempCount + 2].Split(',');
			// After the last animation MultiCount restarts at 0, so MultiAddHp can count the HP
			// changes that follow.
			if( MultiCount == ActionStr.Length - 3 )
			{
				MultiCount = 0;
			}
			// Scroll to the target first if it is off screen.
			if( MoveCamera(int.Parse(TempStr[0])) )
			{
				UnityTimer.Start(this,0.1f * BattleSpeed,delegate () {
					CreateHpChangedValue(int.Parse(TempStr[0]),int.Parse(TempStr[1]));
				});
			}
			else
			{
				CreateHpChangedValue(int.Parse(TempStr[0]),int.Parse(TempStr[1]));
			}
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// 全体加血
	/// </summary>
	public void MultiAddHp()
	{
		// Called once per finished HP change of command 7; when the count reaches ActionStr.Length
		// - 3, the attacker returns to rest and the step advances. With two targets, the second
		// call reaches 2 and advances.
		MultiCount ++;
		if( MultiCount == ActionStr.Length - 3 )
		{
			ResetShow(int.Parse(ActionStr[1]));
			NextStep();
			return;
		}
	}
	#endregion
	/// <summary>
	/// 切换回合：手牌全体-1，清理双方手牌和上下战区空牌
	/// </summary>
	#region 战场逻辑
	public void TrunOver()
	{
		// Both hands and both rows are compacted before the remaining cards count down their waits
		// and buff rounds.
		ClearCard(true,CardType.HandCard);
		ClearCard(false,CardType.HandCard);
		ClearCard(true,CardType.CenterCard);
		ClearCard(false,CardType.CenterCard);
		RightText[4].text = (int.Parse(RightText[4].text) + 1).ToString();
		// Only occupied slots count down.
		foreach (HandCardController card in HandCardControllers) {
			if( card.cardid != 0 )
			{
				card.WaitTrunCount();
			}
		}
		foreach (CenterCardController item in CenterCardControllers) {
			if( item.carduid != 0)
			{
				item.BuffNextRound();
			}
		}
		// Advances after a fixed 0.1*BattleSpeed delay, not through an animation callback.
		UnityTimer.Start(this,0.1f * BattleSpeed,delegate() {
				NextStep();
			});
	}
	/// <summary>
	/// 增加临时攻击
	/// </summary>
	/// <param name="carduid">Carduid.</param>
	/// <param name="Action">Action.</param>
	/// <param name="changeatt">Changeatt.</param>
	public void AddTempAtt(uint carduid,uint Action,uint changeatt)
	{
		// The card is located by UID, and the Buffer animation records it as its own source; the
		// attack change itself is applied later in AddBuffEnd from ActionStr[3].
		int pos = FindIndexByUID(carduid);
		AttackShow(pos);//攻击准备动画
		CreateAnimation(pos,(int)Action,ActionType.Buffer,pos);
	}
	/// <summary>
	/// Only command 18 advances here; command 10 does nothing.
	/// </summary>
	public void AttChangeEnd()
	{
		if( int.Parse(ActionStr[0]) == 18 ) // 18;1000165;999;1;	1000165的卡牌攻击力临时增加1
		{
			NextStep();
		}
		else if( int.Parse(ActionStr[0]) == 10 )
		{
		}
	}
	#endregion
	#region 卡牌动作
	/// <summary>
	/// 卡牌攻击准备
	/// </summary>
	/// <param name="pos">Position.</param>
	public void AttackShow(int pos)
	{
		// Only board cards lunge; positions 20 and above (hand, cemeteries, portraits) are
		// ignored.
		if (pos < 20) {
			if( MoveCamera(pos) )
			{
				UnityTimer.Start(this,0.1f * BattleSpeed,delegate() {
					GetCenterCoroller(pos).Attack();
				});
			}
			else
			{
				GetCenterCoroller(pos).Attack();
			}
			
		}
	}
	/// <summary>
	/// 卡牌站好
	/// </summary>
	/// <param name="pos">Position.</param>
	public void ResetShow(int pos)
	{
		if(pos < 20)
			GetCenterCoroller(pos).Reset();
	}
	/// <summary>
	/// 卡片移动到动作位置，返回位置pos逻辑验证
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Actionid">Actionid.</param>
	/// <param name="ATpos">Position.</param>
	/// <param name="HandAnim">If set to <c>true</c> 手牌卡牌移动到攻击：100000 和 空动作：0.</param>
	public void CardToMove(int pos,int Actionid,int ATpos,bool HandAnim)
	{
		// The acting card lunges, and the move effect plays on hand slot ATpos (command 12) or on
		// center slot ATpos (commands 13 and 15).
		AttackShow(pos);//卡片冲锋动画
		if( HandAnim )
		{
			CreateHandAnimation(ATpos,Actionid,ActionType.Move);//创建正在攻击动作
		}
		else
		{
			CreateAnimation(ATpos,Actionid,ActionType.Move);//创建正在攻击动作
		}
		//攻击卡牌的索引位置;移动动作的ID;给攻击卡牌移动动作的位置
		// 12; AttackCardPos;AttackID; AttackObjPos
		// 13; AttackCardPos;AttackID; AttackObjPos
	}
	/// <summary>
	/// 卡片移动到动作位置，返回双方牌堆位置 逻辑验证
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="Actionid">Actionid.</param>
	/// <param name="Carduid">Carduid.</param>
	/// <param name="ATpos">Position.</param>
	public void CardToMove(int pos,int Actionid,uint Carduid,int ATpos)
	{
		// For cemetery targets (30 upper, 31 lower) the card appears on the cemetery mover and
		// leaves that cemetery's list before the image refreshes, so the image then shows the card
		// beneath it.
		if( ATpos == 30 )
		{
			CemteryMoveContorller.ShowCard(ATpos,FindCardInfoByUID(Carduid).cardID);
			TopCemtery.Remove(Carduid);
			RefreshCemetery(true);
		}
		else if( ATpos == 31 )
		{
			CemteryMoveContorller.ShowCard(ATpos,FindCardInfoByUID(Carduid).cardID);
			ButtomCemtery.Remove(Carduid);
			RefreshCemetery(false);
		}
		if(pos < 20) 
		AttackShow(pos);//卡片冲锋动画
		CreateAnimation(ATpos,Actionid,ActionType.Move);//创建正在攻击动作
	// 14; AttackCardPos;AttackID; AttackObjPos
	// 15; AttackCardPos;AttackID; AttackObjPos
	// 16;ReleaseCard;AttackID; AttackObjPos
	// 17;ReleaseCard;AttackID
	}
	/// <summary>
	/// 动作动画出现后：移动动画
	/// </summary>
	public void AnmEndToMove()
	{
		//12; AttackCardPos;AttackID; AttackObjPos
		//13; AttackCardPos;AttackID; AttackObjPos
		//14; AttackCardPos;AttackID; AttackObjPos
		//15; AttackCardPos;AttackID; AttackObjPos
		//16; ReleaseCard;AttackID; AttackObjPos
		//17;ReleaseCard;AttackID
		if( int.Parse(ActionStr[0]) == 12 )
		{
			// After the move effect the acting card returns to rest. For 12, 13 and 15, field 4
			// decides: 0 moves the card at once, any other value plays that effect first as an
			// OnlyAnmi animation.
			ResetShow(int.Parse(ActionStr[1]));
			if( int.Parse(ActionStr[4]) == 0 )
			{
				HandCardControllers[int.Parse(ActionStr[3])].MoveToCemetery();
			}
			else
			{
				CreateHandAnimation(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]),ActionType.OnlyAnmi);
			}
		}
		else if( int.Parse(ActionStr[0]) == 13)
		{
			ResetShow(int.Parse(ActionStr[1]));
			if( int.Parse(ActionStr[4]) == 0 )
			{
				GetCenterCoroller(int.Parse(ActionStr[3])).MoveToStack();
			}
			else
			{
				CreateAnimation(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]),ActionType.OnlyAnmi);
			}
		}
		else if( int.Parse(ActionStr[0]) == 14 )
		{
			ResetShow(int.Parse(ActionStr[1]));
			// Commands 14, 16 and 17 send the card with the UID in field 3 from a cemetery to the
			// deck, the board or the hand, passing field 4 on as the slot.
			CemteryMoveContorller.MoveToStack(int.Parse(ActionStr[4]),uint.Parse(ActionStr[3]));
		}
		else if( int.Parse(ActionStr[0]) == 15)
		{
			ResetShow(int.Parse(ActionStr[1]));
			if( int.Parse(ActionStr[4]) == 0 )
			{
				BattleCardToGrave(int.Parse(ActionStr[3]));
			}
			else
			{
				CreateAnimation(int.Parse(ActionStr[3]),int.Parse(ActionStr[4]),ActionType.OnlyAnmi);
			}
		}
		else if( int.Parse(ActionStr[0]) == 16 )
		{
			ResetShow(int.Parse(ActionStr[1]));
			CemteryMoveContorller.MoveToBattle(int.Parse(ActionStr[4]),uint.Parse(ActionStr[3]));
		}
		else if( int.Parse(ActionStr[0]) == 17 )
		{
			CemteryMoveContorller.MoveToHand(int.Parse(ActionStr[4]),uint.Parse(ActionStr[3]));
		}
	}
	/// <summary>
	/// 卡牌移动动作结束
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="cardtype">Cardtype.</param>
	/// <param name="carduid">Carduid.</param>
	public void MoveEnd(int pos,CardType cardtype,uint carduid)
	{
		// Bookkeeping after a card arrives: 12/15 count a cemetery arrival, 13/14 a deck arrival,
		// and 16/17 a card leaving a cemetery. Command 17 returns without calling NextStep.
		if( int.Parse(ActionStr[0]) == 12 || int.Parse(ActionStr[0]) == 15)
		{
			GotoCemetery(pos,cardtype,carduid);
		}
		else if( int.Parse(ActionStr[0]) == 13 || int.Parse(ActionStr[0]) == 14 )
		{
			GotoStack(pos,cardtype);
		}
		else if( int.Parse(ActionStr[0]) == 16)
		{
			GotoBattleOrHand(pos,cardtype);
		}
		else if( int.Parse(ActionStr[0]) == 17 )
		{
			GotoBattleOrHand(pos,cardtype);
			return;
		}
		NextStep();
	}
	/// <summary>
	/// 卡牌去墓地逻辑
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="cardtype">Cardtype.</param>
	/// <param name="carduid">Carduid.</param>
	public void GotoCemetery(int pos,CardType cardtype,uint carduid)
	{
		// Side rule: an upper center slot (0-9), an upper hand slot (0-4) or cemetery 0 counts as
		// upper; everything else counts as lower.
		if(  cardtype == CardType.CenterCard && pos < 10 ||
		   cardtype == CardType.HandCard && pos < 5 ||
		   cardtype == CardType.CemeteryCard && pos == 0)
		{
			RightText[1].text = (int.Parse(RightText[1].text) + 1).ToString();
			TopCemtery.Add(carduid);
			RefreshCemetery(true);
		}
		else
		{
			RightText[3].text = (int.Parse(RightText[3].text) + 1).ToString();
			ButtomCemtery.Add(carduid);
			RefreshCemetery(false);
		}
	}
	/// <summary>
	/// 卡牌去牌堆逻辑
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="cardtype">Cardtype.</param>
	public void GotoStack(int pos,CardType cardtype)
	{
		if(  cardtype == CardType.CenterCard && pos < 10 ||
		   cardtype == CardType.HandCard && pos < 5 ||
		   cardtype == CardType.CemeteryCard && pos == 0)
		{
			// A card coming from a cemetery also lowers that cemetery's counter.
			RightText[0].text = (int.Parse(RightText[0].text) + 1).ToString();
			if( cardtype == CardType.CemeteryCard  )
			{
				RightText[1].text = (int.Parse(RightText[1].text) - 1).ToString();
			}
		}
		else
		{
			RightText[2].text = (int.Parse(RightText[2].text) + 1).ToString();
			if( cardtype == CardType.CemeteryCard )
			{
				RightText[3].text = (int.Parse(RightText[3].text) - 1).ToString();
			}
		}
	}
	/// <summary>
	/// 卡牌去战场或手牌逻辑
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="cardtype">Cardtype.</param>
	public void GotoBattleOrHand(int pos,CardType cardtype)
	{
		// Only cemetery sources change counters; pos 0 is the upper cemetery.
		if( cardtype == CardType.CemeteryCard )
		{
			if( pos == 0 )
			{
				RightText[1].text = (int.Parse(RightText[1].text) - 1).ToString();
			}
			else
			{
				RightText[3].text = (int.Parse(RightText[3].text) - 1).ToString();
			}
		}
	}
	/// <summary>
	/// 战场卡牌进入墓地
	/// 刷新卡牌上的HOLE按钮
	/// </summary>
	/// <param name="pos">Position.</param>
	public void BattleCardToGrave(int pos)
	{
		HoleEnd(pos,7); //如果此卡为攻击光环，为其下一回合攻击周围敌人的+1
		HoleEnd(pos,8); //如果此卡为防御光环，为其下一回合防御周围伙伴的+1
		// Halo buffs are removed while this card's data and UID are still on its slot, which
		// HoleEnd needs to match their source.
		GetCenterCoroller(pos).MoveToCemetery();
	}
	/// <summary>
	/// 光环 验证
	/// </summary>
	/// <param name="Index">Index.</param>
	public void HoleCalculate(int Index)
	{
		// Scans one row from Index to its end (slot 9 or 19) for the first occupied card with a
		// halo skill, checking type 7 before 8 on each card. A hit passes control to
		// AddHoleEffect, which later resumes the scan; finding nothing ends the step.
		HaveToHole = false;
		bool findskill = false;
		if( Index < 10)
		{
			for (int i = Index; i < 10; i++) {
				if( GetCenterCoroller(i).carduid != 0 )
				{
					if( CardHaveSkillByType(GetCenterCoroller(i).card,7))
					{
						HaloIndex = i;
						findskill = true;
						AddHoleEffect(i,FindSkillIdByType(GetCenterCoroller(i).card,7));
						break;
					}
					else if(CardHaveSkillByType(GetCenterCoroller(i).card,8))
					{
						HaloIndex = i;
						findskill = true;
						AddHoleEffect(i,FindSkillIdByType(GetCenterCoroller(i).card,8));
						break;
					}
				}
				
			}
		}
		else
		{
			for (int i = Index; i < 20; i++) {
				if( GetCenterCoroller(i).carduid != 0 )
				{
					if(CardHaveSkillByType(GetCenterCoroller(i).card,7))
					{
						HaloIndex = i;
						findskill = true;
						AddHoleEffect(i,FindSkillIdByType(GetCenterCoroller(i).card,7));
						break;
					}
					else if(CardHaveSkillByType(GetCenterCoroller(i).card,8))
					{
						HaloIndex = i;
						findskill = true;
						AddHoleEffect(i,FindSkillIdByType(GetCenterCoroller(i).card,8));
						break;
					}
				}
			}
		}
		if(!findskill)
		{
			NextStep();
		}
	}
	//孔内效果
	public void AddHoleEffect(int pos,uint Skillid)
	{
		// Collects the other occupied cards in the halo card's row whose group matches the skill's
		// objectcamp (objectcamp 5 matches any group) and which do not yet carry this card's buff.
		// At most nine cards can qualify, so ten slots are enough.
		HoleTargetposes = new int[]{-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		HaloCount = 0;
		if( pos < 10 )
		{
			for (int i = 0; i < 10; i++) 
			{
				if( i != pos && GetCenterCoroller(i).carduid != 0 )
				{
					if( ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == ConfigManager.Instance.CardAttributeDic[GetCenterCoroller(i).cardid].group ||
					   ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == 5 )
					{
						if(!GetCenterCoroller(i).HaveBuffByFromuidAndBuffid(GetCenterCoroller(pos).carduid,ConfigManager.Instance.SkillDataDic[Skillid].buffid))
						{
							HoleTargetposes[HaloCount] = i;
							HaloCount++; //计算出本回合打了个几个人            											
							HaveToHole = true;
						}
					}
				}
			}
		}
		else
		{
			for (int i = 10; i < 20; i++) {
				if( i != pos && GetCenterCoroller(i).carduid != 0 )
				{
					if( ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == ConfigManager.Instance.CardAttributeDic[GetCenterCoroller(i).cardid].group ||
					  ConfigManager.Instance.SkillDataDic[Skillid].objectcamp == 5) //影响面积
					{
						if(!GetCenterCoroller(i).HaveBuffByFromuidAndBuffid(GetCenterCoroller(pos).carduid,ConfigManager.Instance.SkillDataDic[Skillid].buffid))
						{
							HoleTargetposes[HaloCount] = i;
							HaloCount++;
							HaveToHole = true;
						}
					}
				}
			}
		}
		// With targets, the halo plays as a first-pass multi action and MultiActionEnd resumes the
		// scan. Without targets the scan continues here; the recursion stops at the end of the
		// row's ten slots.
		if( HaveToHole )
		{
			isFirstStep = true;
			CardAction(pos,(int)Skillid,HoleTargetposes);
		}
		else if (HaloIndex < 10) 
		{
			if(HaloIndex+1<10)
			{
				HoleCalculate(HaloIndex+1);
			}
			else
			{
				NextStep();
			}
		} 
		else
		{
			if(HaloIndex+1<20)
			{
				HoleCalculate(HaloIndex+1);
			}
			else
			{
				NextStep();
			}
		}
	}
	//孔消失效果
	public void HoleEnd(int pos,uint holetype)
	{
		// Removes the buffs that this card's halo of holetype placed on the other cards of its row
		// and reverses their numbers; a card without that halo changes nothing.
		if( CardHaveSkillByType(GetCenterCoroller(pos).card,holetype) )
		{
			uint skillid = FindSkillIdByType(GetCenterCoroller(pos).card,holetype);
			uint buffid = ConfigManager.Instance.SkillDataDic[skillid].buffid;
			if(pos < 10)
			{
				for (int i = 0; i < 10; i++) {
					if(GetCenterCoroller(i).carduid != 0 && i!=pos)
					if(GetCenterCoroller(i).DelBuffByFromuidAndBuffid(GetCenterCoroller(pos).carduid,buffid))
					{
						BuffEffect(i,ConfigManager.Instance.BuffDataDic[buffid],false);
					}
				}
			}
			else
			{
				for (int i = 10; i < 20; i++) {
					if(GetCenterCoroller(i).carduid != 0 && i!=pos)
					if(GetCenterCoroller(i).DelBuffByFromuidAndBuffid(GetCenterCoroller(pos).carduid,buffid))
					{
						BuffEffect(i,ConfigManager.Instance.BuffDataDic[buffid],false);
					}
				}
			}
		}
	}
	/// <summary>
	/// 增加Buff卡牌内数值调整
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="buff">Buff.</param>
	/// <param name="isAdd">If set to <c>true</c> is add.</param>
	public void BuffEffect(int pos,BuffData buff,bool isAdd)
	{
		//PropertyType枚举
		// uint16 ENUM_CreateHp		=	100000;//创建生命值
		// uint16 ENUM_CreateAtt		=	100001;//创建攻击
		// uint16 ENUM_AttDec			=	100002;//减攻击力
		// uint16 ENUM_AttAdd			=	100003;//加攻击力
		// uint16 ENUM_HpDec			=	100004;//减最大生命
		// uint16 ENUM_HpAdd			=	100005;//加最大生命
		// uint16 ENUM_Wudixiaoshi		=	100006;//物免失效
		// uint16 ENUM_AllAttDec		=	100007;//所有人攻击减少
		// uint16 ENUM_AllAttAdd       =   100008;//所有人攻击增1
		// uint16 ENUM_AllHpDec        =   100009;//所有人血量减少
		// uint16 ENUM_AllHpAdd        =   100010;//所有人血量增加
		if( isAdd)
		{
			// Types 4 and 5 lower or raise attack by buff.value; 6 and 7 lower or raise both max
			// HP and HP. Removal applies the opposite change. Example: a type 7 buff of 3 turns a
			// 10/10 card into 13/13, and removing it restores 10/10. Other types change nothing.
			switch(buff.bufftype)
			{
			case 4:
				GetCenterCoroller(pos).AttChanged((int)(GetCenterCoroller(pos).CardNOWatt - buff.value));
				break;
			case 5:
				GetCenterCoroller(pos).AttChanged((int)(GetCenterCoroller(pos).CardNOWatt + buff.value));
				break;
			case 6:
				GetCenterCoroller(pos).MaxHpChanged((int)(GetCenterCoroller(pos).CardMOWMAXhp - buff.value));
				GetCenterCoroller(pos).HpChanged((int)(GetCenterCoroller(pos).CardNOWhp - buff.value));
				break;
			case 7:
				GetCenterCoroller(pos).MaxHpChanged((int)(GetCenterCoroller(pos).CardMOWMAXhp + buff.value));
				GetCenterCoroller(pos).HpChanged((int)(GetCenterCoroller(pos).CardNOWhp + buff.value));
				break;
			default:
				break;	
			}
		}
		else
		{
			switch(buff.bufftype)
			{
			case 4:
				GetCenterCoroller(pos).AttChanged((int)(GetCenterCoroller(pos).CardNOWatt + buff.value));
				break;
			case 5:
				GetCenterCoroller(pos).AttChanged((int)(GetCenterCoroller(pos).CardNOWatt - buff.value));
				break;
			case 6:
				GetCenterCoroller(pos).MaxHpChanged((int)(GetCenterCoroller(pos).CardMOWMAXhp + buff.value));
				GetCenterCoroller(pos).HpChanged((int)(GetCenterCoroller(pos).CardNOWhp + buff.value));
				break;
			case 7:
				GetCenterCoroller(pos).MaxHpChanged((int)(GetCenterCoroller(pos).CardMOWMAXhp - buff.value));
				GetCenterCoroller(pos).HpChanged((int)(GetCenterCoroller(pos).CardNOWhp - buff.value));
				break;
			default:
				break;	
			}
		}
		
	}
	/// <summary>
	/// 刷新墓地牌
	/// </summary>
	/// <param name="top">If set to <c>true</c> top.</param>
	public void RefreshCemetery(bool top)
	{
		// Shows the icon of the last UID in the list, or hides the image when the list is empty.
		if( top )
		{
			if( TopCemtery.Count > 0 )
			{
				main.Instance.ShowIconByID(CemeteryImgs[0],ConfigManager.Instance.CardAttributeDic[FindCardInfoByUID(TopCemtery[TopCemtery.Count - 1]).cardID].icon);
				CemeteryImgs[0].enabled = true;
			}
			else
			{
				CemeteryImgs[0].enabled = false;
			}
		}
		else
		{
			if( ButtomCemtery.Count > 0)
			{
				main.Instance.ShowIconByID(CemeteryImgs[1],ConfigManager.Instance.CardAttributeDic[FindCardInfoByUID(ButtomCemtery[ButtomCemtery.Count - 1]).cardID].icon);
				CemeteryImgs[1].enabled = true;
			}
			else
			{
				CemeteryImgs[1].enabled = false;
			}
		}
	}
	/// <summary>
	/// 动画结束进行下一步
	/// </summary>
	public void OnlyAnmiEnd()
	{
		NextStep();
	}
	#endregion
	#region 魔法
	/// <summary>
	/// 魔法发动
	/// </summary>
	public void MagicLaunch()
	{
		// Field 2 is the magic id; its configured style 1-4 selects the prefab.
		if(!ConfigManager.Instance.MagicDataDic.ContainsKey(uint.Parse(ActionStr[2])))
		{
			ShowBattleResult();
			Debug.LogError("the Effect:" + ActionStr[2] + ", do not in Xml");
			return ;
		}
		MagicXMLData thedata = ConfigManager.Instance.MagicDataDic[uint.Parse(ActionStr[2])];
		string path = string.Empty;
		// A style outside 1-4 leaves path empty.
		switch( thedata.style )
		{
		case 1:
			path = "ScenePrefab/Scene2_Battle/MagicObj1";
			break;
		case 2:
			path = "ScenePrefab/Scene2_Battle/MagicObj2";
			break;
		case 3:
			path = "ScenePrefab/Scene2_Battle/MagicObj3";
			break;
		case 4:
			path = "ScenePrefab/Scene2_Battle/MagicObj4";
			break;
		}
		GameObject AnimObj = Resources.Load(path,typeof(GameObject)) as GameObject;
		GameObject go = Instantiate(AnimObj) as GameObject;
		go.transform.parent = BattleMainPanel.transform;
		go.transform.localPosition = new Vector3(0,0,-6);
		go.transform.localScale = new Vector3(1,1,1);
		go.GetComponent<MagicAnimController>().SetMagicAnimationState(uint.Parse(ActionStr[2]));
	}
	/// <summary>
	/// 魔法动画结束
	/// </summary>
	public void MagicAnimEnd()
	{
		//0; 17; owner; MagicID; style; postion;
		//1:魔法的玩家模式
		//2:魔法ID
		Magiccontroller.CutCount(uint.Parse(ActionStr[2]),byte.Parse(ActionStr[1]));
		// Advances only after CutCount has received the magic id (field 2) and its owner (field
		// 1).
		NextStep();
	}
	#endregion
	/// <summary>
	/// 开始之前展开战斗
	/// </summary>
	#region 战斗开始和结束
	public void PlayStartAnim()
	{
		// Only creates the opening animation; StartAnimEnd starts the queue.
		GameObject AnimObj = Resources.Load("ScenePrefab/Scene2_Battle/StartObj",typeof(GameObject)) as GameObject;
		StartAnim = Instantiate(AnimObj) as GameObject;	
		StartAnim.transform.parent = BattleMainPanel.transform;
		StartAnim.transform.localPosition = new Vector3(0,0,-5);
		StartAnim.transform.localScale = new Vector3(1,1,1);
		AnimObj = null;
	}
	/// <summary>
	/// 战斗开始动作结束
	/// </summary>
	public void StartAnimEnd()
	{
		// Waits half a second, removes the opening object, frees unused assets and then plays the
		// command at PlayActionIndex.
		UnityTimer.Start(this,0.5f,delegate ()
		{
			DestroyObject( StartAnim );
			StartAnim = null;
			Resources.UnloadUnusedAssets();
			PlayBattleAction();
		});
	}
	/// <summary>
	/// 战斗结束显示结果界面
	/// </summary>
	public void BattleEnd()
	{
		//0;22 //战斗结束（区显示战斗结果，挑战弹出信息，副本开数据）
		//1(0荣誉1攻方2受方)
		//2:我方modle
		//3:敌方modle
		//4:1:PVE;2:功勋;3:PVP
		//5:New:[0:拿到卡牌;1:获得碎片;6:New:卡牌ID;7:卡牌数量]
		//6:多个卡牌(replace '|')
		string[] Lastbattlestr = ActionCmd[ActionCmd.Count - 1].Split(';');
		// Result data is read from the last queued command, which must be type 22; otherwise an
		// error message appears and the player returns to the interface.
		if( int.Parse(Lastbattlestr[0]) == 22 )
		{
			BattleResult.SetResult(Lastbattlestr);
		}
		else
		{
			main.Instance.MessageBox("战斗异常!");
			main.Instance.LoadLeveL(Level.Interface);
		}
		main.Instance.LoadingCircle(false);
	}
	/// <summary>
	/// 显示战斗结果报错
	/// 之前收到的战斗结束协议停止使用（消息，血量增加）
	/// </summary>
	public void ShowBattleResult()
	{
		main.Instance.MessageBox("战斗异常!");
		// Error path: the queue jumps to its last entry, so a later NextStep finds no further
		// commands. The result is shown if that entry is type 22.
		PlayActionIndex = ActionCmd.Count - 1;
		string[] Lastbattlestr = ActionCmd[ActionCmd.Count - 1].Split(';');
		if( int.Parse(Lastbattlestr[0]) == 22 )
		{
			BattleResult.SetResult(Lastbattlestr);
		}
		else
		{
			main.Instance.LoadLeveL(Level.Interface);
		}
	}
	#endregion
	#region 继续
	/// <summary>
	/// 开始自动战斗 Tween
	/// 攻击动作与父级动作动作结束，调用此方法，继续进行下一个动作
	/// </summary>
	public void NextStep()
	{
		// A pending pause swallows this call, clears itself and sets IswaitNextStep so that
		// PauseOver repeats the call.
		if( Ispasuse )
		{
			IswaitNextStep = true;
			Ispasuse = false;
			return;
		}
		PlayActionIndex ++;
		// More commands remain: the next one plays after 0.2*BattleSpeed.
		if( PlayActionIndex < ActionCmd.Count )
		{
			UnityTimer.Start(this,0.2f * BattleSpeed,delegate() {
					PlayBattleAction();
				});
		}
		else
		{
			// Queue exhausted: playback stops. Unless the battle has ended (type 22), the manual
			// buttons appear. Clearing isAutoPlay lets AnalysisCmd restart playback when more
			// commands arrive.
			main.Instance.LoadingCircle(false);
			isAutoPlay = false;
			string[] Lastbattlestr = ActionCmd[ActionCmd.Count - 1].Split(';');
			
			if( int.Parse(Lastbattlestr[0]) != 22 )
				ChangeButtonType(true,false);
			if( main.Instance.HelperManager.GettyroID() == 1)
			{
				main.Instance.HelperManager.NextStep();
			}
		}
	}
	#endregion
	#region 解析继续
	public void PlayBattleAction()
	{
		// Replaces ActionStr with the current command and dispatches on field 0. A type without a
		// case does nothing, so playback stays on it.
		ActionStr = ActionCmd[PlayActionIndex].Split(';');
		if( PlayActionIndex + 1 > ActionCmd.Count  )
		{
			return;
		}
		switch( int.Parse(ActionStr[0]) )
		{
		case 1: 
		{
			//1:抽牌堆牌的索引位置
			//2:抽牌移动到空手牌的索引位置
			DrawCard( int.Parse(ActionStr[1]),int.Parse(ActionStr[2]) );
			break;
		}
		case 2: 
		{
			//1:手牌牌的索引位置
			//2:手牌移动到战斗区域空牌的索引位置
			CardToCenter( int.Parse(ActionStr[1]),int.Parse(ActionStr[2]) );
			break;
		}
		case 3: 
		{
			// Command 3 has nothing to show and advances at once.
			NextStep();
			break;
		}
		case 4: 
		{
			//100000,1,60000 
			//1:攻击牌的索引位置，化学动画ID
			//2:受击牌的索引位置，掉血量
			CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
			break;
		}
		case 5: 
		{
			//使用Buffer技能，，攻击类技能与Buffer混乱
			CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),int.Parse(ActionStr[3]));
			break;
		}
		case 6: 
		{
			//6;多重攻击卡牌动作;索引#多重攻击卡牌动作;动画ID;被攻击牌索引;索引;...
			//0;动作类型标志:6
			//1;多重攻击卡牌索引
			//2;多重攻击卡牌动作ID
			//3;BUFF的ID
			//4:被攻击牌索引
			int[] Targhtposes = new int[ActionStr.Length - 4];
			for (int i = 0; i < Targhtposes.Length; i++) {
				Targhtposes[i] = int.Parse(ActionStr[i + 4]);
				
			}
			// Marks the first pass, in which MultiActionEnd applies the buff in field 3 to every
			// target.
			isFirstStep = true;
			CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),Targhtposes);
			break;
			
		}
		case 7: 
		{
			//7;连续伤害卡牌移动动画ID;161,34;181,36;188,44
			//7:动作类型标志
			//1:连续伤害卡牌移动动画ID
			//3,4,5： 受害牌的位置,掉血量
			int[] Targhtposes = new int[ActionStr.Length - 3];
			// Fields 3 onward are slot,HP pairs; only the slots are passed here, and
			// MultiActionEnd reads the HP values back.
			for (int i = 0; i < Targhtposes.Length; i++) {
				string[] substr = ActionStr[i + 3].Split(',');
				Targhtposes[i] = int.Parse(substr[0]);
			}
			CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),Targhtposes);
			break; 
		}
		case 8: 
		{
			//8;物理攻击动作ID;索引
			//2:受击牌的索引位置
			CardAction(int.Parse(ActionStr[1]),100001,int.Parse(ActionStr[2]));
			break; 
		}
		case 9: 
		{
			//9;100000,1,60000,1
			//3:解ID（0：没有）（100000物理攻击,ID:技能攻击ID）
			if( int.Parse(ActionStr[3]) == 0 )
			{
				// Field 3 set to 0 means no special effect, so the physical effect 100001 is used.
				CardAction(int.Parse(ActionStr[1]),100001,int.Parse(ActionStr[2]));
			}
			else
			{
				CardAction(int.Parse(ActionStr[1]),int.Parse(ActionStr[3]),int.Parse(ActionStr[2]));
			}
			break; 
		}
		case 10:
		{
			//10:切换回合
			TrunOver();
			break; 
		}
		case 11: //使用技能攻击
		{
			//11; UID;
			//1:(攻击、防御)用户的卡牌UID
			//2:+-伤害生命值
			//9;索引;生命减少值
			//2:攻击牌的索引位置
			//3:扣血量
			CreateHpChangedValue( FindIndexByUID(uint.Parse(ActionStr[2])), int.Parse(ActionStr[3]) );
			break;
		}
		case 12: //手牌有动画
		{
			//12; AttackCardUID;AttackID; AttackNewCardID
			//2,NewCard的物理攻击+10 //2;1000165;999;1
			//1:受牌卡牌的位置
			//2:动画ID
			//3:手牌适用卡牌的索引位置
			//4:新卡牌ID
			CardToMove(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),int.Parse(ActionStr[3]),true);
			break;
		}
		case 13: //使卡牌去墓地动画
		{
			//13;索引;动作ID;墓地牌的索引位置
			CardToMove(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),int.Parse(ActionStr[3]),false);
			// After the move starts, the card's UID goes into the first free deck slot of its side
			// (0-9 for upper slots, 10-19 for lower).
			if( int.Parse(ActionStr[3]) < 10 )
			{
				for (int i = 0; i < 10; i++) {
					if( PAIDUIindex[i] == 0 )
					{
						PAIDUIindex[i] = GetCenterCoroller(int.Parse(ActionStr[3])).carduid;
						break;
					}
				}
			}
			else
			{
				for (int i = 10; i < 20; i++) {
					if( PAIDUIindex[i] == 0 )
					{
						PAIDUIindex[i] = GetCenterCoroller(int.Parse(ActionStr[3])).carduid;
						break;
					}
				}
			}
			break;
		}
		case 14:
		{
			//14;使卡牌去牌堆;牌堆
			//1:牌堆
			//2:从哪里去
			//3:卡牌的UID
			//4:墓地索引
			PAIDUIindex[int.Parse(ActionStr[4])] = uint.Parse(ActionStr[3]);
			// When the actor and the moving card are the same UID, the move starts from its
			// cemetery (30 or 31) instead of a board slot.
			if(uint.Parse(ActionStr[1]) == uint.Parse(ActionStr[3]))
			{
				if( int.Parse(ActionStr[4]) < 10 )
				{
					CardToMove(30,int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),30);
				}
				else
				{
					CardToMove(31,int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),31);
				}
			}
			else
			{
				if( int.Parse(ActionStr[4]) < 10 )
				{
					CardToMove(FindIndexByUID(uint.Parse(ActionStr[1])),int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),30);
				}
				else
				{
					CardToMove(FindIndexByUID(uint.Parse(ActionStr[1])),int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),31);
				}
			}
			break;
		}
		case 15:
		{
			//15:使卡牌去墓地
			//17; Owner;AttackID; AttackObjPos 去墓地
			//1：卡牌UID
			//2：动画ID
			//3：去墓地卡牌在中间位置的索引
			if( int.Parse(ActionStr[2]) == 0)
			{
				// Field 2 set to 0 sends the card straight to the grave without an effect.
				BattleCardToGrave(int.Parse(ActionStr[3]));
			}
			else
			{
				CardToMove(int.Parse(ActionStr[1]),int.Parse(ActionStr[2]),int.Parse(ActionStr[3]),false);
			}
			break;
		}
		case 16:
		{
			//16:墓地发动动画
			//墓地卡牌UID；动作ID；墓地ID
			//1:墓地卡牌UID
			//2:动作ID
			//3:墓地卡牌ID
			//4:墓地卡牌索引
			if( int.Parse(ActionStr[4]) < 10 )
			{
				CardToMove(FindIndexByUID(uint.Parse(ActionStr[1])),int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),30);
			}
			else
			{
				CardToMove(FindIndexByUID(uint.Parse(ActionStr[1])),int.Parse(ActionStr[2]),uint.Parse(ActionStr[3]),31);
			}
			break;
		}
		case 17:
		{
			//17:从墓地滚出牌堆
			//卡牌UID;动作ID;墓地索引
			//1:墓地卡牌UID
			//2:动作ID
			//3:墓地卡牌ID
			//4:墓地卡牌索引
			if( int.Parse(ActionStr[4]) < 5 )
			{
				// Here a cemetery index below 5 selects the upper cemetery.
				CardToMove(30,int.Parse(ActionStr[2]),uint.Parse(ActionStr[1]),30);
			}
			else
			{
				CardToMove(31,int.Parse(ActionStr[2]),uint.Parse(ActionStr[1]),31);
			}
			break;
		}
		case 18:
		{
			//18:临时减攻和加攻
			//1:卡牌UID
			//2:动作ID
			//3:改变的攻击力
			//add 100165 999 1
			//dec 110213 900 1
			AddTempAtt(uint.Parse(ActionStr[1]),uint.Parse(ActionStr[2]),uint.Parse(ActionStr[3]));
			break;
		}
		case 19:
		{
			//19:触发大量动作动画
			//1:动画ID
			//2:动作者
				//从CardToCenter过来的卡牌	//从NextStep过来的卡牌
			if( PlayActionIndex > 0 && int.Parse(ActionCmd[PlayActionIndex - 1].Split(';')[0]) == 2 )
			{
				// Halo checks run only right after a command 2. That command's field 2 picks the
				// row, and the whole row is scanned again from its first slot.
				HaloIndex = 0;
				if( int.Parse( ActionCmd[PlayActionIndex - 1].Split(';')[2] ) < 10 )
				{
					//出于卡牌的第一个光环检测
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
		}
		case 20: //魔法栏
		{
			//20:使魔法进入魔法栏
			//UID,动画ID20,30,4002
			//1:魔法技能所有者（30/40）
			//2:魔法ID
			if( int.Parse(ActionStr[1]) == 30 )
			{
				// Owner 30 is the upper side and 40 the lower; other owners are not stored.
				TopMagicSkill.Add(uint.Parse(ActionStr[2]));
			}
			else if( int.Parse(ActionStr[1]) == 40)
			{
				ButtomMagicSkill.Add(uint.Parse(ActionStr[2]));
			}
			NextStep();
			break;
		}
		case 21:
		{
			//21;发动魔法技能动画
			//魔法施放.MagicID||颜色(1-水蓝2-绿色)
			//1:魔法拥有者100/200
			//2:魔法技能ID
			//3:模式（1水晶核心2传染病3强化大炮,4冰墓）
			MagicLaunch();
			break;
		}
		case 22:
		{
			//战斗结束（区显示战斗结果，挑战弹出信息，副本开数据）
			BattleEnd();
			break;
		}
		}
	}
	#endregion
	#region 手动操作战斗
	/// <summary>
	/// 显示卡牌移动到战斗场地
	/// </summary>
	/// <param name="index">Index.</param>
	public void ManualCardToBattle(int index)
	{
		// Places hand slot index on the first empty lower slot (10-19) and tells the server; if
		// the lower row is full, nothing happens. The hand slot is sent relative to the lower
		// hand, so slot 7 is sent as 2.
		for (int i = 10; i < CenterCardControllers.Length; i++) {
			if( GetCenterCoroller(i).carduid == 0 )
			{
				main.Instance.LoadingCircle(true);
				CardToCenter(index,i);
				HandCardControllers[index].ChangeCardType( HandCardType.EnabelToBack );
				// Stores the UID so ManualCardToHand and EndTrunOfManual can find the placed card;
				// Dictionary.Add accepts each hand slot only once until it is removed.
				ManualOperation.Add(index,HandCardControllers[index].carduid);
				stUserManualCardHandToBattleCmd cmd = new stUserManualCardHandToBattleCmd();
				cmd.pos = (byte)(index-5);
				NetworkManager.Instance.Send(cmd);				
				break;
			}
		}
	}
	/// <summary>
	/// 手牌卡牌回到手牌位置
	/// </summary>
	/// <param name="Index">Index.</param>
	public void ManualCardToHand(int Index)
	{
		main.Instance.LoadingCircle(true);
		// Finds the placed card by UID, hides it, sends both positions relative to their lower
		// ranges (hand-5, board-10), then compacts the lower row.
		int pos = FindIndexByUID(ManualOperation[Index]);
		GetCenterCoroller(pos).HideCard();
		HandCardControllers[Index].ChangeCardType( HandCardType.EnabelToBattle );
		stUserManualCardBattleToHandCmd cmd = new stUserManualCardBattleToHandCmd();
		cmd.handPos = (byte)(Index-5);
		cmd.battlePos = (byte)(pos-10);
		NetworkManager.Instance.Send(cmd);
		ManualOperation.Remove(Index);
		ClearCard(false,CardType.CenterCard);
		main.Instance.LoadingCircle(false);
	}
	//当前回合的动画和变化记录下来
	public void EndTrunOfManual(int index)
	{
		// Appends a synthetic command 2 (field 1 hand slot, field 2 UID) and advances
		// PlayActionIndex past it, so it counts as already played; playback resumes at the entry
		// after it, and a following type 19 sees a preceding command 2.
		HandCardControllers[index].HideCard();		
		// 暂时加入动作List中模拟
		string StrAction= "2;" + index+";"+ ManualOperation[index];//战场卡牌位置和UID
		ActionCmd.Add(StrAction);
		PlayActionIndex++;
		ManualOperation.Remove(index);
	}
	/// <summary>
	/// 自动战斗
	/// </summary>
	public void AutoBattle()
	{
		//进入3状态
		//继续战斗	
		main.Instance.LoadingCircle(true);
		
		// Switches to watching. The skip button follows the battle's CanSkip for PVE and is always
		// shown for other battle types.
		stUserRequestAutoBattleCmd cmd = new stUserRequestAutoBattleCmd();
		NetworkManager.Instance.Send(cmd);
		if(main.Instance.GoBattleInfo.type == BattleType.PVE)
		ChangeButtonType(false,main.Instance.GoBattleInfo.CanSkip);
		else
			ChangeButtonType(false,true);
	}
	/// <summary>
	/// 结束当前回合
	/// </summary>
	public void EndOfTrun()
	{
		//进入2状态
		stUserManualBattleCmd cmd = new stUserManualBattleCmd();
		// Hides all three buttons and calls ManualEnd on the lower-hand cards while the server
		// plays the turn.
		NetworkManager.Instance.Send(cmd);
		ChangeButtonType(false,false);
	}
	public void SkipBattle()
	{
		// Jumps to the last command and shows the result; a later NextStep then finds no further
		// commands.
		PlayActionIndex = ActionCmd.Count - 1;
		BattleEnd();
	}
	/// <summary>
	/// 改变按钮状态
	/// </summary>
	/// <param name="isManual">手动true.</param>
	/// <param name="CanSkip">可跳过.</param>
	public void ChangeButtonType(bool isManual ,bool CanSkip)
	{
		// Buttons 0 and 1 follow isManual and button 2 follows CanSkip. Only occupied lower-hand
		// slots (5-9) switch between playable and ended.
		IsManual = isManual;
		Buttons[0].SetActive( isManual );
		Buttons[1].SetActive( isManual );
		Buttons[2].SetActive( CanSkip );
		for (int i = 5; i < HandCardControllers.Length; i++) {
			if( HandCardControllers[i].cardid != 0 )
			{
				if( isManual )
				{
					HandCardControllers[i].ChangeCardType( HandCardType.EnabelToBattle);  
				}
				else
				{
					HandCardControllers[i].ManualEnd();
				}
			}
		}
	}
	/// <summary>
	/// 暂停
	/// </summary>
	public void Pause()
	{
		Ispasuse = true;
	}
	/// <summary>
	/// 继续播放下一个动作
	/// </summary>
	public void PauseOver()
	{
		// A step that arrived during the pause is repeated now; otherwise the next NextStep call
		// proceeds normally.
		Ispasuse = false;
		if( IswaitNextStep )
		{
			IswaitNextStep = false;
			NextStep();
		}
	}
	#endregion
	#region 工具方法
	public string FindFunction(ActionType type)
	{
		// Turns an ActionType into the callback method name handed to FramAnimController; unmapped
		// types give an empty string.
		switch( type )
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
		default:
			return string.Empty;
		}
	}
	/// <summary>
	/// 根据skillid判断是否有能力
	/// </summary>
	/// <returns><c>true</c>, if skillid was cardHaveSkillByid, <c>false</c> otherwise.</returns>
	/// <param name="card">Card.</param>
	/// <param name="skillid">Skillid.</param>
	public bool CardHaveSkillByid(Card card,uint skillid)
	{
		// Exact match of skillid against card.skill.
		foreach (uint cardskillid in card.skill) {
			if( cardskillid == skillid )
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 根据技能类型判断否有能力
	/// </summary>
	/// <returns><c>true</c>, if skillid was cardHaveSkillBytype, <c>false</c> otherwise.</returns>
	/// <param name="card">Card.</param>
	/// <param name="Skilltype">Skilltype.</param>
	public bool CardHaveSkillByType(Card card,uint Skilltype)
	{
		// Ids missing from SkillDataDic are skipped, and the first skill whose SpecialSkill equals
		// Skilltype decides.
		foreach (uint cardskillid in card.skill) {
			if(ConfigManager.Instance.SkillDataDic.ContainsKey(cardskillid))
			if( ConfigManager.Instance.SkillDataDic[cardskillid].SpecialSkill == Skilltype )
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 查找技能类型下技能
	/// </summary>
	/// <returns><c>true</c>, if interest by type was findSkillIdBytype, <c>false</c> otherwise.</returns>
	/// <param name="card">Card.</param>
	/// <param name="Skilltype">Skilltype.</param>
	public uint FindSkillIdByType(Card card,uint Skilltype)
	{
		// Returns the first matching skill id, or 0 when none matches.
		foreach (uint cardskillid in card.skill) {
			if(ConfigManager.Instance.SkillDataDic.ContainsKey(cardskillid))
			if( ConfigManager.Instance.SkillDataDic[cardskillid].SpecialSkill == Skilltype )
			{
				return cardskillid;
			}
		}
		return 0;
	}
	/// <summary>
	/// 魔法栏能力匹配
	/// </summary>
	/// <returns><c>true</c>, if skill list have skillby type was magicSkillListHaveSkillByType, <c>false</c> otherwise.</returns>
	/// <param name="isTop">If set to <c>true</c> is top.</param>
	/// <param name="Skilltype">Skilltype.</param>
	public bool MagicSkillListHaveSkillByType(bool isTop,uint Skilltype)
	{
		// Zero entries in the magic list are skipped.
		if( isTop )
		{
			foreach (uint magicskillid in TopMagicSkill) {
				if( magicskillid == 0 )
				{
					continue;
				}
				if( ConfigManager.Instance.SkillDataDic[magicskillid].SpecialSkill == Skilltype )
				{
					return true;
				}
			}
		}
		else
		{
			foreach (uint magicskillid in ButtomMagicSkill) {
				if( magicskillid == 0)
				{
					continue;
				}
				if( ConfigManager.Instance.SkillDataDic[magicskillid].SpecialSkill == Skilltype )
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// 技能或魔法栏能力匹配
	/// </summary>
	/// <returns><c>true</c>, if in skill list by type was haveSkillInMagicSKillListORCardByType, <c>false</c> otherwise.</returns>
	/// <param name="card">Card.</param>
	/// <param name="BattleCardPos">Battle card position.</param>
	/// <param name="Skilltype">Skilltype.</param>
	public bool HaveSkillInMagicSKillListORCardByType(Card card,int BattleCardPos,uint Skilltype)
	{
		// The card's own skills are checked first, then the magic list of its side, chosen by slot
		// (below 10 is upper).
		foreach (uint cardskillid in card.skill) {
			if(ConfigManager.Instance.SkillDataDic.ContainsKey(cardskillid))
			if( ConfigManager.Instance.SkillDataDic[cardskillid].SpecialSkill == Skilltype )
			{
				return true;
			}
		}
		if( BattleCardPos < 10 )
		{
			foreach (uint magicskillid in TopMagicSkill) {
				if( magicskillid == 0 )
				{
					continue;
				}
				if( ConfigManager.Instance.SkillDataDic[magicskillid].SpecialSkill == Skilltype )
				{
					return true;
				}
			}
		}
		else
		{
			foreach (uint magicskillid in ButtomMagicSkill) {
				if( magicskillid == 0)
				{
					continue;
				}
				if( ConfigManager.Instance.SkillDataDic[magicskillid].SpecialSkill == Skilltype )
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// 查找UID在中间牌的位置
	/// </summary>
	/// <returns>The index by U.</returns>
	/// <param name="CardUID">Card U.</param>
	public int FindIndexByUID(uint CardUID)
	{
		// Returns the controller's own Index, not its array position. An unknown UID ends playback
		// through ShowBattleResult and returns -1, which GetCenterCoroller then rejects.
		foreach (var Card in CenterCardControllers) {
			if( Card.carduid == CardUID ) 
			{
				return Card.Index;
			}
		}
		ShowBattleResult();
		Debug.LogError("The Card not in Battle UID=" + CardUID);
		return -1;
	}
	/// <summary>
	/// 根据传入的UID查卡片
	/// </summary>
	/// <returns>The card info by U.</returns>
	/// <param name="CardUID">Card U.</param>
	public Card FindCardInfoByUID(uint CardUID)
	{
		// Searches all twenty cards, drawn or not; on a miss it calls ShowBattleResult and returns
		// null.
		foreach (Card card in PAIDUI ) {
			if( card.uID == CardUID )
			{
				return card;
			}
		}
		ShowBattleResult();
		Debug.LogError("The Card not in PAIDUI UID=" + CardUID);
		return null;
	}
	/// <summary>
	/// 查询UID在牌库的位置
	/// </summary>
	/// <returns>The card index in PAI D by U.</returns>
	/// <param name="CardUID">Card U.</param>
	public int FindCardIndexInPAIDUIByUID(uint CardUID)
	{
		// Searches PAIDUIindex, so only cards still in a deck are found.
		for (int i = 0; i < PAIDUIindex.Length; i++) {
			if(PAIDUIindex[i] == CardUID)
			{
				return i;
			}
		}
		ShowBattleResult();
		Debug.LogError("The Card not in PAIDUI UID=" + CardUID);
		return -1;
	}
	/// <summary>
	/// 获取此位置的脚本
	/// </summary>
	/// <returns>The center coroller.</returns>
	/// <param name="index">Index.</param>
	public CenterCardController GetCenterCoroller(int index)
	{
		// Slots outside 0-19 end playback through ShowBattleResult and return null.
		if( index >= 0 && index < 20 )
		{
		return CenterCardControllers[index];
		}
		else
		{
			ShowBattleResult();
			Debug.LogError("find centercontroller wrong index= " + index);
			return null;
		}
	}
	#endregion
	/// <summary>
	/// 解析动作字符串
	/// </summary>
	/// <param name="cmd">原始动作战报;</param>
	public void AnalysisCmd(string cmd)
	{
		// 战报部拆分
		string[] ActionStr = cmd.Split('|');
		// Text after the last '|' is not queued; for example, "1;0;5|10|" queues two commands.
		// ActionStr here is a local array, not the field.
		for (int i = 0; i < ActionStr.Length - 1; i++) {
			ActionCmd.Add(ActionStr[i]);
		}
		main.Instance.LoadingCircle(false);
		// When HelperManager.GettyroID() returns 1, commands are only queued.
		if( main.Instance.HelperManager.GettyroID() == 1) return;
		// Already playing: NextStep reaches the new entries by itself.
		if( isAutoPlay ) return;
		isAutoPlay = true;
		// Playback starts no earlier than one second after Start. Example: Start at 10.0 s and
		// commands at 10.3 s give a 0.7 s timer.
		if( Time.time > StartTime + 1 )
		{
			// Index 0 means a fresh battle, which opens with the start animation; otherwise
			// playback resumes at PlayActionIndex.
			if(PlayActionIndex == 0)
				PlayStartAnim();
			else
				PlayBattleAction();
		}
		else
		{
			UnityTimer.Start(this,StartTime + 1 - Time.time,delegate()
			{
				if(PlayActionIndex == 0)
					PlayStartAnim();
				else
					PlayBattleAction();
			});
		}
		
	}
	#region 初始战斗
	/// <summary>
	/// 战斗初始化
	/// </summary>
	public void InitBattle(stUserReturnCardDataCmd cmd)
	{
		//stUserReturnCardDataCmd  这个消息
		//1:自己英雄生命值
		//2:自己魔法技能数目
		//3:魔法技能信息
		//4:敌方英雄 生命值
		//5:敌方魔法数目
		//6:魔法信息
		//7:敌方模型ID(头像)
		//8:牌组信息
		
		isAutoPlay = false;
		// Resets playback to the first command before the decks are loaded.
		PlayActionIndex = 0;
		// The deck counters count only cards whose cardID is not 0.
		int awaycount = 0; //我方卡牌数量
		int homecount = 0; //敌方卡牌数量
		// Slots 0-9 come from awayCard and 10-19 from homeCard, which keeps PAIDUI and PAIDUIindex
		// aligned.
		for (int i = 0; i < PAIDUI.Length; i++) {
			//前10个是我方卡牌
			if(i < 10)
			{
				PAIDUI[i] = cmd.awayCard[i];
				PAIDUIindex[i] = cmd.awayCard[i].uID;
				if( PAIDUI[i].cardID != 0 )
				{
					awaycount ++;
				}
			//后10个是敌方卡牌
			}
			else
			{
				PAIDUI[i] = cmd.homeCard[i - 10];
				PAIDUIindex[i] = cmd.homeCard[i - 10].uID;
				if( PAIDUI[i].cardID != 0 )
				{
					homecount ++;
				}
			}
		}
		RightText[0].text = awaycount.ToString();
		RightText[1].text = "0";
		RightText[2].text = homecount.ToString();
		RightText[3].text = "0";
		for (int i = 0; i < AllMagic.Length; i++) {
			if( i < 4)
			{
				AllMagic[i] = cmd.awayMagic[i];
			}
			else
			{
				AllMagic[i] = cmd.homeMagic[i - 4];
			}
		}
		Magiccontroller.InitMagic();
		// Portrait 0 (position 100) gets the away hero's HP with the enemy head and level;
		// portrait 1 (200) gets the home HP with the local player's head and level.
		PlayerInfoControllers[0].InitPlayerInfo(cmd.awayHeroHp,cmd.enemyHead,cmd.enemyLevel);
		PlayerInfoControllers[1].InitPlayerInfo(cmd.homeHeroHp,main.Instance.playInfo.head,main.Instance.playInfo.level);
	}
	#endregion
}
