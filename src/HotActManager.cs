/*
 * Event screen with one child panel per HotActType. InitPanel stores the server snapshot,
 * MenuButtonClick switches the visible panel, and RefreshPanel redraws one panel from that
 * snapshot and from main.Instance state. ActButtonClick sends a command and updates the local
 * snapshot or flags first, then refreshes, so the screen changes without waiting for a reply.
 * RechargeRewardGet keeps the snapshot's list of taken recharge rewards current.
 */
using UnityEngine;

public class HotActManager : InterfacePanelBasic {

    /// <summary>
    /// Indexed by the byte value of HotActType, so the array order must follow the enum.
    /// </summary>
    public GameObject[] ActPanel;

    public GameObject DoubleButton;
    public RechargePanelManager RechargeRewardManager;

    public GameObject OnlinePowerButton;

    public UILabel MonCardLastCount;
    public GameObject MonCardGetBtn;
    public UISprite MonCardGetSpr;

    public GameObject GoldExchangeButton;
    public UILabel Hadcount_label;

    /// <summary>
    /// Index of the panel on screen; InitPanel and MenuButtonClick both read it.
    /// </summary>
    public byte NowopenPanel;

    /// <summary>
    /// Server snapshot; replaced whole by InitPanel and edited locally after each action.
    /// </summary>
    stUserReturnHotInfoCmd ServerInfo = new stUserReturnHotInfoCmd();

    void OnEnable()
    {
        ShowPanel();
    }

    /// <summary>
    /// Showing only activates the object, and OnEnable then calls ShowPanel; hiding goes through
    /// ClosePanel.
    /// </summary>
    public void Show(bool isshow)
    {
        if (isshow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            ClosePanel();
        }
    }

    public void InitPanel(stUserReturnHotInfoCmd cmd)
    {
        ServerInfo = cmd;
        // Refreshes the remembered panel even while hidden, so it is current when shown.
        RefreshPanel((HotActType)NowopenPanel);

        //第一次打开,应保证打开的是第一个界面
        if (!gameObject.activeSelf)
        {
            foreach (GameObject _ob in ActPanel)
            {
                _ob.SetActive(false);
            }
            ActPanel[(byte)NowopenPanel].SetActive(true);
        }
    }

    public void MenuButtonClick(HotActType type)
    {
        // The old panel is hidden before the new one is shown, so choosing the same type twice
        // leaves it visible.
        ActPanel[(byte)NowopenPanel].SetActive(false);
        ActPanel[(byte)type].SetActive(true);
        NowopenPanel = (byte)type;
        RefreshPanel(type);
    }

    public void RefreshPanel(HotActType type)
    {
        switch (type)
        {
            case HotActType.FirstRecharge:
                {
                    // The double button shows only while isDoubled is 0.
                    if (main.Instance.isDoubled == 0)
                    {
                        DoubleButton.SetActive(true);
                    }
                    else
                    {
                        DoubleButton.SetActive(false);
                    }
                    break;
                }
            case HotActType.RechargeReward:
                {
                    RechargeRewardManager.InitPanel(ServerInfo.totalConsume, ServerInfo.takeTotalConsume);
                    break;
                }

            case HotActType.OnlinePower:
                {
                    // There are two claim windows by local hour: hour 12 (12:00 to 12:59) uses
                    // takeAction[0], and hour 19 (the only hour above 18 and below 20) uses
                    // takeAction[1]. At any other hour, e.g. 18, the button is left as it was.
                    int _nowTime = main.Instance.NowTime.Hour;
                    if (_nowTime >= 12 && _nowTime < 13)
                    {
                        if (ServerInfo.takeAction[0] == 0)
                        {
                            OnlinePowerButton.SetActive(true);
                        }
                        else
                        {
                            OnlinePowerButton.SetActive(false);
                        }
                    }
                    else if (_nowTime > 18 && _nowTime < 20)
                    {
                        if (ServerInfo.takeAction[1] == 0)
                        {
                            OnlinePowerButton.SetActive(true);
                        }
                        else
                        {
                            OnlinePowerButton.SetActive(false);
                        }
                    }
                    break;
                }
            case HotActType.MonCardReward:
                {
                    // An end time at or below zero means no monthly card, so the remaining count
                    // shows 0.
                    if (main.Instance.MonCardEndTime <= 0)//没有月卡
                    {         
                            MonCardLastCount.text = "0";                       
                    }
                    else
                    {
                        // Whole days left, by integer division: 200000 seconds gives 2.
                        uint MonCardCount = main.Instance.MonCardEndTime - (uint)main.Instance.NowServerTime;
                        uint day = MonCardCount / 86400;
                        MonCardLastCount.text = day.ToString();
                    }

                    // While today's reward is untaken, the button shows; its sprite offers buying
                    // when there is no card and claiming otherwise.
                    if (main.Instance.MonCardisTakeToday == 0)
                    {
                        MonCardGetBtn.SetActive(true);
                        if (main.Instance.MonCardEndTime <= 0)
                        {
                            MonCardGetSpr.spriteName = "strength_char_buy";
                        }
                        else
                        {
                            MonCardGetSpr.spriteName = "getreward";
                        }
                        
                    }
                    else
                    { 
                        
                        MonCardGetBtn.SetActive(false);
                    }
                    break;
                }
            case HotActType.GoldExchange:
                {
                    Hadcount_label.text = "您当前已兑换" + ServerInfo.exGoldCount + "次";
                    // Five exchanges are allowed per snapshot; the fifth one hides the button.
                    if (ServerInfo.exGoldCount < 5)
                    {
                        GoldExchangeButton.SetActive(true);
                    }
                    else
                    {
                        GoldExchangeButton.SetActive(false);
                    }
                    break;
                }
        }
    }

