/*
 * Singleton, set in its constructor, that maps Level values to scene names and loads those scenes
 * asynchronously. Init must run before any load, because the name dictionary is empty until then.
 * LoadLeveL can redirect a request, drops duplicates and starts LoadLeveLAsync on main's coroutine
 * runner. After the scene loads, the coroutine updates CurrentLevel, notifies main, advances or
 * starts helper steps, refreshes DragMenuMain and picks the background music.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
/** Level 管理
 * 该类是一个单件，用于控制游戏场景
 */
public class LeveLManager
{
	public Level CurrentLevel;								//当前场景
	
	/// <summary>
	/// The level being loaded. It is reset to None when the load finishes and is used to drop
	/// repeated requests for the same level.
	/// </summary>
	private Level CurrentLoading;							//将要加载场景
	private static LeveLManager s_Instance;

	private Dictionary<Level, string> m_LevelStageName = new Dictionary<Level, string>();

	public LeveLManager()
	{
		//设置单件
		s_Instance = this;
	}

	/** 初始化场景ID
	 */
	public void Init()
	{
		m_LevelStageName[Level.Login] = "Scene1_Login";
		m_LevelStageName[Level.Battle] = "Scene2_Battle";
		m_LevelStageName[Level.Card] = "Scene3_Card";
		m_LevelStageName[Level.Interface] = "Scene4_Interface";
		m_LevelStageName[Level.Group] = "Scene5_Group";
		m_LevelStageName[Level.Map] = "Scene6_Map";
		m_LevelStageName[Level.PvP] = "Scene7_PvP";
		m_LevelStageName[Level.HuntingFate] = "Scene8_HuntingFate";
		m_LevelStageName[Level.Magic] = "Scene9_Magic";
		m_LevelStageName[Level.DrawCard] = "Scene10_DrawCard";
		m_LevelStageName[Level.Fane] = "Scene11_Fane";
		m_LevelStageName[Level.CardSell] = "Scene12_CardSell";
		m_LevelStageName[Level.Battle3D] = "Scene13_Battle3D";
	}

	private IEnumerator LoadLeveLAsync(Level level)
	{
		string LevelName = m_LevelStageName[level];

		AsyncOperation aob = Application.LoadLevelAsync(LevelName);
		
		yield return aob;
		CurrentLoading = Level.None;
		
		CurrentLevel = level;
		
		yield return new WaitForSeconds(.15f);
		main.Instance.LevelAnimEnd();
		
		yield return new WaitForSeconds(0.2f);

		
		// A helper step waiting on the load is released once; the flag is cleared before NextStep.
		if(main.Instance.HelperManager.LoadLevelWait)
		{
			main.Instance.HelperManager.LoadLevelWait = false;
			main.Instance.HelperManager.NextStep();
		}
		// A queued helper only starts on Interface, which LoadLeveL forces whenever LoadLevelStart
		// is nonzero.
		if(main.Instance.HelperManager.LoadLevelStart != 0 && CurrentLevel==Level.Interface)
		{
			main.Instance.HelperManager.StartNewHelper(main.Instance.HelperManager.LoadLevelStart);
			main.Instance.HelperManager.LoadLevelStart = 0;
		}
		
		DragMenuMain.Instance.RefreshMenu();
		if(CurrentLevel==Level.Battle || CurrentLevel==Level.Battle3D)
			main.Instance.SoundManager.PlayBGM(SoundName.battle);
		else if(CurrentLevel == Level.Login)
			main.Instance.SoundManager.PlayBGM(SoundName.login);
		else
			main.Instance.SoundManager.PlayBGM(SoundName.main);
	}
	
	/** 加载场景
	 */
	public void LoadLeveL(Level level)
	{
		// While a helper start is queued, every load request is redirected to Interface.
		if(main.Instance.HelperManager.LoadLevelStart != 0)
		{
			level = Level.Interface;
		}
		if(CurrentLoading == level)
		{
			return;
		}
		else
		{
			CurrentLoading = level;
		}
		
		if(level == Level.Interface)
		{
			main.Instance.GoSceneType = SecondaryButton.Null;
		}
		DragMenuMain.Instance.ShowStrengthen(false,DragMenuType.Battle);
		// Battle is swapped for Battle3D after the duplicate check. CurrentLoading therefore holds
		// Battle while Battle3D loads, so a second Battle request during that load is still
		// dropped.
		if(level==Level.Battle)
		{
			level = Level.Battle3D;
		}		
		// LeveLManager is not a MonoBehaviour, so it borrows main's StartCoroutine to run the
		// load.
		main.Instance.StartCoroutine(LoadLeveLAsync(level));
	}

	public float LoadLevel
	{
		get
		{
			// Reports streaming progress for the current level's scene, not for the one being
			// loaded.
			return Application.GetStreamProgressForLevel(m_LevelStageName[CurrentLevel]);
		}
	}
	
	/** 只读属性获取Level管理实例
	 */
	public static LeveLManager Instance
	{
		get { return s_Instance; }
	}
}
