/*
 * Drives the slide-in side menu and the return button. LeveLManager calls RefreshMenu after every
 * scene load. RefreshMenu first resets all buttons and then, based on the current level and main's
 * GoSceneType, shows a configured button set or only the return button. RefreshButton reads the
 * button list from ConfigManager, activates those buttons stacked 125 units apart, and slides the
 * menu in through ShowDragMenu. The isshow field tracks the visible state, so repeated show or
 * hide calls do not replay the tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragMenuMain : MonoBehaviour
{
	public GameObject DragMenuControler;
	public SecondaryControler SecondaryController;
	public GameObject ButtonRetrun;
	public TweenPosition MenuPos;
	/// <summary>
	/// Last state passed to ShowDragMenu. It starts false, so an early hide request is ignored and
	/// the first show plays the tween.
	/// </summary>
	private bool isshow;
	
	public List<GameObject> MenuButtonObj = new List<GameObject>();
	
	/// <summary>
	/// The singleton is assigned in the constructor, so Instance refers to the most recently
	/// constructed component.
	/// </summary>
	public DragMenuMain()
	{
		s_Instance = this;
	}
	
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
	
	public void ShowDragMenu(bool show)
	{
		if(show==isshow)
		{
			return;
		}
		MenuAnim(show);
		// On the Interface scene the return button is not toggled here; RefreshMenu explicitly
		// turns it off for that level.
		if(LeveLManager.Instance.CurrentLevel!=Level.Interface)
		{
			ButtonRetrun.SetActive(show);
		}
		isshow = show;
	}
	
	public bool DragMenuControlerIsShow()
	{
		return isshow;
	}
	
	public void ShowStrengthen(bool show,DragMenuType menutype)
	{
		SecondaryController.Show(show,menutype);
	}
	
	public void RefreshMenu()
	{
		//显示或隐藏弹出来的东西
		InitAllButton();
		switch(LeveLManager.Instance.CurrentLevel)
		{
		case Level.Login:			
			break;
		case Level.Interface:
			RefreshButton(MainMenuLevel.Interface);
			ButtonRetrun.SetActive(false);
			break;
		case Level.Card:
			RefreshButton(MainMenuLevel.Card);
			break;
		case Level.Group:
			RefreshButton(MainMenuLevel.Group);
			break;
		case Level.PvP:
			RefreshButton(MainMenuLevel.PvP);
			break;
		case Level.HuntingFate:
			switch(main.Instance.GoSceneType)
			{
			case SecondaryButton.Tavern:
				ButtonRetrun.SetActive(true);
				break;
			case SecondaryButton.ZhenTu:
				RefreshButton(MainMenuLevel.HuntingFate);
				break;
			}
			break;
		case Level.Magic:
			RefreshButton(MainMenuLevel.Magic);
			break;
		case Level.Map:
			switch(main.Instance.GoSceneType)
			{
			case SecondaryButton.ARide:
				// On the ARide map, the tower buttons are only shown while the tower draw-card
				// panel is inactive.
				if(!MapMain.Instance.TowerManager.DarwCardPanel.activeSelf)
				{
					RefreshButton(MainMenuLevel.Tower);
				}			
				break;
			// default(SecondaryButton) matches the enum's zero-valued member. Any other
			// GoSceneType on Map leaves everything as InitAllButton reset it.
			case default(SecondaryButton):
				ButtonRetrun.SetActive(true);
				break;
			}			
			break;
		case Level.DrawCard:
			ButtonRetrun.SetActive(true);
			break;
		case Level.Fane:
			ButtonRetrun.SetActive(true);
			break;
		case Level.CardSell:
			RefreshButton(MainMenuLevel.CardSell);
			break;
		}		
	}
	
	private void InitAllButton()
	{
		ShowStrengthen(false,DragMenuType.Temple);
		foreach(GameObject temp in MenuButtonObj)
		{
			// Every button is parked at the origin and hidden, so only the buttons a later
			// RefreshButton activates are visible, at the positions it assigns.
			temp.transform.localPosition = Vector3.zero;
			temp.SetActive(false);
		}
		ButtonRetrun.SetActive(false);
		// Restores a fixed clip range and a y offset of 120, discarding any scroll left over from
		// the previous scene.
		DragMenuControler.transform.GetComponent<UIPanel>().clipRange 
			= new Vector4(0f,-188f,130f,510f);
		DragMenuControler.transform.localPosition 
			= new Vector3(DragMenuControler.transform.localPosition.x,120f,0f);
	}
	
	public void RefreshButton(MainMenuLevel Level)
	{
		ButtonRetrun.SetActive(true);
		List<DragMenuType> NewButtonMenu = new List<DragMenuType>();
		string[] ButtonMenu = ConfigManager.Instance.MainMenuConfigDic[Level];		
		// Each config element is an integer DragMenuType value parsed with int.Parse. If the first
		// element is empty, the list stays empty and only the return button and the menu slide
		// remain.
		if(ButtonMenu[0] != string.Empty)
		{
			foreach(var temp in ButtonMenu)
			{
				NewButtonMenu.Add((DragMenuType)int.Parse(temp));
			}
		}
		for(int i=0;i<NewButtonMenu.Count;i++)
		{
			// The enum value doubles as the index into MenuButtonObj, so that list must be ordered
			// by DragMenuType. Example: the third entry (i = 2) is placed at y = -250.
			int index = (int)NewButtonMenu[i];
			MenuButtonObj[index].SetActive(true);	
			MenuButtonObj[index].transform.localPosition 
				= new Vector3(0,i*-125,0);
		}
		ShowDragMenu(true);
	}
	
	IEnumerator MoveButton()
	{
		List<DragMenuType> NewButtonMenu = new List<DragMenuType>();
		NewButtonMenu.Add(DragMenuType.DrawCard);
		NewButtonMenu.Add(DragMenuType.Strengthen);
		NewButtonMenu.Add(DragMenuType.Temple);
		NewButtonMenu.Add(DragMenuType.Battle);

		for(int i=0;i < NewButtonMenu.Count;i++)
		{
			int index = (int)NewButtonMenu[i];
			MenuButtonObj[index].SetActive(true);	
			MenuButtonObj[index].transform.localPosition = new Vector3(0,i*-125,0);
		}
		ShowDragMenu(true);
		// Each tween target is computed from the button's current y. For example, Battle at i = 3
		// sits at -375 and moves to -125 for helper id 13 or 14, or to 0 for id 15. Other ids
		// leave the buttons in place.
		int GTID = (int)main.Instance.HelperManager.GettyroID();
		switch(GTID)
		{
		case 13:
		case 14:
			foreach(DragMenuType temp in NewButtonMenu)
			{
				TweenPosition.Begin(MenuButtonObj[(int)temp],
				                    0.4f,
				                    new Vector3(0,MenuButtonObj[(int)temp].transform
				            		.localPosition.y+250f,0));
			}
			break;
		case 15:
			foreach(DragMenuType temp in NewButtonMenu)
			{
				TweenPosition.Begin(MenuButtonObj[(int)temp],
				                    0.4f,
				                    new Vector3(0,MenuButtonObj[(int)temp].transform
				            		.localPosition.y+375f,0));
			}
			break;
		}

		// Waits the same 0.4 s as the tweens, so the helper's NextStep runs after the buttons have
		// settled.
		yield return new WaitForSeconds(0.4f);
		main.Instance.HelperManager.NextStep();
	}
	
	public void MenuAnim(bool play)
	{
		// The tween runs between the off-screen x of 550 and the visible x of 410, keeping the
		// current y. Play(true) slides the menu in; Play(false) plays it in reverse, sliding it
		// out.
		MenuPos.from = new Vector3(550f,MenuPos.transform.localPosition.y,0);
		MenuPos.to = new Vector3(410f,MenuPos.transform.localPosition.y,0);
		MenuPos.Play(play);
	}
	
	public void HideMenu()
	{
		ShowDragMenu(false);
	}
	
	private static DragMenuMain s_Instance;
	public static DragMenuMain Instance { get { return s_Instance; } }
}
