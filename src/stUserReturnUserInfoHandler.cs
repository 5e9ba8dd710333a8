/*
 * Replaces the stored player info with the received one, first triggering level-up feedback when
 * the level changed, and then refreshes money or player displays for the current level.
 */
using UnityEngine;

public class stUserReturnUserInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnUserInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnUserInfoCmd cmd = (stUserReturnUserInfoCmd)param;
        // A stored level of 0 counts as no previous info, so the first message never triggers
        // level-up feedback; stored 5 and received 6 does, as does any other difference.
        if (main.Instance.playInfo.level != 0)
        {
            if (cmd.PlayerInfo.level != main.Instance.playInfo.level)
            {
                // During a 3D battle the level-up is only flagged on Battle3DMain; elsewhere the
                // animation plays at once.
                if (LeveLManager.Instance.CurrentLevel == Level.Battle3D)
                {
                    Battle3DMain.Instance.isUpLevel = true;
                }
                else
                {
                    main.Instance.LevelUpAnim();
                }
            }
        }
        // Assigned after the comparison, since the check above needs the old level.
        main.Instance.playInfo = cmd.PlayerInfo;

        if (RechargeControler.Instance != null)
        {
            RechargeControler.Instance.RefreshMoney();
        }
        switch (LeveLManager.Instance.CurrentLevel)
        {
            case Level.Interface:
                InterfaceMain.Instance.RefreshPlayerInfo();
                break;
            case Level.HuntingFate:
                if (main.Instance.GoSceneType == SecondaryButton.ZhenTu)
                {
                    HuntingFateMain.Instance.SynchroMoney();
                }
                else if (main.Instance.GoSceneType == SecondaryButton.Tavern)
                {
                    HuntingFateMain.Instance.RefreshMoney();
                }
                break;
            case Level.CardSell:
                CardSellMain.Instance.sellPanelController.NowHave();
                break;
			case Level.Fane:
				FaneMain.Instance.altarControler.RefreshHeroHonour();
				break;
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
