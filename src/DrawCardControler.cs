/*
 * Drives a card-draw screen with three slots. InitScene fills the gold and diamond labels,
 * requests the draw state from the server, and copies each slot's price from DrawCardDataList into
 * its Pay label. The reply arrives through DrawDataReturn, which turns absolute end times into
 * remaining seconds and starts a one-second countdown coroutine for each slot still on cooldown.
 * The Send methods choose a free draw id (1–3) or a paid one (4–6) from that state. Paid draws are
 * confirmed through the shared message panel unless skipping is set; the slot is then stored in
 * DrawCardMain.LastDraw.
 */
using System.Collections;
using LitJson;
using UnityEngine;


using System.Collections.Generic;

public class DrawCardControler : MonoBehaviour {

    /// <summary>
    /// Free draws left for slot one: 4 minus the server's freeDrawC, and never below zero.
    /// </summary>
    private byte freeDrawC;
    /// <summary>
    /// Remaining cooldown seconds for slots one, two and three: endTimeCD is slot one, endTimeCD1
    /// slot two and endTimeCD2 slot three. The coroutines count these fields down.
    /// </summary>
    private uint endTimeCD;
    private uint endTimeCD1;
    private uint endTimeCD2;

    public DrawCardItem[] drawCardItem = null;
    public UILabel Diamond;
    public UILabel Money;

    void OnDestroy()
    {
        drawCardItem = null;
        Diamond = null;
        Money = null;
        // Stops the countdowns so they no longer write to the labels released above.
        StopAllCoroutines();
    }

    public void InitScene()
    {
        SetMoney(main.Instance.playInfo.gold.ToString());
        SetDiamond(main.Instance.playInfo.diamond.ToString());
        RefreshDrawCard();

        // Prices come from fixed list positions 4, 5 and 6. The Send methods later read these
        // label texts back with uint.Parse.
        drawCardItem[0].Pay = ConfigManager.Instance.DrawCardDataList[4].value.ToString();
        drawCardItem[1].Pay = ConfigManager.Instance.DrawCardDataList[5].value.ToString();
        drawCardItem[2].Pay = ConfigManager.Instance.DrawCardDataList[6].value.ToString();
    }
    public void RefreshDrawCard()
    {
        stUserRequestDrawDataCmd cmd = new stUserRequestDrawDataCmd(); 
        NetworkManager.Instance.Send(cmd);
    }
    public void DrawDataReturn(stUserReturnDrawDataCmd cmd)
    {
        main.Instance.LoadingCircle(false);

        // Example: freeDrawC 1 leaves 3 free draws. A value of 4 or more gives 0, which also keeps
        // the byte subtraction from wrapping.
        freeDrawC = cmd.freeDrawC < 4 ? (byte)(4- cmd.freeDrawC) : (byte)0 ;
        // Turns absolute server times into remaining seconds, clamped at zero. An end of 1000 with
        // server time 940 gives 60; an end already past gives 0.
        endTimeCD = cmd.endTiemCD > main.Instance.NowServerTime ? (uint)(cmd.endTiemCD - main.Instance.NowServerTime) : 0;
        endTimeCD1 = cmd.endTimeCD1 > main.Instance.NowServerTime ? (uint)(cmd.endTimeCD1 - main.Instance.NowServerTime) : 0;
        endTimeCD2 = cmd.endTimeCD2 > main.Instance.NowServerTime ? (uint)(cmd.endTimeCD2 - main.Instance.NowServerTime) : 0 ;
        SetMoney(main.Instance.playInfo.gold.ToString());
        SetDiamond(main.Instance.playInfo.diamond.ToString());

        // Stops any countdowns left from an earlier reply before the SetItemText calls start new
        // ones. Each slot then has at most one timer decrementing its field.
        StopAllCoroutines();
        SetItem1Text();
        SetItem2Text();
        SetItem3Text();
    }