    public void ActButtonClick(HotActType type)
    {
        switch (type)
        {
            // The FirstRecharge and RechargeReward buttons do nothing here.
            case HotActType.FirstRecharge:
                {
                    break;
                }
            case HotActType.RechargeReward:
                {
                    break;
                }
            case HotActType.OnlinePower:
                {
                    int _nowTime = main.Instance.NowTime.Hour;
                    if (_nowTime >= 12 && _nowTime < 13)
                    {
                        if (ServerInfo.takeAction[0] == 0)
                        {
                            stUserTakeActionCmd cmd = new stUserTakeActionCmd();
                            NetworkManager.Instance.Send(cmd);
                            // Marked taken locally before any reply, so the refresh hides the
                            // button and a second click gets the warning.
                            ServerInfo.takeAction[0] = 1;
                            RefreshPanel(HotActType.OnlinePower);
                        }
                        else
                        {
                            main.Instance.MessageBox("每个时间段只可领取一次,请勿重复领取!");
                        }
                    }
                    else if (_nowTime > 18 && _nowTime < 20)
                    {
                        if (ServerInfo.takeAction[1] == 0)
                        {
                            stUserTakeActionCmd cmd = new stUserTakeActionCmd();
                            NetworkManager.Instance.Send(cmd);
                            ServerInfo.takeAction[1] = 1;
                            RefreshPanel(HotActType.OnlinePower);
                        }
                        else
                        {
                            main.Instance.MessageBox("每个时间段只可领取一次,请勿重复领取!");
                        }
                    }
                    else
                    {
                        // Outside both windows no command is sent.
                        main.Instance.MessageBox("领取时间未到");
                    }
                    break;
                }
            case HotActType.MonCardReward:
                {
                    // With no card, the confirmation handler checks for 300 diamonds before
                    // sending the buy command; nothing changes locally until a later refresh.
                    if (main.Instance.MonCardEndTime <= 0)
                    {
                        main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "购买月卡需消耗300钻石");
                        main.Instance.MessagePanelManager.handle = () =>
                        {
                            
                            if(main.Instance.CheckDiamond(300))
                            {
                            stUserBuyMonCardCmd cmd = new stUserBuyMonCardCmd();
                            NetworkManager.Instance.Send(cmd);
                            }
                        };
                    }
                    else if (main.Instance.MonCardisTakeToday == 0)
                    {
                        // The flag is set before sending, so the refresh hides the button at once.
                        main.Instance.MonCardisTakeToday = 1;
                        RefreshPanel(HotActType.MonCardReward);
                        stUserTakeMonCardRewardCmd cmd = new stUserTakeMonCardRewardCmd();
                        NetworkManager.Instance.Send(cmd);
                        main.Instance.MessageBox("成功领取月卡返利!");
                    }
                    else
                    {
                        main.Instance.MessageBox("您今日已领过月卡返利,请勿重复领取!");
                    }
                    break;
                }
            case HotActType.GoldExchange:
                {
                    // Enforces the limit even if the button were still visible.
                    if (ServerInfo.exGoldCount >= 5)
                    {
                        main.Instance.MessageBox("您已用完今天的兑换次数!");
                        return;
                    }

                    uint DiamondCost = 10;
                    uint GoldGet = 10000;
                    // Cost and yield grow with the number of exchanges already made: 0 gives 10
                    // diamonds for 10000 gold, 1 gives 20 for 20300, 2 gives 50 for 52500, 3 gives
                    // 100 for 107500, and 4 gives 200 for 220000. Only the diamond cost goes to
                    // the server; GoldGet is used only in the message.
                    switch (ServerInfo.exGoldCount)
                    {
                        case 0:
                            {
                                DiamondCost = 10;
                                GoldGet = 10000;
                                break;
                            }
                        case 1:
                            {
                                DiamondCost = 20;
                                GoldGet = 20300;
                                break;
                            }
                        case 2:
                            {
                                DiamondCost = 50;
                                GoldGet = 52500;
                                break;
                            }
                        case 3:
                            {
                                DiamondCost = 100;
                                GoldGet = 107500;
                                break;
                            }
                        case 4:
                            {
                                DiamondCost = 200;
                                GoldGet = 220000;
                                break;
                            }
                        default:
                            {
                                return;
                            }
                    }
                    // If CheckDiamond returns false, the exchange stops without changing the
                    // count.
                    if (!main.Instance.CheckDiamond(DiamondCost))
                    {
                        return;
                    }
                   

                    // Example: after two exchanges, the third costs 50 and the count becomes 3;
                    // the label updates before the command is sent.
                    ServerInfo.exGoldCount++;
                    RefreshPanel(HotActType.GoldExchange);
                    stUserExchangeGoldCmd cmd = new stUserExchangeGoldCmd();
                    cmd.diamond = DiamondCost;
                    NetworkManager.Instance.Send(cmd);
                    main.Instance.MessageBox("已成功兑换" + GoldGet + "金币");
                    break;
                }
        }
    }

    public void RechargeRewardGet(accumulateData Data)
    {
        // Stage ids begin at 1001, so Id 1001 writes slot 0. Storing GiftID marks the stage for
        // RechargePanelManager, which treats any nonzero slot as collected.
        ServerInfo.takeTotalConsume[Data.Id - 1001] = Data.GiftID;
    }


    private static MessagePanelManager.buttonOkHandle dx = null;
    
}
