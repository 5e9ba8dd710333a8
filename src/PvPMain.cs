/*
 * Runs the PvP screen. InitScene fills the player's credit and honor and requests matched
 * opponents from the server. The reply arrives through AnalysisPvPData, which fills the rank and
 * score labels, starts the minute-based rank countdown and the challenge cooldown timer, then
 * rebuilds one row per opponent. Update advances both timers each frame. GOFight starts a battle,
 * or asks for a 50-unit diamond payment through the message panel when the cooldown is running or
 * no daily fights remain. The static Instance is set in the constructor, so it refers to the most
 * recently constructed PvPMain.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class PvPMain : MonoBehaviour
{
	public UILabel Label_CanFightCount;
	public UILabel Label_credit;
	public UILabel Label_honor;
	public UILabel Label_WaitTime;
	public UILabel Label_WaitRank;
	public UILabel Label_WaitScore;
	public UILabel Label_YourRank;
	public UISprite Img_WaitTime;
	public GameObject PlayerInfo;
	public UIDraggablePanel DargPanel;
	public GameObject PvPReward;
	public GameObject PvP;
	public PvPTop10Manager PvPTop10;
	public GameObject TipPanel;
	
	private List<GameObject> PvPPlayer = new List<GameObject>();
	private List<PvPPlayerInfoManager> PvPPlayerScript = new List<PvPPlayerInfoManager>();
	
	[HideInInspector]
	public List<PvPData> PvPDataFromCmd;
	private float Timing;
	private bool StartCoolTime = false;
	private uint DayFightCount;
	
	bool StartPvpRankTime = false;
	uint PvpEndTime;
	float EndTiming;
	
	static PvPMain s_Instance = null;
	public PvPMain() { s_Instance = this; }
	
	void Start ()
	{
		InitScene();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Shows the remaining cooldown as m:ss with zero padding. 75.4 seconds truncates to 75 and
		// shows "1:15", while 65 seconds shows "1:05". Once Timing goes negative, the timer and
		// its icon are hidden.
		if (StartCoolTime) {
			Timing -= Time.deltaTime;
			if (Timing >= 0) {
				TimeSpan ConTime = new TimeSpan(0, 0, (int)Timing);
				if (ConTime.Seconds < 10) {
					Label_WaitTime.text = ConTime.Minutes  + ":0" + ConTime.Seconds;
				} else {
					Label_WaitTime.text = ConTime.Minutes  + ":" + ConTime.Seconds;
				}
			} else {
				StartCoolTime = false;
				Label_WaitTime.enabled = false;
				Img_WaitTime.enabled = false;
			}
		}
		
		// Counts down the whole minutes left until the rank deadline, one step per 60 accumulated
		// seconds. At zero it wraps back to 10.
		if (StartPvpRankTime) {
			EndTiming += Time.deltaTime;
			if (EndTiming > 60) {
				EndTiming = 0;
				if (PvpEndTime > 0) {
					PvpEndTime--;
				} else {					
					PvpEndTime = 10;
				}
				Label_WaitRank.text = PvpEndTime.ToString();
			}
		}
	}
	
	public void InitScene() {
		Label_credit.text = main.Instance.playInfo.credit.ToString();
		Label_honor.text = main.Instance.playInfo.honor.ToString();
		Label_WaitRank.text = string.Empty;
		Label_WaitScore.text = string.Empty;
		Label_WaitTime.enabled = false;
		Img_WaitTime.enabled = false;
		
		stUserRequestPvPMatchEnemyCmd cmd = new stUserRequestPvPMatchEnemyCmd();
		NetworkManager.Instance.Send(cmd);
		PvPDataFromCmd = new List<PvPData>();
		
	}
	
	/// <summary>
	/// Destroys the rows from the previous reply before building new ones, so repeated replies
	/// never stack rows. Rows sit 200 units apart starting at y 140, giving 140, -60, -260 and so
	/// on.
	/// </summary>
	public void RefreshPvPPlayer(bool CanFight) {
		foreach (var player in PvPPlayer) {
			UnityEngine.Object.DestroyObject(player);			
		}
		PvPPlayer.Clear();
		PvPPlayerScript.Clear();
		int Length = 0;
		foreach (var Player in PvPDataFromCmd) {
			GameObject playerA = UnityEngine.Object.Instantiate(PlayerInfo) as GameObject;
			playerA.transform.parent = DargPanel.transform;
			playerA.transform.localPosition = new Vector3(0f, (float)(140 - Length * 200), -1);			
			playerA.transform.localScale = new Vector3(1f,1f,1f);
			playerA.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
			PvPPlayer.Add(playerA);
			var manger = playerA.GetComponent<PvPPlayerInfoManager>();
			manger.SetObj(Player, DargPanel);
			manger.CanFight(CanFight);
			PvPPlayerScript.Add(manger);
			Length++;
		}		
		main.Instance.LoadingCircle(false);
	}
	
	public void AnalysisPvPData(List<PvPData> CmdData, uint pvpDayCount, uint pvpCoolTime, uint pvpEndTime, uint MyPvPRank) {
		PvPDataFromCmd = CmdData;
		Label_CanFightCount.text = pvpDayCount.ToString();
		// A rank of 0 is shown as ">9000", the same convention PvPPlayerInfoManager uses.
		if (MyPvPRank == 0) {
			Label_YourRank.text = ">9000";
		} else {
			Label_YourRank.text = MyPvPRank.ToString();
		}
		// Uses integer division on a uint. Rank 100 gives (450 - 20) / 5 = 86, and rank 2000 gives
		// (450 - 400) / 5 = 10. Ranks above 2000 and rank 0 are fixed at 10.
		if (MyPvPRank > 2000 || MyPvPRank == 0) {
			Label_WaitScore.text = "10";
		} else {
			Label_WaitScore.text = ((450 - MyPvPRank / 5) / 5).ToString();
		}
		
		DayFightCount = pvpDayCount;
		// NowServerTime is a double, so the subtraction is done in double and an end time already
		// passed gives a negative value.
		StartTimingRank(pvpEndTime - main.Instance.NowServerTime);
		
		// Opponent rows are built with fight enabled in both branches. The cooldown timer is
		// started only when the cooldown ends in the future.
		if (pvpCoolTime == 0 || pvpCoolTime <= main.Instance.NowServerTime) {
			RefreshPvPPlayer(true);
		} else {
			RefreshPvPPlayer(true);
			StartTiming(pvpCoolTime - main.Instance.NowServerTime);}
	}
	
	public void StartTiming(double pvpCoolTime) {
		Timing = (float) pvpCoolTime;
		Label_WaitTime.enabled = true;
		Img_WaitTime.enabled = true;
		StartCoolTime = true;
	}
	
	public void StartTimingRank(double pvpEndTime) {
		if (pvpEndTime <= 0) {
			pvpEndTime = 540;
		}
		// Converts seconds to whole minutes rounded up by one. 125 seconds gives 3, and the
		// 540-second fallback for a past deadline gives 10.
		PvpEndTime = (uint)(pvpEndTime / 60) + 1;
		Label_WaitRank.text = PvpEndTime.ToString();
		StartPvpRankTime = true;
	}
	
	public void CanFightEnable(){
		foreach (var ScriptPlayer in PvPPlayerScript){
			ScriptPlayer.CanFight(true);
		}
	}
	
	public void PvPreward() {
		PvP.SetActive(false);
		DragMenuMain.Instance.ShowDragMenu(false);
		PvPReward.SetActive(true);
	}
	
	public void RetrunToPvP() {
		PvPReward.SetActive(false);
		PvPTop10.gameObject.SetActive(false);
		PvP.SetActive(true);
		DragMenuMain.Instance.RefreshMenu();
	}
	
	public void ShowRule() {
		TipPanel.SetActive(true);
	}
	
	public void GoTop10() {
		PvP.SetActive(false);
		DragMenuMain.Instance.ShowDragMenu(false);
		PvPTop10.gameObject.SetActive(true);
	}
	
	public void RefrshTop10(PvPData[] CmdData) {
		if (PvPTop10.gameObject.activeSelf) {
			PvPTop10.RefreshTop10(CmdData);
		}
	}
	
	/// <summary>
	/// During cooldown, the Yes handler is set to EndCoolTime before the panel opens. With no daily
	/// fights left, the battle info is stored before the prompt because DiamondGOFight only sets
	/// the battle type.
	/// </summary>
	public void GOFight(uint Rank, string Name) {
		if (StartCoolTime) {
			main.Instance.MessagePanelManager.handle = EndCoolTime;
			main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "挑战时间冷却中，清除冷却需消耗50元宝");
			return;
		}
		if (DayFightCount <= 0) {
			main.Instance.GoBattleInfo.type = BattleType.PVP;
			main.Instance.GoBattleInfo.Battleid = Rank;
			main.Instance.GoBattleInfo.PVPName = Name;
			main.Instance.MessagePanelManager.handle = DiamondGOFight;
			main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "每日挑战次数已满，额外进行挑战需50元宝");
		} else {
			main.Instance.GoBattleInfo.type = BattleType.PVP;
			main.Instance.GoBattleInfo.Battleid = Rank;
			main.Instance.GoBattleInfo.PVPName = Name;
			main.Instance.LoadLeveL(Level.Battle);
		}
	}
	
	public void DiamondGOFight() {
		if (main.Instance.CheckDiamond(50)) {
			main.Instance.GoBattleInfo.type = BattleType.PVP;
			main.Instance.LoadLeveL(Level.Battle);
		}
	}
	
	/// <summary>
	/// After CheckDiamond(50) passes, the clear request is sent and the timer is hidden locally
	/// right away, without waiting for a reply.
	/// </summary>
	public void EndCoolTime() {
		if (main.Instance.CheckDiamond(50)) {
			stUserClearPvpCdTimeCmd cmd = new stUserClearPvpCdTimeCmd();
			NetworkManager.Instance.Send(cmd);
			StartCoolTime = false;
			Label_WaitTime.enabled = false;
			Img_WaitTime.enabled = false;
		}
	}
	
	static public PvPMain Instance
	{
		get { return s_Instance; }
	}
}
