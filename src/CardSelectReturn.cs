/*
 * Handles the return click from a shared card-selection screen, using
 * main.Instance.cardRemarkLabel to tell where the player came from: 1 is lineup setup, 2 is card
 * strengthening and 3 is magic upgrade. Inside each branch, a second marker on that screen's
 * singleton picks an operation. That operation restores the menus, hides the selection view and
 * loads the chosen target or materials. The class keeps no state of its own; it reads and writes
 * shared singletons, and several operations reset their marker to 0 once it has been consumed.
 */
using UnityEngine;

public class CardSelectReturn : MonoBehaviour {

	void OnClick(){
		// The drag menu is shown first, and remarkLabel is cleared at the end whichever sub-branch
		// ran, including none.
		if(main .Instance .cardRemarkLabel ==1){   //从卡牌界面跳转而来的返回事件   监控布阵阶段的一些跳转功能
			GroupMain .Instance .SetDragMenuMainShow (true);


			if(GroupMain .Instance .remarkLabel ==1){
				GroupMain .Instance .isShowCheckCard =true;
				GroupSetOperation ();
			}else if (GroupMain .Instance .remarkLabel ==2){
				GroupSetMagicOperation ();
			}


			GroupMain .Instance .remarkLabel=0;
		}
		else  if(main .Instance .cardRemarkLabel ==2  ){          //从卡牌返回卡牌强化界面的事件监听
			// remarkCardChoose 1 means a target pick and 2 means a materials pick, and both count
			// only on the strengthen interface; on that interface with remarkCardChoose 0, no
			// branch runs.
			if(CardStrengthenMain .Instance .remarkCardChoose==1 && CardStrengthenMain .Instance .currentShowInterface==ShowInterface .ShowStrengThen ){
				TargetOperation ();
			}else if( CardStrengthenMain .Instance .remarkCardChoose==2 && CardStrengthenMain .Instance .currentShowInterface==ShowInterface .ShowStrengThen ){
				// High-grade materials are applied only after confirmation: MessageOkButton is
				// registered as the OK handler and repeats the same steps as SucaiOperation.
				if(IsExistExceptCard()){
					main .Instance .MessagePanelManager .handle =new MessagePanelManager.buttonOkHandle (MessageOkButton);
					main .Instance .ShowMessagePanel (MessagePanelType .YesOrNo ,"素材武将中包含高级武将，是否继续您的操作？");
				}else{
					SucaiOperation();
				}
			}

			else if(CardStrengthenMain .Instance .currentShowInterface ==ShowInterface .ShowRisingStar){
				UpStarOperation ();
			}
			else if(CardStrengthenMain .Instance .currentShowInterface ==ShowInterface .ShowReborn){
				RebornOperation ();
			}
			else if(CardStrengthenMain .Instance .currentShowInterface ==ShowInterface .ShowSkillUp){
				UpSkillOperation ();
			}
		}
		else if(main .Instance .cardRemarkLabel ==3  ){          //从卡牌返回法术强化界面的事件监听
			DragMenuMain .Instance .ShowDragMenu (true);
			MagicMain .Instance .SetMagicUpgradeShow (true);
			MagicMain .Instance .ShowCardSelect (false);
			// These are two separate ifs, but remarkMagicChoose is one value, so at most one runs;
			// any other value shows the panels and loads nothing.
			if(MagicMain .Instance .remarkMagicChoose ==1){
				TargetMagicOperation ();
			}
			if(MagicMain .Instance .remarkMagicChoose ==2){
				SucaiMagicOperation ();
			}
		}
	}


