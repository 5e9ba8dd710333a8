/*
 * One row of the cumulative recharge list. InitPanel shows the stage number, the gift's reward
 * icons and either a collected stamp or a claim button, disabled while the stage is not reached.
 * GetButtonClick sends the claim and switches the row to collected.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargeRewardObjManager : MonoBehaviour {

    public UILabel Title;
    public IconManager[] Icon;
    public UIButton GetButton;
    public UISprite HadGet;

    accumulateData Data;
    int dataindex;

    public void InitPanel(accumulateData data, bool hadGet, bool canGet)
    {
        Data = data;
        // Stage ids start at 1001, so Id 1001 is stage 1.
        Title.text = "第" + (data.Id - 1000) + "阶段";

        List<uint> IconList = ConfigManager.Instance.GiftDataDic[data.GiftID].RewardId;

        // Icon needs at least as many slots as the gift's reward list; a zero id leaves its slot
        // untouched.
        for (int i = 0; i < IconList.Count; i++)
        {
            if (IconList[i] != 0)
            {
                Icon[i].SetIcon(IconList[i]);
                Icon[i].gameObject.SetActive(true);
            }
            
        }

        if (hadGet)
        {
            HadGet.gameObject.SetActive(true);
        }
        else
        {
            // A stage not yet reached still shows the button, but disabled.
            if (canGet)
            {
                GetButton.gameObject.SetActive(true);
            }
            else
            {
                GetButton.gameObject.SetActive(true);
                GetButton.isEnabled = false;
            }
        }
    }

    public void GetButtonClick()
    {
        // The claim goes ahead only when main.Instance.CheckPackage(4, 0) returns true.
        if (main.Instance.CheckPackage(4, 0))
        {
            stUserTakeTotalChongzhiCmd cmd = new stUserTakeTotalChongzhiCmd();
            cmd.id = Data.Id;
            NetworkManager.Instance.Send(cmd);
            // The row switches to collected and HotActManager records it before any reply arrives.
            GetButton.gameObject.SetActive(false);
            HadGet.gameObject.SetActive(true);
            InterfaceMain.Instance.HotactManager.RechargeRewardGet(Data);
        }
    }
}
