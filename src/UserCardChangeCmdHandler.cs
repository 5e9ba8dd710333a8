/*
 * Acts only when cardRemarkLabel is 2: changeType 2 also hides the loading circle, starts the
 * upgrade animation and gives the new card to UpgradeAnimController, and every changeType then
 * goes to CardStrengthenMain.UpdateCard.
 */
using UnityEngine;

public class UserCardChangeCmdHandler : NetworkHandlerBase
{
    /// <summary>
    /// Only its type and ids matter, since the protocol factory creates a new instance of this type
    /// for each incoming message.
    /// </summary>
    private static ProtocolMessageBase ProtocolMessage = new stUserCardChangeCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserCardChangeCmd cmd = (stUserCardChangeCmd)param;
        if (main.Instance.cardRemarkLabel == 2)
        {
            if (cmd.changeType == 2)
            {
                main.Instance.LoadingCircle(false);
                // Each case animates the card stored in cardDic under that interface's UID; an
                // unlisted interface plays nothing but still sets cardNew.
                switch (CardStrengthenMain.Instance.currentShowInterface)
                {
                    case ShowInterface.ShowUpgrade:
                        main.Instance.PlayUpgradeAnimation(CardStrengthenMain.Instance.cardDic[CardStrengthenMain.Instance.targetCardUID]);
                        break;
                    case ShowInterface.ShowRisingStar:
                        main.Instance.PlayUpgradeAnimation(CardStrengthenMain.Instance.cardDic[CardStrengthenMain.Instance.upstarCardUID]);
                        break;
                    case ShowInterface.ShowReborn:
                        main.Instance.PlayUpgradeAnimation(CardStrengthenMain.Instance.cardDic[CardStrengthenMain.Instance.rebornCardUID]);
                        break;
                }
                UpgradeAnimController.Instance.cardNew = cmd.card;
            }
            CardStrengthenMain.Instance.UpdateCard(cmd.changeType, cmd.card);
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
