/*
 * Applies a magic change when cardRemarkLabel is 3, with changeType 2 also hiding the loading
 * circle and animating the target magic; separately, on the HuntingFate level with the exchange
 * panel active, it shows a message box.
 */
using UnityEngine;

public class UserMagicChangeCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserMagicChangeCmd();

    public void Execute(ProtocolMessageBase param)
    {

        stUserMagicChangeCmd cmd = (stUserMagicChangeCmd)param;
        if (main.Instance.cardRemarkLabel == 3)
        {
            if (cmd.changeType == 2)
            {
                main.Instance.LoadingCircle(false);
                main.Instance.PlayUpgradeAnimation(MagicMain.Instance.magicDic[MagicMain.Instance.targetMagicUID]);
                UpgradeAnimController.Instance.magicNew = cmd.magic;
            }
            MagicMain.Instance.UpdateMagic(cmd.changeType, cmd.magic);
        }

		// This check runs whatever the value of cardRemarkLabel.
		if(LeveLManager.Instance.CurrentLevel == Level.HuntingFate)
		{
			if(HuntingFateMain.Instance.ExChangeController.gameObject.activeSelf==true)
			{
				main.Instance.MessageBox("兑换成功");
			}
		}
		
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
