/*
 * Drives a five-die gamble screen in which each die is a clickable ChangeDiceClick and
 * GambleControler keeps the shared state. GambleControler.changeBetData holds one flag per die,
 * where 0 marks a locked die and 1 marks a free one. Clicking a die after a result exists locks or
 * unlocks it through GambleControler, capped at four locked dice. Server callbacks arrive through
 * SetBetDayCount and SetGambleResult. SetGambleResult re-rolls either every die or only the
 * entries still flagged 1, using coroutines that stagger the dice animations before showing the
 * final sprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
	

public class ChangeDiceClick : MonoBehaviour {
	
	public GambleControler GambleControler;
	public FrameAnimation Bet;
	public FrameAnimation Light;	
	public GameObject Lock;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Clicks do nothing until GambleControler.isNoAward is set, which happens only once
	/// SetBetDayCount has seen a nonzero result. A die with both Light and Lock hidden gets locked.
	/// A die with both shown gets unlocked. Any other mix is ignored.
	/// </summary>
	void OnClick () {
		if (!GambleControler.isNoAward) {
			return;
		}
		if (!Light.gameObject.activeSelf && !Lock.activeSelf) {
			if (main.Instance.playInfo.gold < 0) {
				main.Instance.MessageBox("不够本次操作所需消耗的金币，请充值。。");
				return;
			}
			// IsCanChangeBetData returns false once four entries are already 0, so the fifth die
			// can never be locked.
			if (GambleControler.IsCanChangeBetData()) {
				SetlightAniEnable(false);
				GambleControler.ChangeBetData(GetIndex());
				SetlightAniEnable(true);
				SetLock(true);
			}
			else {
				main.Instance.MessageBox("不可以全部锁定");
			}
		}
		else if (Lock.activeSelf && Light.gameObject.activeSelf)
		{
			SetlightAniEnable(true);
			GambleControler.CancelChangeBetData(GetIndex());
			SetlightAniEnable(false);
			SetLock(false);
		}
	}
	
	/// <summary>
	/// Maps the GameObject name to a die slot by testing the digits 1 to 5 in that order, so
	/// "Dice3" gives 2. A name with none of them falls back to 0, and a name holding several digits
	/// takes the first one tested.
	/// </summary>
	public byte GetIndex() {
		if (gameObject.name.Contains("1")) {
			return 0;
		}
		if (gameObject.name.Contains("2")) {
			return 1;
		}
		if (gameObject.name.Contains("3")) {
			return 2;
		}
		if (gameObject.name.Contains("4")) {
			return 3;
		}
		if (gameObject.name.Contains("5")) {
			return 4;
		}
		return 0;
	}
	
	public bool GetLock() {
		return Lock.activeSelf;
	}
	
	public void SetLock(bool show) {
		Lock.SetActive(show);		
	}
	
	public void SetBetByName(string spName) {
		Bet.GetComponent<UISprite>().spriteName = spName;
	}
	
	public void SetBetAniEnabled(bool ena) {
		Bet.enabled = ena;
	}
	
	/// <summary>
	/// Toggles both the Light object's active state and its FrameAnimation component, so the glow
	/// is shown and animated together.
	/// </summary>
	public void SetlightAniEnable(bool ena) {
		Light.gameObject.SetActive(ena);
		Light.enabled = ena;
	}
}

public class GambleControler : LoginControlerBase {
	
	/// <summary>
	/// Set by SetGetReward and cleared after SynchroMoney has shown the gold gained once.
	/// </summary>
	private bool isGetReward = false;
	/// <summary>
	/// Bets used today. Every label shows 10 minus this value, so a count of 3 displays 7.
	/// </summary>
	private uint BetDayCount_;
	private byte[] GambleResult;
	/// <summary>
	/// One flag per die, indexed by GetIndex. 0 means locked by the player and 1 means free, and
	/// every entry starts at 1.
	/// </summary>
	[HideInInspector]
	public byte[] changeBetData = new byte[]{1, 1, 1, 1, 1};
	
	public ChangeDiceClick[] ChangeDiceClick;
	public TryLuckBtn tryLuckBtn;
	public ChangePointBtn changePointBtn;
	public bool isNoAward = false;
	
	void OnEnable () {
	
	}
	
	public void InitScene()
	{
		stUserRequestBetDayCountCmd cmd = new stUserRequestBetDayCountCmd();
		NetworkManager.Instance.Send(cmd);
	}
	
	public void ChangeBetData(byte index)
	{
		SetchangeBetData(index);
	}
	
	/// <summary>
	/// Restores the die's flag to 1. If that leaves no die locked, it puts the buttons back into
	/// the award state.
	/// </summary>
	public void CancelChangeBetData(byte index)
	{
		CancalSetchangeBetData(index);
		if (!IsChangeBetData())
		{
			changePointBtn.SetUseAble(false);
			tryLuckBtn.SetAward();
			changePointBtn.SetUseAble(false);
		}
	}
	
	/// <summary>
	/// Clears the stored result and shows the default "casino_1" face on every die. It returns
	/// before touching the dice if no GambleReward child exists.
	/// </summary>
	public void ResetBetData() {
		GambleResult = null;
		GambleReward g = transform.GetComponentInChildren<GambleReward>();
		if (g == null) {
			return;
		}
		g.Number = (10 - BetDayCount_).ToString();
		for (int i = 0; i < ChangeDiceClick.Length; i++) {
			ChangeDiceClick[i].SetBetByName("casino_1");
			ChangeDiceClick[i].SetlightAniEnable(false);
		}
		tryLuckBtn.SetLuck();
		changePointBtn.SetVisible(false);
		main.Instance.LoadingCircle(false);
	}
	
	public void SynchroMoney() {
		GambleReward g = transform.GetComponentInChildren<GambleReward>();
		if (g == null) {
			return;
		}
		// The gain is the current gold minus the gold still shown on the label, so it has to be
		// computed before g.gold is overwritten below.
		if (isGetReward) {
			main.Instance.MessageBox("获得" + (main.Instance.playInfo.gold - uint.Parse(g.gold)) + "金币");
			isGetReward = false;
		}
		g.Diamond = main.Instance.playInfo.diamond.ToString();
		g.gold = main.Instance.playInfo.gold.ToString();
		g.Number = (10 - BetDayCount_).ToString();

	}
	
	public void AddBetDayCount() {
		GambleReward g = transform.GetComponentInChildren<GambleReward>();
		if (g == null) {
			return;
		}
		BetDayCount_++;
		g.Number = (10 - BetDayCount_).ToString();
	}
	
	/// <summary>
	/// Any nonzero entry in result counts as an existing roll. It sets isNoAward and shows the face
	/// "casino_" plus the value, so 4 gives "casino_4". result is indexed against ChangeDiceClick,
	/// so it must not be longer than that array.
	/// </summary>
	public void SetBetDayCount(uint count, byte[] result) {
		BetDayCount_ = count;
		GambleResult = result;
		GambleReward g = transform.GetComponentInChildren<GambleReward>();
		if (g == null) {
			return;
		}
		g.Number = (10 - BetDayCount_).ToString();
		g.Diamond = main.Instance.playInfo.diamond.ToString();
		g.gold = main.Instance.playInfo.gold.ToString();
		for (int i = 0; i < result.Length; i++) {
			if (result[i] != 0) {
				if (!isNoAward) {
					isNoAward = true;
				}
				ChangeDiceClick[i].SetBetByName(string.Format("{0}_{1}", "casino",result[i]));
			}
		}
		if (isNoAward) {
			tryLuckBtn.SetAward();
			changePointBtn.SetUseAble(false);
		} else {
			tryLuckBtn.SetLuck();
			changePointBtn.SetVisible(false);
			SetAllLightAnimation(false);
		}
		
		main.Instance.LoadingCircle(false);
	}
	
	/// <summary>
	/// When any die is locked, only the entries still flagged 1 lose their light and lock before
	/// being re-animated. Otherwise all five dice roll.
	/// </summary>
	public void SetGambleResult(byte[] result) {
		main.Instance.LoadingCircle(false);
		
		if (IsChangeBetData())
		{
			List<byte> ss = GetChangeBetIndex();
			for (byte i = 0; i < ss.Count; i++)
			{
				ChangeDiceClick[ss[i]].SetlightAniEnable(false);
				ChangeDiceClick[ss[i]].SetLock(false);
			}
			GambleResult = result;
			StartCoroutine(ChangeGambleAnimation());
		}
		else
		{
			GambleResult = result;
			StartCoroutine(GambleAnimation());
		}
	}
	
	private IEnumerator ChangeGambleAnimation()
	{
		List<byte> list = null;
		list = GetChangeBetIndex();
		for (byte i = 0 ; i < list.Count ; i++)
		{
			ChangeDiceClick[list[i]].SetBetAniEnabled(true);
			yield return new WaitForSeconds(0.05f);
		}
		// The dice spin for a random time between 0.5 and 1.5 seconds before they stop one by one,
		// 0.05 seconds apart.
		yield return new WaitForSeconds(Random.value + 0.5f);
		for (byte i = 0 ; i < list.Count ; i++)
		{
			ChangeDiceClick[list[i]].SetBetAniEnabled(false);
			// GambleResult is read at the die's own index, so the server result covers all five
			// slots even when only some of them are re-rolled.
			ChangeDiceClick[list[i]].SetBetByName("casino_" + GambleResult[list[i]]);
			yield return new WaitForSeconds(0.05f);
		}
		tryLuckBtn.SetAward();
		changePointBtn.SetUseAble(false);
		yield return 0;
	}
	
	private IEnumerator GambleAnimation() {
		if (GambleResult == null || BetDayCount_ == 0) {
			yield return 0;
		}
		
		for (int i = 0; i < ChangeDiceClick.Length; i++) {
			ChangeDiceClick[i].SetBetAniEnabled(true);
			yield return new WaitForSeconds(0.05f);
		}
		
		yield return new WaitForSeconds(Random.value + 0.5f);
		
		for (int i = 0; i < ChangeDiceClick.Length; i++) {
			ChangeDiceClick[i].SetBetAniEnabled(false);
			ChangeDiceClick[i].SetBetByName("casino_" + GambleResult[i]);
			yield return new WaitForSeconds(0.05f);
		}
		
		tryLuckBtn.SetAward();
		changePointBtn.SetUseAble(false);
		yield return 0;
	}
	
	public void LightAnimation(byte index, bool show) {
		ChangeDiceClick[index].SetlightAniEnable(show);
	}
	
	/// <summary>
	/// Unlocks every die and resets every flag to 1 through CancelChangeBetData. Unlike
	/// SetSelectedNoLock, it leaves the lights on.
	/// </summary>
	public void SetAllNoLock() {
		for(byte i = 0; i < ChangeDiceClick.Length; i++) {
			ChangeDiceClick[i].SetLock(false);
			CancelChangeBetData(i);
			LightAnimation(i, true);
		}
		
		tryLuckBtn.SetAward();
	}
	
	public void SetSelectedNoLock() {
		for (byte i = 0; i < ChangeDiceClick.Length; i++)
		{
			ChangeDiceClick[i].SetLock(false);
			LightAnimation(i,false);
		}
	}
	
	public void SetAllLightAnimation(bool show) {
		for (byte i = 0; i < ChangeDiceClick.Length; i++) {
			LightAnimation(i, show);
		}
	}
	
	#region get and set

	/// <summary>
	/// Bets remaining out of 10, the same value the GambleReward label shows.
	/// </summary>
	public uint BetDayCount {
		get { return 10-BetDayCount_;}
	}
	
	public void SetGetReward(){
		isGetReward = true;
	}
	
	/// <summary>
	/// Out-of-range indices are ignored. A byte is never below 0, so the upper bound is the only
	/// active check.
	/// </summary>
	private void SetchangeBetData(byte index)
	{
		if (index < 0 || index > changeBetData.Length-1) return ;
		changeBetData[index] = 0;
	}
	
	private void CancalSetchangeBetData(byte index)
	{
		if (index < 0 || index > changeBetData.Length-1) return;
		changeBetData[index] = 1;
	}
	
	public bool IsChangeBetData()
	{
		for (byte i = 0; i<changeBetData.Length; i++)
		{
			if (changeBetData[i] == 0)
			{
				return true;
			}
		}
		return false;
	}
	
	public void ResetchangeBetData()
	{
		for (byte i = 0; i < changeBetData.Length; i++)
		{
			changeBetData[i] = 1;
		}
	}
	
	/// <summary>
	/// Collects the indices whose flag is still 1, which are the free dice. With dice 0 and 2
	/// locked this gives [1, 3, 4].
	/// </summary>
	private List<byte> GetChangeBetIndex()
	{
		List<byte> list = new List<byte>();
		for (byte i = 0; i < changeBetData.Length; i ++)
		{
			if(changeBetData[i] == 1)
			{
				list.Add(i);
			}
		}
		
		return list;
	}
	
	/// <summary>
	/// Counts the locked dice and allows another lock only while fewer than four are locked.
	/// </summary>
	public bool IsCanChangeBetData()
	{
		byte count = 0;
		for (byte i= 0; i < changeBetData.Length; i++ ) {
			if (changeBetData[i] == 0) {
				count ++;
			}
		}
		if (count >= 4) {
			return false;
		} else {
			return true;
		}
	}
	#endregion
}
