/*
 * Stores the drum ID and end time in main.Instance.wardrumBuff, then asks FaneMain to refresh when
 * an instance exists.
 */
using UnityEngine; 

public class stUserReturnDrumInfoCmdHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnDrumInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnDrumInfoCmd cmd = (stUserReturnDrumInfoCmd)param;
		// Lazy creation gives the two assignments below a target; later messages overwrite the
		// same object.
		if(main.Instance.wardrumBuff == null)
		{
			main.Instance.wardrumBuff = new WardrumBuff();
		}
		main.Instance.wardrumBuff.drumID = cmd.drumID;
		main.Instance.wardrumBuff.drumEndTime = cmd.drumEndTime;
        if (FaneMain.Instance != null)
        {
			FaneMain.Instance.ReturnWardrumData();
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
