/*
 * Runs one step of the helper sequence when clicked, chosen by the inspector-set Heimuindex from 1
 * to 60; any other value does nothing. Most cases follow one of three patterns. In the first, they
 * perform the step's action on a scene controller and call HelperManager.NextStep. In the second,
 * they load another level after setting main.Instance's destination fields, setting LoadLevelWait
 * and calling HideObj. In the third, they end the helper and send stUserFinishTyroIdCmd with a
 * tyroID. Cases rely on singletons such as Battle3DMain, CardSelect and GroupMain existing in the
 * current scene.
 */
using UnityEngine;

public class HeiMuButton : MonoBehaviour {
    /// <summary>
    /// Set per button in the inspector; it selects the case that OnClick runs.
    /// </summary>
    public int Heimuindex;
	void OnClick () {
        switch (Heimuindex)
        {
            //任务
            case 1:
                {
                    // Scene-load pattern: GoSceneType is set before LoadLeveL, then LoadLevelWait
                    // is set and HideObj called, with no NextStep. The same steps recur in cases
                    // 7, 29, 41, 49, 51, 53, 55, 57 and 59; cases 16, 18, 23 and 60 do the same
                    // without setting GoSceneType.
                    main.Instance.GoSceneType = SecondaryButton.Mission;
                    main.Instance.LoadLeveL(Level.Map);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            //第一场战斗
            case 2:
                {
                    // Fills GoBattleInfo before loading the Battle level: a PVE battle with
                    // Battleid 1011 that can be skipped.
                    main.Instance.GoBattleInfo.type = BattleType.PVE;
                    main.Instance.GoBattleInfo.Battleid = 1011;
                    main.Instance.GoBattleInfo.CanSkip = true;
                    main.Instance.LoadLeveL(Level.Battle);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            //belong出卡灰幕1
            case 3:
                {
                    // Step pattern: the action is performed directly on the scene's controller,
                    // then NextStep advances the helper. Here ManualCardToBattle receives 5.
                    Battle3DMain.Instance.ManualCardToBattle(5);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //回合开始灰幕2
            case 4:
                {
                    Battle3DMain.Instance.EndOfTrun();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //自动战斗灰幕3
            case 5:
                {
                    // Last battle step: it starts auto battle, ends the helper and sends tyroID 1
                    // to the server with stUserFinishTyroIdCmd; no NextStep follows.
                    Battle3DMain.Instance.AutoBattle();
                    main.Instance.HelperManager.EndHelper();
                    stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();

                    finishCmd.tyroID = 1;

                    NetworkManager.Instance.Send(finishCmd);
					break;
                }
            //强化灰幕1
            case 6:
                {
                    // Closes the drag menu and opens its Strengthen view. Case 28 repeats this
                    // with Strengthen, cases 50, 54 and 56 with Temple, and cases 38, 52 and 58
                    // with Battle.
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Strengthen);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //卡牌灰幕2
            case 7:
                {
                    main.Instance.GoSceneType = SecondaryButton.RoleStreng;
                    main.Instance.LoadLeveL(Level.Card);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            //强化界面灰幕3
            case 8:
                {
                    // Opens the card picker on CardStrengthenMain. Case 11 instead calls
                    // OnShowCardSucaiSelect, and case 43 calls this same method again.
                    CardStrengthenMain.Instance.OnShowCardSelect();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //卡牌选择灰幕4
            case 9:
                {
					// Selects entry index 0; cases 12 and 20 pick index 1 instead, and cases 26,
					// 31, 34 and 44 pick index 0.
					CardSelect.Instance.OnSelectCard(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选择卡牌确定灰幕5
            case 10:
                {
					// Confirms the card selection through OnSelectReturn; cases 13, 21, 27, 32, 35
					// and 45 call it too.
					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //卡牌选择灰幕6
            case 11:
                {
                    CardStrengthenMain.Instance.OnShowCardSucaiSelect();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选择卡牌确定灰幕7
            case 12:
                {
					CardSelect.Instance.OnSelectCard(1);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选择卡牌确定灰幕8
            case 13:
                {

					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //灰幕9
            case 14:
                {
                    CardStrengthenMain.Instance.SendUpgradeMsg();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //退出强化结束
            case 15:
                {
					// Finishing pattern: the helper is ended and tyroID 2 reported only while
					// StartHelper is true, so a click after the helper has ended sends nothing.
					// Cases 22, 27, 37 and 48 guard their reports the same way.
					if(main.Instance.HelperManager.StartHelper)
						{
							main.Instance.HelperManager.EndHelper();
							
							stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
							
							finishCmd.tyroID = 2;
							
							NetworkManager.Instance.Send(finishCmd);
						}
					break;
                }
            //抽卡灰幕
            case 16:
                {
                    main.Instance.LoadLeveL(Level.DrawCard);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            //抽卡灰幕结束
            case 17:
                {

                    // Sends a draw request with drawID 3 before ending the helper, then sets
                    // GoSceneType to Null and reports tyroID 4. This case has no StartHelper
                    // guard.
                    stUserDrawOutCmd drawCmd=new stUserDrawOutCmd();
                    
                    drawCmd.drawID=3;

                    NetworkManager.Instance.Send(drawCmd);
                    
                    main.Instance.HelperManager.EndHelper();

                    main.Instance.GoSceneType = SecondaryButton.Null;

                    stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();

                    finishCmd.tyroID = 4;

                    NetworkManager.Instance.Send(finishCmd);
                    break;
                }
            //切换编队
            case 18:
                {
                    main.Instance.LoadLeveL(Level.Group);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
					break;
                }
            //点击自动编队
            case 19:
                {
					GroupMain.Instance.OnGroupCardSelect(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选中第二张牌
            case 20:
                {
					CardSelect.Instance.OnSelectCard(1);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选中第二张牌
            case 21:
                {
					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }

            //查看卡牌
            case 22:
                {
					if(main.Instance.HelperManager.StartHelper)
					{
						// Uses the key at position 2 of currentCardGroup to fetch a card from
						// cardDic, opens it in the detail view and turns on its tip text, then
						// ends the helper and reports tyroID 3.
						main.Instance.CheckCardView(GroupMain.Instance.cardDic[GroupMain.Instance.currentCardGroup[2]]);

						main.Instance.cardDetailView.GetComponent<CheckCard>().ShowTipWord(true);

						main.Instance.HelperManager.EndHelper();

						stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();

						finishCmd.tyroID = 3;

						NetworkManager.Instance.Send(finishCmd);
					}

					break;
                }
            //切换编队
            case 23:
                {
                    main.Instance.LoadLeveL(Level.Group);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
					break;
                }
            //切换到魔法阵编队
            case 24:
                {
					// Hides the card group and shows the magic group, then calls ChangeCardOrMagic
					// with menu buttons 22 and 21 and the GroupMagic level. MenuButtonObj must
					// hold at least 23 entries.
					GroupMain.Instance.SetGroupCardShow(false);
					
					GroupMain.Instance.SetGroupMagicShow(true);

					GroupMain.Instance.ChangeCardOrMagic(DragMenuMain.Instance.MenuButtonObj[22], DragMenuMain.Instance.MenuButtonObj[21],MainMenuLevel.GroupMagic);

                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选择部署
            case 25:
                {
					// Opens magic slot 0 of the group for selection; case 26 then picks entry 0.
					GroupMain.Instance.OnGroupMagicSelect(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            //选择仇恨魔法阵
            case 26:
                {
					CardSelect.Instance.OnSelectCard(0);
                   main.Instance.HelperManager.NextStep();
					break;
                }

            //退出教学
            case 27:
                {
					if(main.Instance.HelperManager.StartHelper)
					{
					main.Instance.HelperManager.EndHelper();
					
					stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
					
					finishCmd.tyroID = 5;
					
					NetworkManager.Instance.Send(finishCmd);
					}
					
					// OnSelectReturn runs whether or not the helper was still active.
					CardSelect.Instance.OnSelectReturn();
					break;
                }
            case 28:
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Strengthen);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 29:
                {
                    main.Instance.GoSceneType = SecondaryButton.MagicStreng;
                    main.Instance.LoadLeveL(Level.Magic);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            case 30:
                {
                    // Cases 30 to 36 follow the same order as cases 8 to 14 but go through
                    // MagicMain. Case 34 picks index 0 where case 12 picks index 1.
                    MagicMain.Instance.OnShowCardSelect();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 31:
                {
					CardSelect.Instance.OnSelectCard(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 32:
                {
					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 33:
                {
                    MagicMain.Instance.OnShowMagicSucaiSelect();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 34:
                {
					CardSelect.Instance.OnSelectCard(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 35:
                {
					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 36:
                {
                    MagicMain.Instance.SendUpgradeMagicMsg();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 37:
                {
					if(main.Instance.HelperManager.StartHelper)
						{
							main.Instance.HelperManager.EndHelper();
							
							stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
							
							finishCmd.tyroID = 6;
							
							NetworkManager.Instance.Send(finishCmd);	
						}
					// Returns to the Interface level even when the helper had already ended.
					main.Instance.LoadLeveL(Level.Interface);
					break;
                }

            case 38:
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Battle);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 39:
                {
                    // Cases 39, 46 and 47 only advance the helper, with no scene action.
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 40:
                {
                    // Starts a PVP battle against entry 1 of PvPDataFromCmd, using its rank as
                    // Battleid and its name as PVPName, so that list needs at least two entries.
                    // Unlike the scene-load cases, HideObj runs before LoadLeveL and LoadLevelWait
                    // is not set.
                    main.Instance.GoBattleInfo.type = BattleType.PVP;
                    main.Instance.GoBattleInfo.Battleid = PvPMain.Instance.PvPDataFromCmd[1].rank;
                    main.Instance.GoBattleInfo.PVPName = PvPMain.Instance.PvPDataFromCmd[1].name;
                    main.Instance.HelperManager.HideObj();
                    main.Instance.LoadLeveL(Level.Battle);
                    break;
                }
            case 41:
                {
                    main.Instance.GoSceneType = SecondaryButton.RoleStreng;
                    main.Instance.LoadLeveL(Level.Card);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            case 42:
                {
					// Switches CardStrengthenMain to the ShowRisingStar interface before
					// advancing.
					CardStrengthenMain.Instance.ChangeShowInterface(ShowInterface.ShowRisingStar);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 43:
                {
                    CardStrengthenMain.Instance.OnShowCardSelect();
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 44:
                {
					CardSelect.Instance.OnSelectCard(0);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 45:
                {
					CardSelect.Instance.OnSelectReturn();
                    main.Instance.HelperManager.NextStep();
					break;
                }

            case 46:
                {
                    main.Instance.HelperManager.NextStep();
					break;
                }

            case 47:
                {
					
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 48:
                {

					// The up-star message is sent on every click, even after the helper has ended;
					// only the report of tyroID 9 is guarded.
					CardStrengthenMain.Instance.SendUpStarMsg();
					if(main.Instance.HelperManager.StartHelper)
						{
						main.Instance.HelperManager.EndHelper();
						
						stUserFinishTyroIdCmd finishCmd = new stUserFinishTyroIdCmd();
						
						finishCmd.tyroID = 9;
						
						NetworkManager.Instance.Send(finishCmd);	
						}
					break;
                }
            case 49:
                {
                    main.Instance.GoSceneType = SecondaryButton.ARide;
                    main.Instance.LoadLeveL(Level.Map);
                    main.Instance.HelperManager.LoadLevelWait = true;
                    main.Instance.HelperManager.HideObj();
                    break;
                }
            // Stacked case labels: 50, 54 and 56 share one body.
            case 50:
            case 54:
            case 56:
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Temple);
                    main.Instance.HelperManager.NextStep();
                    break;
                }
            case 51:
                {
					main.Instance.GoSceneType = SecondaryButton.Wardrum;
					main.Instance.LoadLeveL(Level.Fane);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }
            case 52:
                 case 58:
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Battle);
                    main.Instance.HelperManager.NextStep();
					break;
                }
            case 53:
                {
					
					main.Instance.GoSceneType = SecondaryButton.Tavern;
					main.Instance.LoadLeveL(Level.HuntingFate);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }
            case 55:
                {
					
					main.Instance.GoSceneType = SecondaryButton.Soul;
					main.Instance.LoadLeveL(Level.Fane);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }
            case 57:
                {
					
					main.Instance.GoSceneType = SecondaryButton.Altar;
					main.Instance.LoadLeveL(Level.Fane);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }
            case 59:
                {
					
					main.Instance.GoSceneType = SecondaryButton.ZhenTu;
					main.Instance.LoadLeveL(Level.HuntingFate);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }
            case 60:
                {
					
					// Loads the PvP level without touching GoSceneType, so it keeps whatever value
					// an earlier step left there.
					main.Instance.LoadLeveL(Level.PvP);
					main.Instance.HelperManager.LoadLevelWait = true;
					main.Instance.HelperManager.HideObj();
					break;
                }

        }
	}
}