	public void TargetOperation(){    //设置强化目标角色
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);
		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .remarkCardChoose =0;
		CardStrengthenMain.Instance.TargetCardInit (CardStrengthenMain .Instance .targetCardUID);               //设置目标角色
	
	}


	/// <summary>
	/// Unlike TargetOperation, this leaves menu visibility alone and relies on the caller to show
	/// the panels, as OnClick's magic branch does.
	/// </summary>
	public void TargetMagicOperation(){    //设置强化目标法术
		MagicMain .Instance .remarkMagicChoose =0;
		MagicMain.Instance.TargetMagicInit (MagicMain .Instance .targetMagicUID);               //设置目标法术
		
	}

	/// <summary>
	/// The marker is cleared before loading, and the experience preview runs after the materials
	/// are set, using the same target UID and selection list.
	/// </summary>
	public void SucaiOperation(){      //设置强化素材角色

		CardSelect .Instance .whetherAllSelect =true;
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);
		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .remarkCardChoose =0;
		CardStrengthenMain .Instance .SucaiCardInitModify (CardStrengthenMain .Instance .selectCardsList);          //设置素材角色
		CardStrengthenMain .Instance .ShowUpgradeNeedChip (CardStrengthenMain .Instance .targetCardUID ,CardStrengthenMain .Instance  .selectCardsList);       //设置升级后添加的经验值
	}

	public void SucaiMagicOperation(){      //设置强化素材法术
		
		CardSelect .Instance .whetherAllSelect =true;
		MagicMain .Instance .remarkMagicChoose =0;
		MagicMain .Instance .SucaiMagicInit ( MagicMain .Instance .selectMagicUIDList );          //设置素材法术
		MagicMain .Instance .ShowUpgradeNeedChip (MagicMain .Instance .targetMagicUID ,MagicMain .Instance  .selectMagicUIDList);       //设置升级后添加的经验值
	}

	/// <summary>
	/// The steps run in order on upstarCardUID: init the card, preview the result, then init the
	/// panel.
	/// </summary>
	public void UpStarOperation(){      //设置升星目标角色
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);
		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .remarkCardChoose =0;
		CardStrengthenMain .Instance .showRisingStar .RisingStarCardInit (CardStrengthenMain .Instance .upstarCardUID);
		CardStrengthenMain .Instance .showRisingStar.PreviewRisingStarResult(CardStrengthenMain .Instance .upstarCardUID);   //刷新面板
		CardStrengthenMain .Instance .showRisingStar .RisingStarPanelInit (CardStrengthenMain .Instance .upstarCardUID);


	}
	/// <summary>
	/// Unlike the target, material and rising-star paths, this one and UpSkillOperation leave
	/// remarkCardChoose unchanged.
	/// </summary>
	public void RebornOperation(){      //设置目标角色
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);

		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .showReborn .RebornCardInit  (CardStrengthenMain .Instance .rebornCardUID);
		CardStrengthenMain .Instance .showReborn .RebornPanelInit(CardStrengthenMain .Instance .rebornCardUID);
	}
	public void UpSkillOperation(){      //设置目标技能提升
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);
		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .showSkillUp .UpSkillCardInit  (CardStrengthenMain .Instance .upSkillCardUID);
		CardStrengthenMain .Instance .showSkillUp.UpSkillPanelInit(CardStrengthenMain .Instance .upSkillCardUID);
	}


	/// <summary>
	/// Returns true when any selected material has star &gt;= 3 or level &gt;= 5, so star 2 at
	/// level 5 counts. An empty list returns false. The loop checks every entry without stopping
	/// early.
	/// </summary>
	public bool IsExistExceptCard(){     //判断选中的材料卡中，是否存在高级牌
		bool flag =false;
		if(CardStrengthenMain .Instance .selectCardsList .Count!=0){
			
			for(int i =0 ;i <=CardStrengthenMain .Instance .selectCardsList .Count -1 ;i ++) {
				
				if(CardStrengthenMain .Instance .cardDic [ CardStrengthenMain .Instance .selectCardsList [i]] .star >=3|| CardStrengthenMain .Instance .cardDic [ CardStrengthenMain .Instance .selectCardsList [i]] .level>=5){
					flag =true;
				}
			}
		}
		return flag;
	}

	public void MessageOkButton(){    //让牌界面返回对应的状态
		CardSelect .Instance .whetherAllSelect =true;
		DragMenuMain .Instance .ShowDragMenu (true);
		CardStrengthenMain .Instance .ShowCardSelect (false);
		CardStrengthenMain .Instance .SetCardStrengthenShow (true);
		CardStrengthenMain .Instance .remarkCardChoose =0;
		CardStrengthenMain .Instance .SucaiCardInitModify (CardStrengthenMain .Instance .selectCardsList);          //设置素材角色
		CardStrengthenMain .Instance .ShowUpgradeNeedChip (CardStrengthenMain .Instance .targetCardUID ,CardStrengthenMain .Instance  .selectCardsList);       //设置升级后添加的经验值
		
	}

	/// <summary>
	/// cardSlon is a 1-based slot number, so slot 3 maps to currentCardGroupObj[2], while ReSetCard
	/// still receives the 1-based value.
	/// </summary>
	public void GroupSetOperation(){             //上阵的换牌操作
		GroupMain  .Instance .ShowGroupPanel (true);
		GroupMain.Instance .ShowCardSelect (false);
		int index =GroupMain  .Instance .cardSlon-1;
		// A changeCardUID of 0 means the slot was left empty, so its object is hidden instead of
		// reloaded.
		if(GroupMain .Instance .changeCardUID !=0){
			GroupMain  .Instance .currentCardGroupObj [index].SetActive (true) ;
			GroupMain  .Instance.ReSetCard (GroupMain .Instance .changeCardUID,GroupMain  .Instance .cardSlon);
		}else{
			GroupMain  .Instance .currentCardGroupObj [index].SetActive (false) ;
		}
		// Attributes are recomputed after the slot change, and then both the card and magic groups
		// are sent.
		GroupMain .Instance .AttributeChange (GroupMain .Instance .currentCardGroup );
		GroupMain  .Instance . SendSettingCardMsg (GroupMain  .Instance .currentCardGroup ,GroupMain .Instance  .currentMagicGroup );
	}

	/// <summary>
	/// Shows the group panel, hides the selection view, and hands the magic slot change to
	/// GroupMain.SetMagicOperation.
	/// </summary>
	public void GroupSetMagicOperation(){             //上阵的换法术操作
		GroupMain  .Instance .ShowGroupPanel (true);
		GroupMain.Instance .ShowCardSelect (false);
		
		GroupMain.Instance.SetMagicOperation ();
		
	}
}
