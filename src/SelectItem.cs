/*
 * Applies one choice from a scrollable dropdown of sort, filter or group options when one of its
 * buttons is clicked. Each button carries the option it stands for. On click, the code reads the
 * list container's vertical offset and the active dropdown kind from SelectItemController. It acts
 * only when that offset falls in the 60-unit band for this button's option. A matching click
 * updates the shared CardSelect or GroupMain state, rebuilds the card panel or the chosen group,
 * and then destroys the dropdown.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on each option button. The button is expected to be a grandchild of the dropdown root: its
/// parent is the scrolling list of options, and that list's parent is the popup itself.
/// </summary>
public class SelectItem : MonoBehaviour {

	public UISprite imgHook;
	/// <summary>
	/// The option this button represents, set per button. A click has effect only if this value
	/// equals the option whose band contains the list's current y offset, so a mis-set value makes
	/// the button silently do nothing.
	/// </summary>
	public SelectItemType buttonSelectItemType;
	/// <summary>
	/// Parent transform of the button. Its localPosition.y is the scroll offset used to decide
	/// which option is centred, and it is read fresh on every click rather than cached.
	/// </summary>
	private Transform selectItems;
	/// <summary>
	/// Grandparent object. Destroying it closes the whole dropdown, this button included, after a
	/// choice is applied.
	/// </summary>
	private GameObject selector;

	// Use this for initialization
	void Start () {
		// The hierarchy is read once in Start. If the button has no parent, this line throws, and
		// OnClick would then fail on a null selectItems.
		selectItems = gameObject.transform.parent.transform;
		// This needs a second parent level too. If the button is later moved in the hierarchy,
		// Destroy(selector) would remove whatever object ends up two levels up.
		selector = gameObject.transform.parent.parent.gameObject;
	}

	/// <summary>
	/// NGUI sends this click message. The method picks a branch by the active dropdown kind, then
	/// picks an option by the list's y offset. Bands are open intervals 60 units wide, centred on
	/// 0, 60, 120 and so on. The first option uses (-30, 30), the second (30, 90), and so on. A
	/// branch runs only when the band and this button's own option agree, so clicking an off-centre
	/// button does nothing.
	/// </summary>
	void OnClick () {
		float selectItemsPosY;
		// This is a local offset, not a screen position. Scrolling the list by one option's height
		// (60 units) moves it into the next band.
		selectItemsPosY = selectItems.localPosition.y;
		
		// The dropdown kind is global state owned by SelectItemController, not by this button. The
		// same enum values, such as NoneStar, are therefore read differently under SortStar and
		// MagicStar only through this switch.
		switch (SelectItemController.Instance.currentSelectType) {
		// Sorting options for cards. Each branch passes its option as the attribute slot to
		// CardPanelInit and keeps the current star and camp filters. No sort label is refreshed
		// here.
		case SelectType.SortAtt:
			// Worked case: y = 12 gives the first band, so only a button whose option is None
			// reacts. At exactly y = 30 no band matches, because both bounds are strict, and the
			// click is ignored.
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.None) {
				// Only when cardRemarkLabel equals 4 is the drag menu shown again before the panel
				// is rebuilt. For any other value the drag menu is left as it is.
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				// The new option is passed explicitly instead of being read from
				// currentAttributeItem. That is why the panel can be rebuilt before the field
				// below is updated.
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.None,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				// The shared field is updated after the rebuild, so later rebuilds triggered from
				// other dropdowns pass this sort on as their attribute argument.
				CardSelect.Instance.currentAttributeItem = SelectItemType.None;
				// Destroy is deferred by Unity to the end of the frame, so it is kept as the last
				// step of every branch. Nothing after it in the branch depends on the popup.
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.LevelDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.LevelDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.LevelDesc;
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.LevelAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.LevelAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.LevelAsc;
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.AtkDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.AtkDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.AtkDesc;
				Destroy (selector);
			} else if (210 < selectItemsPosY && selectItemsPosY < 270 && buttonSelectItemType == SelectItemType.AtkAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.AtkAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.AtkAsc;
				Destroy (selector);
			} else if (270 < selectItemsPosY && selectItemsPosY < 330 && buttonSelectItemType == SelectItemType.HpDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.HpDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.HpDesc;
				Destroy (selector);
			} else if (330 < selectItemsPosY && selectItemsPosY < 390 && buttonSelectItemType == SelectItemType.HpAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.HpAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.HpAsc;
				Destroy (selector);
			} else if (390 < selectItemsPosY && selectItemsPosY < 450 && buttonSelectItemType == SelectItemType.LeadShipDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.LeadShipDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.LeadShipDesc;
				Destroy (selector);
			} else if (450 < selectItemsPosY && selectItemsPosY < 510 && buttonSelectItemType == SelectItemType.LeadShipAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.LeadShipAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.LeadShipAsc;
				Destroy (selector);
			} else if (510 < selectItemsPosY && selectItemsPosY < 570 && buttonSelectItemType == SelectItemType.WaitTurnDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.WaitTurnDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.WaitTurnDesc;
				Destroy (selector);
			} else if (570 < selectItemsPosY && selectItemsPosY < 630 && buttonSelectItemType == SelectItemType.WaitTurnAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.WaitTurnAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.WaitTurnAsc;
				Destroy (selector);
			}
			// Reached both after a match and when nothing matched. In the second case no state
			// changes and the popup is not destroyed.
			break;
		// Star filter for cards. This branch uses the same seven bands as MagicStar, from (-30,
		// 30) up to (330, 390), and replaces only the star slot of the panel arguments.
		case SelectType.SortStar:
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.NoneStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.NoneStar,
					campItems: CardSelect.Instance.currentCampItem);
				// The field must be assigned before ShowSortLabel. The label call reads
				// currentStarItem, so swapping these two lines would display the previous star
				// choice.
				CardSelect.Instance.currentStarItem = SelectItemType.NoneStar;
				// The label is given the active dropdown kind together with the new value, so the
				// same method serves star and camp labels.
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.OneStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.OneStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.OneStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.TwoStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.TwoStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.TwoStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.ThreeStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.ThreeStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.ThreeStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (210 < selectItemsPosY && selectItemsPosY < 270 && buttonSelectItemType == SelectItemType.FourStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.FourStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.FourStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (270 < selectItemsPosY && selectItemsPosY < 330 && buttonSelectItemType == SelectItemType.FiveStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.FiveStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.FiveStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (330 < selectItemsPosY && selectItemsPosY < 390 && buttonSelectItemType == SelectItemType.SixStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.SixStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.SixStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			}
			break;
		// Camp filter for cards. This branch has five bands, up to (210, 270), and replaces only
		// the camp slot while carrying over the attribute and star choices.
		case SelectType.SortCamp:
			
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.NoneCamp) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.NoneCamp);
				CardSelect.Instance.currentCampItem = SelectItemType.NoneCamp;
				// Here the label is driven by currentCampItem rather than the star field. It runs
				// after the assignment for the same reason as in the star branch.
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.WestShu) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.WestShu);
				CardSelect.Instance.currentCampItem = SelectItemType.WestShu;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.EastWu) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.EastWu);
				CardSelect.Instance.currentCampItem = SelectItemType.EastWu;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.NouthWei) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.NouthWei);
				CardSelect.Instance.currentCampItem = SelectItemType.NouthWei;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (210 < selectItemsPosY && selectItemsPosY < 270 && buttonSelectItemType == SelectItemType.QunXiong) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.QunXiong);
				CardSelect.Instance.currentCampItem = SelectItemType.QunXiong;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			}
			break;
		// Group switching. Unlike the other kinds, this does not touch CardSelect. It drives
		// GroupMain, and has four bands ending at 210.
		case SelectType.SortGroup:
			
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.GroupOne) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				GroupMain.Instance.SetDragMenuMainShow (true);//開啟DragMainMenu
				// Both pending change ids are cleared before the switch, so a card or magic change
				// started in the previous group is not carried into the new one.
				GroupMain.Instance.changeCardUID = 0;//初始化防未知錯誤
				GroupMain.Instance.changeMagicUID = 0;//初始化防未知錯誤
				// The number sent here is the 1-based group index. It matches the band position
				// and the cardA1 and eMagic1 lists used below.
				GroupMain.Instance.SendBattleCardarrCmdMsg (1);//更新組別
				// This is recorded before the lists are reset, so GroupMain already reports the
				// new group while its card and magic views are rebuilt.
				GroupMain.Instance.currentGroupItem = SelectItemType.GroupOne;

				// The card list and the magic list for the same group are reset together. Mixing
				// indices, for example cardA1 with eMagic2, would show one group's cards next to
				// another group's magic.
				CardGroupReset(GroupMain.Instance.cardA1);
				MagicGroupReset(GroupMain.Instance.eMagic1);
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.GroupTwo) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				GroupMain.Instance.SetDragMenuMainShow (true);//開啟DragMainMenu
				GroupMain.Instance.changeCardUID = 0;//初始化防未知錯誤
				GroupMain.Instance.changeMagicUID = 0;//初始化防未知錯誤
				GroupMain.Instance.SendBattleCardarrCmdMsg (2);//更新組別
				GroupMain.Instance.currentGroupItem = SelectItemType.GroupTwo;
				
				CardGroupReset(GroupMain.Instance.cardA2);
				MagicGroupReset(GroupMain.Instance.eMagic2);
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.GroupThree) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				GroupMain.Instance.SetDragMenuMainShow (true);//開啟DragMainMenu
				GroupMain.Instance.changeCardUID = 0;//初始化防未知錯誤
				GroupMain.Instance.changeMagicUID = 0;//初始化防未知錯誤
				GroupMain.Instance.SendBattleCardarrCmdMsg (3);//更新組別
				GroupMain.Instance.currentGroupItem = SelectItemType.GroupThree;
				
				CardGroupReset(GroupMain.Instance.cardA3);
				MagicGroupReset(GroupMain.Instance.eMagic3);
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.GroupFour) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				GroupMain.Instance.SetDragMenuMainShow (true);//開啟DragMainMenu
				GroupMain.Instance.changeCardUID = 0;//初始化防未知錯誤
				GroupMain.Instance.changeMagicUID = 0;//初始化防未知錯誤
				GroupMain.Instance.SendBattleCardarrCmdMsg (4);//更新組別
				GroupMain.Instance.currentGroupItem = SelectItemType.GroupFour;
				
				CardGroupReset(GroupMain.Instance.cardA4);
				MagicGroupReset(GroupMain.Instance.eMagic4);
				Destroy (selector);
			}
			break;
		// Magic sorting reuses the attribute slot and currentAttributeItem of CardSelect, the same
		// as SortAtt. A magic sort therefore replaces any card sort stored there, and no label is
		// refreshed.
		case SelectType.MagicSort:
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.MagicNone) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.MagicNone,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.MagicNone;
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.MagicLevelAsc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.MagicLevelAsc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.MagicLevelAsc;
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.MagicLevelDesc) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: SelectItemType.MagicLevelDesc,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentAttributeItem = SelectItemType.MagicLevelDesc;
				Destroy (selector);
			}
			break;
		// Star filter for magic. It uses the same SelectItemType values and CardSelect fields as
		// the card star filter, so both views share one star choice.
		case SelectType.MagicStar:
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.NoneStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.NoneStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.NoneStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.OneStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.OneStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.OneStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.TwoStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.TwoStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.TwoStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.ThreeStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.ThreeStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.ThreeStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (210 < selectItemsPosY && selectItemsPosY < 270 && buttonSelectItemType == SelectItemType.FourStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.FourStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.FourStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (270 < selectItemsPosY && selectItemsPosY < 330 && buttonSelectItemType == SelectItemType.FiveStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.FiveStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.FiveStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			} else if (330 < selectItemsPosY && selectItemsPosY < 390 && buttonSelectItemType == SelectItemType.SixStar) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: SelectItemType.SixStar,
					campItems: CardSelect.Instance.currentCampItem);
				CardSelect.Instance.currentStarItem = SelectItemType.SixStar;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentStarItem);
				Destroy (selector);
			}
			break;
		// Element filter for magic. It is stored in the camp slot and currentCampItem, so it
		// shares storage with the card camp filter, and it also refreshes the label.
		case SelectType.MagicCamp:
			
			if (-30 < selectItemsPosY && selectItemsPosY < 30 && buttonSelectItemType == SelectItemType.MagicStyleAll) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.MagicStyleAll);
				CardSelect.Instance.currentCampItem = SelectItemType.MagicStyleAll;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (30 < selectItemsPosY && selectItemsPosY < 90 && buttonSelectItemType == SelectItemType.MagicStyleWind) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.MagicStyleWind);
				CardSelect.Instance.currentCampItem = SelectItemType.MagicStyleWind;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (90 < selectItemsPosY && selectItemsPosY < 150 && buttonSelectItemType == SelectItemType.MagicStyleFire) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);
				
				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.MagicStyleFire);
				CardSelect.Instance.currentCampItem = SelectItemType.MagicStyleFire;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (150 < selectItemsPosY && selectItemsPosY < 210 && buttonSelectItemType == SelectItemType.MagicStyleWater) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.MagicStyleWater);
				CardSelect.Instance.currentCampItem = SelectItemType.MagicStyleWater;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			} else if (210 < selectItemsPosY && selectItemsPosY < 270 && buttonSelectItemType == SelectItemType.MagicStyleEarth) {
				if (main.Instance.cardRemarkLabel == 4)
					DragMenuMain.Instance.ShowDragMenu (true);

				CardSelect.Instance.CardPanelInit (
					isCheckBoxActivate: CardSelect.Instance.isCheckBoxActivate,
					attItems: CardSelect.Instance.currentAttributeItem,
					starItems: CardSelect.Instance.currentStarItem,
					campItems: SelectItemType.MagicStyleEarth);
				CardSelect.Instance.currentCampItem = SelectItemType.MagicStyleEarth;
				CardSelect.Instance.ShowSortLabel (SelectItemController.Instance.currentSelectType, CardSelect.Instance.currentCampItem);
				Destroy (selector);
			}
			break;
		// Any other dropdown kind ignores clicks. The popup is not destroyed in that case.
		default:
			break;
		}
	}

	/// <summary>
	/// Rebuilds the group view from one group's card id list. The same list is passed to both
	/// calls, with the player info coming from main.
	/// </summary>
	public void CardGroupReset(List<uint> cardGroup) {
		// Group info is initialized from the player data before the cards are placed. The order is
		// kept so that CardGroupSet runs against freshly initialized group info.
		GroupMain.Instance.GroupInfoInit (main.Instance.playInfo, cardGroup);
		GroupMain.Instance.CardGroupSet (cardGroup);
	}

	/// <summary>
	/// Only the magic slots are refreshed here. No player info is reapplied, unlike in
	/// CardGroupReset.
	/// </summary>
	public void MagicGroupReset(List<uint> magicGroup) {
		GroupMain.Instance.MagicGroupSet (magicGroup);
	}
	
}