    private IEnumerator  StartTime_item1()
    {
        while (endTimeCD>0)
        {
            // The integer division happens before the value becomes a double, so h, m and s are
            // whole numbers: 3725 seconds gives 1, 2 and 5.
            double h = endTimeCD / 3600;
            double m = (endTimeCD % 3600) / 60;
            double s = (endTimeCD % 3600) % 60;
            string time = string.Empty;
            // A single-digit part gets a leading zero, so 3725 seconds shows 01 : 02 : 05. Hours
            // of 100 or more print in full.
            if (h.ToString().Length == 1)
            {
                time = "0" + h +" : ";
            }
            else
            {
                time = h +" : ";
            }
            if (m.ToString().Length == 1)
            {
                time = time + "0"+m +" : " ;
            }
            else
            {
                time = time + m + " : ";
            }

            if (s.ToString().Length == 1)
            {
                time = time + "0"+ s;
            }
            else
            {
                time = time + s;
            }

            SetItem1Time("下次免费" + time);
            // The label shows the value from before the decrement, then the coroutine waits one
            // second. At zero the loop ends and SetItem1Text restores the free-draw text.
            endTimeCD--;

            yield return new WaitForSeconds(1);
        }
        SetItem1Text();
        yield return true;
    }
    private IEnumerator StartTime_item2()
    {
        // Same countdown as StartTime_item1, for slot two, ending with SetItem2Text.
        while (endTimeCD1 > 0)
        {
            double h = endTimeCD1 / 3600;
            double m = (endTimeCD1 % 3600) / 60;
            double s = (endTimeCD1 % 3600) % 60;
            string time = string.Empty;
            if (h.ToString().Length == 1)
            {
                time = "0" + h + " : ";
            }
            else
            {
                time = h + " : ";
            }
            if (m.ToString().Length == 1)
            {
                time = time + "0" + m + " : ";
            }
            else
            {
                time = time + m + " : ";
            }

            if (s.ToString().Length == 1)
            {
                time = time + "0" + s;
            }
            else
            {
                time = time + s;
            }

            SetItem2Time("下次免费" + time);
            endTimeCD1--;

            yield return new WaitForSeconds(1);
        }
        SetItem2Text();
        yield return true;
    }
    private IEnumerator StartTime_item3()
    {
        // Same countdown for slot three, ending with SetItem3Text.
        while (endTimeCD2 > 0)
        {
            double h = endTimeCD2 / 3600;
            double m = (endTimeCD2 % 3600) / 60;
            double s = (endTimeCD2 % 3600) % 60;
            string time = string.Empty;
            if (h.ToString().Length == 1)
            {
                time = "0" + h + " : ";
            }
            else
            {
                time = h + " : ";
            }
            if (m.ToString().Length == 1)
            {
                time = time + "0" + m + " : ";
            }
            else
            {
                time = time + m + " : ";
            }

            if (s.ToString().Length == 1)
            {
                time = time + "0" + s;
            }
            else
            {
                time = time + s;
            }

            SetItem3Time("下次免费" + time);
            endTimeCD2--;

            yield return new WaitForSeconds(1);
        }
        SetItem3Text();
        yield return true;
    }

    private void SetItem1Text()
    {
        // With no cooldown, slot one shows its remaining free count or the used-up text. Otherwise
        // the countdown starts, and it calls this method again when it reaches zero.
        if (endTimeCD==0)
        {
            if (freeDrawC > 0)
            {
                SetItem1Time("免费次数 " +freeDrawC);
            }
            else
            {
                SetItem1Time("免费次数已用完");
            }
        }
        else
        {
            StartCoroutine("StartTime_item1");
        }
    }
    private void SetItem2Text()
    {
        // Slots two and three have no free count: once their cooldown is over they show a single
        // free draw.
        if (endTimeCD1 > 0)
        {
            StartCoroutine("StartTime_item2");
        }
        else
        {
            
                SetItem2Time("免费抽卡一次");
        }
    }
    private void SetItem3Text()
    {
        if (endTimeCD2 > 0)
        {
            StartCoroutine("StartTime_item3");
        }
        else
        {
            SetItem3Time("免费抽卡一次");
        }
    }



