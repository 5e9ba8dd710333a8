/*
 * Shows the three tiers of either hun yu or war drum for the player to pick from.
 * ShowChooseHunYuPanel stores the type and then activates the object, and OnEnable reads that type
 * to set up the child buttons and the description text. For drums, OnEnable also takes the seconds
 * left from server time, and Update counts them down as hours:minutes:seconds. Each Choose method
 * checks a level or currency threshold, then puts a confirm callback on the shared message panel
 * that shows the loading circle and sends a request with the tier's ID.
 */
using UnityEngine;

public class ChooseHunYuControler : MonoBehaviour
{
    /// <summary>
    /// Selects which set of offers the panel shows; Null, which is ShowChooseHunYuPanel's default,
    /// makes OnEnable and every Choose method do nothing.
    /// </summary>
    public enum ChooseType
    {
       Null,
       hunyu,
       drum
    }
    
    private ChooseType chooseType;
    /// <summary>
    /// Seconds left on the active drum, set in OnEnable and counted down by Update; at zero the
    /// countdown stops.
    /// </summary>
    private uint warDrumEnd;
    /// <summary>
    /// Frame time gathered since the last one-second tick.
    /// </summary>
    private float timing;

    private UILabel WarDrumTime;
    
    // Use this for initialization
    void Start ()
    {
	    // Cached here because Unity runs Start after the first OnEnable but before the first
	    // Update, and Update is the only reader.
	    WarDrumTime = transform.FindChild("EndTime").GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update () {
        if(chooseType == ChooseType.drum)
        {
            if(warDrumEnd > 0)
            {
                // deltaTime piles up until it reaches one second; then one second comes off
                // warDrumEnd and timing restarts at zero, so the label changes at most once per
                // second and is first written one second after the panel opens.
                timing += Time.deltaTime;
                if (timing >= 1.0f)
                {
                    --warDrumEnd;
                    string time = string.Empty;
                    // Each part is padded to two digits; with 3725 left this gives 1, 125/60 = 2
                    // and 125%60 = 5, so "01:02:05". Hours are not capped, so 90000 gives
                    // "25:00:00".
                    time = (warDrumEnd / 3600).ToString();
                    if (time.Length < 2)
                        time = "0" + time;

                    string minute = ((warDrumEnd % 3600) / 60).ToString();
                    if (minute.Length < 2)
                        minute = "0" + minute;

                    time += ":" + minute;

                    string second = ((warDrumEnd % 3600) % 60).ToString();
                    if (second.Length < 2)
                        second = "0" + second;

                    time += ":" + second;

                    WarDrumTime.text = time;
                    timing = 0;
                }
            }
        }
    }

    void OnEnable()
    {
        // Unity calls this when ShowChooseHunYuPanel activates the panel, so it reads the type set
        // just before SetActive; a panel that is already active does not get the call again.
        ChooseHunYuBtn[]  chooseBtn = transform.GetComponentsInChildren<ChooseHunYuBtn>();
        UILabel describe = transform.FindChild("Describe").GetComponent<UILabel>();

        if (chooseType == ChooseType.hunyu)
        {
            for (int i = 0; i < chooseBtn.Length; i++)
            {
                // Every child ChooseHunYuBtn is given the same type as the panel.
                chooseBtn[i].SetChooseType(ChooseType.hunyu);
            }

            describe.text = "魂玉的作用为提升所有卡牌 的战斗能力。\n魂玉分为免费、花费游戏币、花费元宝三种，属性依次递增。\n可以通过[D75111]聚魂[-]来获得将魂，将魂可以用来升级魂玉\n当然当选择 一种魂玉后也可以重新选择，消耗的魂玉会全部返还哟~";
        }
        else if (chooseType == ChooseType.drum)
        {
            // Sets the countdown only while the drum is still active. Otherwise warDrumEnd is reset
            // to zero, so no countdown runs.
            if (main.Instance.wardrumBuff.drumEndTime > main.Instance.NowServerTime)
            {
                warDrumEnd = (uint)(main.Instance.wardrumBuff.drumEndTime - main.Instance.NowServerTime);
            }
            else
            {
                warDrumEnd = 0;
            }

            for (int i = 0; i < chooseBtn.Length; i++)
            {
                chooseBtn[i].SetChooseType(ChooseType.drum);
            }

            describe.text = "战鼓的作用为提升PVP中所有卡牌的战斗能力\n战鼓分为花费5000游戏币、50元宝、100元宝三种，属性依次递增\n战鼓的效果维持24小时，24小时后消失";
        }
    }

    /// <summary>
    /// True while a running drum is being re-chosen, so the back button returns to it.
    /// </summary>
    public void SetRechooseWardrum(bool isWardrum)
    {
        DragMenuMain.Instance.ButtonRetrun.GetComponent<DrawCardBackBtn>().isRechooseWardrum = isWardrum;
    }

    public void ShowChooseHunYuPanel(bool show,ChooseType type = ChooseType.Null)
    {
        // The type is stored before activating so OnEnable sees it; hiding with the default Null
        // clears it as well.
        chooseType = type;
        gameObject.SetActive(show);
    }

    public void ChoosePrimary()
    {
        if(chooseType == ChooseType.hunyu)
        {
            // The free tier is gated only by player level. The confirmed request carries 1001,
            // which HunYuControler.RefreshData reads as tier 1 (1001/1000) and level 1 (1001%10).
            if (main.Instance.playInfo.level < 12)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "等级达到12级才可以选择初级魂玉");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定免费获得凡品魂玉吗？");
            // The loading circle appears only after the user confirms, just before the request
            // goes out.
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetHunYuCmd chooseHunyu = new stUserGetHunYuCmd();
                chooseHunyu.hunYuID = 1001;
                NetworkManager.Instance.Send(chooseHunyu);
            };
        }
        else if(chooseType == ChooseType.drum)
        {
            // Drum tiers cost gold or diamonds, and each check uses the same amount as its
            // message; the confirmed request carries drumID 1, 2 or 3 by tier.
            if (main.Instance.playInfo.gold < 5000)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "战鼓需要花费[ff0000]5000游戏币[-]，你的游戏币不够！");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定花费[ff0000]5000游戏币[-]获得初级战鼓吗？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetDrumCmd chooseDrum = new stUserGetDrumCmd();
                chooseDrum.drumID = 1;
                NetworkManager.Instance.Send(chooseDrum);
            };
        }

    }


    public void ChooseAdvance()
    {
        if (chooseType == ChooseType.hunyu)
        {
            // The second hun yu tier checks gold and sends 2001, and the third checks diamonds and
            // sends 3001; the thousands digit picks the icon HunYuControler shows.
            if (main.Instance.playInfo.gold < 200000)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "极品魂玉需要花费[ff0000]20万游戏币[-]，你的游戏币不够！");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定花费[ff0000]20万游戏币[-]获得极品魂玉吗？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetHunYuCmd chooseHunyu = new stUserGetHunYuCmd();
                chooseHunyu.hunYuID = 2001;
                NetworkManager.Instance.Send(chooseHunyu);
            };
        }
        else if(chooseType == ChooseType.drum)
        {
            // A diamond shortfall opens the AddMoney panel rather than the YesOrNo one used for
            // gold and level shortfalls.
            if (main.Instance.playInfo.diamond < 50)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.AddMoney, "震天鼓需要花费[ff0000]50元宝[-]，你的元宝不够！");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定花费[ff0000]50元宝[-]获得极品战鼓吗？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetDrumCmd chooseDrum = new stUserGetDrumCmd();
                chooseDrum.drumID = 2;
                NetworkManager.Instance.Send(chooseDrum);
            };
        }

    }

    public void ChooseGrade()
    {
        if (chooseType == ChooseType.hunyu)
        {
            if (main.Instance.playInfo.diamond < 500)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.AddMoney, "神品魂玉需要花费[ff0000]500元宝[-]，你的元宝不够！");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定花费[ff0000]500元宝[-]获得神品魂玉吗？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetHunYuCmd chooseHunyu = new stUserGetHunYuCmd();
                chooseHunyu.hunYuID = 3001;
                NetworkManager.Instance.Send(chooseHunyu);
            };
        }
        else if(chooseType == ChooseType.drum)
        {
            if (main.Instance.playInfo.diamond < 100)
            {
                main.Instance.ShowMessagePanel(MessagePanelType.AddMoney, "破天鼓需要花费[ff0000]100元宝[-]，你的元宝不够！");
                return;
            }

            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定花费[ff0000]100元宝[-]获得神品战鼓吗？");
            main.Instance.MessagePanelManager.handle = delegate()
            {
                main.Instance.LoadingCircle(true);
                stUserGetDrumCmd chooseDrum = new stUserGetDrumCmd();
                chooseDrum.drumID = 3;
                NetworkManager.Instance.Send(chooseDrum);
            };
        }
    }
}
