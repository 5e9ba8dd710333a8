using UnityEngine;

/// <summary>
/// The side menu's sub-menu. Strengthen, Temple, Battle and Gamble each open their own page of
/// sub-screen buttons; a sub-screen button sets GoSceneType and loads the level that reads it.
/// </summary>
public class SecondaryControler : InterfacePanelBasic
{
	public GameObject StrengthenMenu;
	public GameObject TempleMenu;
	public GameObject BattleMenu;
	public GameObject GambleMenu;
	
	void OnEnable()
	{
		ShowPanel();
	}
	
	public void Show(bool show,DragMenuType menutype)
	{
		// Every level load and menu refresh hides the sub-menu, so hiding is immediate; the side
		// menu comes back with the next RefreshMenu.
		if(!show)
		{
			gameObject.SetActive(false);
			return;
		}
		StrengthenMenu.SetActive(menutype==DragMenuType.Strengthen);
		TempleMenu.SetActive(menutype==DragMenuType.Temple);
		BattleMenu.SetActive(menutype==DragMenuType.Battle);
		GambleMenu.SetActive(menutype==DragMenuType.Gamble);
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// GoSceneType is set before the level load so the scene root can pick its view, as the
	/// tutorial's HeiMuButton does.
	/// </summary>
	public void GoScene(SecondaryButton type)
	{
		switch(type)
		{
		case SecondaryButton.Mission:
			main.Instance.GoSceneType = type;
			main.Instance.LoadLeveL(Level.Map);
			break;
		// The same level checks as the side menu's ARide button (11) and the menu bar's Temple (12)
		// and Battle (8).
		case SecondaryButton.ARide:
			if(main.Instance.CheckLevel(11u))
			{
				main.Instance.GoSceneType = type;
				main.Instance.LoadLeveL(Level.Map);
			}
			break;
		case SecondaryButton.RoleStreng:
			main.Instance.GoSceneType = type;
			main.Instance.LoadLeveL(Level.Card);
			break;
		case SecondaryButton.MagicStreng:
			main.Instance.GoSceneType = type;
			main.Instance.LoadLeveL(Level.Magic);
			break;
		case SecondaryButton.Sell:
			main.Instance.GoSceneType = type;
			main.Instance.LoadLeveL(Level.CardSell);
			break;
		case SecondaryButton.Soul:
		case SecondaryButton.Altar:
		case SecondaryButton.Wardrum:
			if(main.Instance.CheckLevel(12u))
			{
				main.Instance.GoSceneType = type;
				main.Instance.LoadLeveL(Level.Fane);
			}
			break;
		case SecondaryButton.Tavern:
		case SecondaryButton.ZhenTu:
			main.Instance.GoSceneType = type;
			main.Instance.LoadLeveL(Level.HuntingFate);
			break;
		case SecondaryButton.Battle:
			if(main.Instance.CheckLevel(8u))
			{
				main.Instance.GoSceneType = type;
				main.Instance.LoadLeveL(Level.PvP);
			}
			break;
		}
	}
}
