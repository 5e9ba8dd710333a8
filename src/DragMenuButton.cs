/*
 * Click handler for one side-menu button. NGUI sends OnClick, and the switch on ButtonType sends
 * the click to one of three kinds of action. Some cases set main.Instance.GoSceneType and then
 * load a scene. Some hide the drag menu and open the secondary panel through DragMenuMain. The
 * rest call an action on the singleton of the current scene (PvP, HuntingFate, Magic, Map,
 * CardStrengthen, Group, CardSell), so each of those cases expects that singleton's Instance to be
 * set.
 */
using UnityEngine;
//左导航按钮按下后的Script
public class DragMenuButton : MonoBehaviour
{
	/// <summary>
	/// Set in the Inspector; it picks which case of the switch runs. A value with no case makes the
	/// click do nothing.
	/// </summary>
	public DragMenuType ButtonType;
	void OnClick()
	{
		switch(ButtonType)
		{
			case DragMenuType.DrawCard:
				// DrawCard and ARide are gated by CheckLevel with 4 and 11; when the check returns
				// false the click does nothing here.
				if(main.Instance.CheckLevel(4u))
				{
					// GoSceneType is set before LoadLeveL because DragMenuMain.RefreshMenu reads
					// it after the load to choose the Map and HuntingFate buttons.
					main.Instance.GoSceneType = SecondaryButton.Null;
					main.Instance.LoadLeveL(Level.DrawCard);
				}
				break;
			// Battle takes the same path as Strengthen, Temple and Gamble: the drag menu slides
			// out and the secondary panel opens for this button's type.
			case DragMenuType.Battle:	
				DragMenuMain.Instance.ShowDragMenu(false);
				DragMenuMain.Instance.ShowStrengthen(true,ButtonType);
				break;
			case DragMenuType.War:
				main.Instance.GoSceneType = SecondaryButton.Mission;
				main.Instance.LoadLeveL(Level.Map);
				break;
			case DragMenuType.Strengthen:
			case DragMenuType.Temple:			
			case DragMenuType.Gamble:
				DragMenuMain.Instance.ShowDragMenu(false);
				DragMenuMain.Instance.ShowStrengthen(true,ButtonType);
				break;
			case DragMenuType.ARide:
				if(main.Instance.CheckLevel(11u))
				{
					main.Instance.GoSceneType = SecondaryButton.ARide;
					main.Instance.LoadLeveL(Level.Map);
				}
				break;
			case DragMenuType.PvP_reward:
				PvPMain.Instance.PvPreward();
				break;
			case DragMenuType.PvP_Rule:
				PvPMain.Instance.ShowRule();
				break;
			case DragMenuType.HuntingFate_Hunting:				
				HuntingFateMain.Instance.HuntingFate();
				break;
			case DragMenuType.HuntingFate_AutoSell:
				HuntingFateMain.Instance.AutoSell();
				break;
			case DragMenuType.HuntingFate_ExChange:
				HuntingFateMain.Instance.ExChange();
				break;
			case DragMenuType.Magic_Upgrade:
				MagicMain.Instance.SendUpgradeMagicMsg();
				break;
			case DragMenuType.Magic_Preview:
				MagicMain.Instance.PreviewPanel();
				break;			
			case DragMenuType.Tower_Fight:
				MapMain.Instance.TowerFight();
				break;
			case DragMenuType.Tower_Refresh:
				MapMain.Instance.TowerRefresh();
				break;
			case DragMenuType.Tower_Reset:
				MapMain.Instance.TowerReSet();
				break;
			case DragMenuType.Tower_ExChange:
				MapMain.Instance.TowerExChange();
				break;
			case DragMenuType.Card_Upgrade:
				CardStrengthenMain.Instance.SendUpgradeMsg();
				break;
			case DragMenuType.Card_Preview:
				CardStrengthenMain.Instance.PreviewPanel();
				break;
			case DragMenuType.Card_RisingStar:
				CardStrengthenMain.Instance.SendUpStarMsg();
				break;
			case DragMenuType.Card_SkillUp:
				CardStrengthenMain.Instance.SendUpSkillMsg();
				break;
			case DragMenuType.Card_Reborn:
				CardStrengthenMain.Instance.SendRebornMsg();
				break;
			case DragMenuType.Group_CardSet:
				GroupMain.Instance.CardSet();
				break;
			case DragMenuType.Group_MagicSet:
				GroupMain.Instance.MagicSet();
				break;
			case DragMenuType.Group_AutoSet:
				// Auto-setting works on whichever card group GroupMain currently holds.
				GroupMain.Instance.AutoSetCards(GroupMain.Instance.currentCardGroup);
				break;
			case DragMenuType.Card_Sale:
				// The sell mode is assigned before PanelInit, so the panel is set up for cards
				// here and for magic in the next case.
				CardSellMain.Instance.currentSellType = SellType.SellCard;
				CardSellMain.Instance.PanelInit();
				break;
			case DragMenuType.Magic_Sale:
				CardSellMain.Instance.currentSellType = SellType.SellMagic;
				CardSellMain.Instance.PanelInit();
				break;			
		}
	}
	
}