    public void SendDrawCardItem1()
    {
        stUserDrawOutCmd cmd = new stUserDrawOutCmd();
        // While slot one is cooling down only paid draw 4 is possible. When CheckDiamond returns
        // false for the parsed price, nothing is sent.
        if (endTimeCD > 0)
        {
            if (main.Instance.CheckDiamond(uint.Parse(drawCardItem[0].Pay)))
            {
                cmd.drawID = 4;
            }
            else
            {
                return;
            }
        }
        else
        {
            // Off cooldown, a remaining free count uses draw 1. Otherwise it falls back to paid
            // draw 4 with the same diamond check.
            if (freeDrawC > 0)
            {
                cmd.drawID = 1;
            }
            else
            {
                if (main.Instance.CheckDiamond(uint.Parse(drawCardItem[0].Pay)))
                {
                    cmd.drawID = 4;
                }
                else
                {
                    return;
                }
            }
        }
        // Paid draws ask for confirmation unless the draw-card dialog is set to be skipped. The
        // send is deferred into the panel's handle delegate, which captures cmd, so nothing goes
        // out until that handle runs.
        if(cmd.drawID == 4 && main.Instance.GetMessagePanelSkip(enumDialogType.DIALOG_TYPE_DRAWCARD) == false)
        {
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "花费" + drawCardItem[0].Pay + "元宝抽取卡牌");
            main.Instance.SetMessagePanelType(enumDialogType.DIALOG_TYPE_DRAWCARD);

            main.Instance.MessagePanelManager.handle = delegate()
            {
                NetworkManager.Instance.Send(cmd);

                // Stored so that DrawCardMain.ReBuy can repeat this slot.
                DrawCardMain.Instance.LastDraw = 1;

                main.Instance.LoadingCircle(true);
            };
         
        }
        else
        {
            NetworkManager.Instance.Send(cmd);

            DrawCardMain.Instance.LastDraw = 1;

            main.Instance.LoadingCircle(true);
        }
        
    }
    public void SendDrawCardItem2()
    {
        stUserDrawOutCmd cmd = new stUserDrawOutCmd();
        // Slot two has no free count. On cooldown it uses paid draw 5, subject to CheckDiamond;
        // otherwise it uses free draw 2.
        if (endTimeCD1 > 0)
        {
            if (main.Instance.CheckDiamond(uint.Parse(drawCardItem[1].Pay)))
            {
                cmd.drawID = 5;
            }
            else
            {
                return;
            }
        }
        else
        {
            cmd.drawID = 2;
        }

        if (cmd.drawID == 5 && main.Instance.GetMessagePanelSkip(enumDialogType.DIALOG_TYPE_DRAWCARD) == false)
        {
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "花费" + drawCardItem[1].Pay + "元宝抽取卡牌");
            main.Instance.SetMessagePanelType(enumDialogType.DIALOG_TYPE_DRAWCARD);

            main.Instance.MessagePanelManager.handle = delegate()
            {
                NetworkManager.Instance.Send(cmd);

                DrawCardMain.Instance.LastDraw = 2;

                main.Instance.LoadingCircle(true);

            };
        }
        else
        {
            NetworkManager.Instance.Send(cmd);

            DrawCardMain.Instance.LastDraw = 2;

            main.Instance.LoadingCircle(true);
        }
    }
    public void SendDrawCardItem3()
    {
        stUserDrawOutCmd cmd = new stUserDrawOutCmd();
        // Same as slot two, with paid draw 6 and free draw 3.
        if (endTimeCD2 > 0)
        {
            if (main.Instance.CheckDiamond(uint.Parse(drawCardItem[2].Pay)))
            {
                cmd.drawID = 6;
            }
            else
            {
                return;
            }
        }
        else
        {
            cmd.drawID = 3;
        }

        if (cmd.drawID == 6 && main.Instance.GetMessagePanelSkip(enumDialogType.DIALOG_TYPE_DRAWCARD) == false)
        {
            main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "花费" + drawCardItem[2].Pay + "元宝抽取卡牌");
            main.Instance.SetMessagePanelType(enumDialogType.DIALOG_TYPE_DRAWCARD);

            main.Instance.MessagePanelManager.handle = delegate()
            {
                NetworkManager.Instance.Send(cmd);

                DrawCardMain.Instance.LastDraw = 3;

                main.Instance.LoadingCircle(true);
            };
         
        }
        else
        {
            NetworkManager.Instance.Send(cmd);

            DrawCardMain.Instance.LastDraw = 3;

            main.Instance.LoadingCircle(true);
        }
    }

    /// <summary>
    /// Each setter writes into the matching DrawCardItem: index 0 is slot one, 1 is slot two and 2
    /// is slot three.
    /// </summary>
    public void SetItem1Info(string info)
    {
        drawCardItem[0].Info = info;
    }
    public void SetItem1Pay(string pay)
    {
        drawCardItem[0].Pay = pay;
    }
    public void SetItem1Time(string dtime)
    {
        drawCardItem[0].Dtime = dtime;
    }


    public void SetItem2Info(string info)
    {
        drawCardItem[1].Info = info;
    }
    public void SetItem2Pay(string pay)
    {
        drawCardItem[1].Pay = pay;
    }
    public void SetItem2Time(string dtime)
    {
        drawCardItem[1].Dtime = dtime;
    }

    public void SetItem3Info(string info)
    {
        drawCardItem[2].Info = info;
    }
    public void SetItem3Pay(string pay)
    {
        drawCardItem[2].Pay = pay;
    }
    public void SetItem3Time(string dtime)
    {
        drawCardItem[2].Dtime = dtime;
    }


    public void SetDiamond(string diamond)
    {
        Diamond.text = diamond;
    }
    public void SetMoney(string money)
    {
        Money.text = money;
    }
}
