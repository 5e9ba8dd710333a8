/*
 * Runs the hunting panel: it requests hunt data, shows the temporary pack and the current hunt
 * position, and sends start-hunt and collect requests. InitPanel runs on every enable and sends
 * the data request. AnalysisCmd receives the reply through HuntingFateMain, copies the pack into
 * TempPack and redraws the icons. HuntingFate and AutoSell check gold, the last pack slot or
 * package space before sending their commands.
 */
using UnityEngine;
using System.Collections.Generic;

public class HuntingFateManager : MonoBehaviour{
    public UILabel MyGold;
    public UISprite AnimSprite;
    public HuntingSaleResult huntingSaleResultController;
    /// <summary>
    /// Current hunt position, 1–4, used as the cost key in HuntCoseCoinDic and to place AnimSprite.
    /// </summary>
    uint Currtid;
    Vector3[] AnimPos;
    public  List<IconThing> IconList = new List<IconThing>();
    /// <summary>
    /// Holds reward ids, with zero meaning an empty slot; a non-zero slot 9 is read as a full pack.
    /// </summary>
    uint[] TempPack = new uint[10];
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        InitPanel();
    }
    public void InitPanel()
    {
        AnimPos=new Vector3[4];
        AnimPos[0] = new Vector3(-257,161, -1);
        AnimPos[1] = new Vector3(-107, 161, -1);
        AnimPos[2] = new Vector3(46, 161, -1);
        AnimPos[3] = new Vector3(200, 161, -1);
        MyGold.text = main.Instance.playInfo.gold.ToString();
        stUserRequestHuntDataCmd cmd = new stUserRequestHuntDataCmd();
        NetworkManager.Instance.Send(cmd);
    }
    public void HuntingFate()
    {
        if (main.Instance.playInfo.gold < ConfigManager.Instance.HuntCoseCoinDic[Currtid])
        {
            main.Instance.MessageBox("你的金币不够!");
            return ;
        }
        if (TempPack[9]!=0)
        {
            main.Instance.MessageBox("包裹已满!");
            return;
        }
        stUserStartHuntCmd cmd = new stUserStartHuntCmd();
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
    }
    public void AutoSell()
    {
        if (CheckMagicPack(TempPack))
        {
            // Slot 0's image is enabled only when TempPack[0] is non-zero after RefreshPack. So
            // the result panel opens only when the pack holds something, but the collect request
            // is sent either way.
            if (IconList[0].GetComponent<IconThing>().Img_Thing.enabled)
            {
                huntingSaleResultController.SaleResultPanelInit(TempPack);
                DragMenuMain.Instance.ShowDragMenu(false);
            }
            stUserRequestGetHuntRewardCmd cmd = new stUserRequestGetHuntRewardCmd();
            NetworkManager.Instance.Send(cmd);
        }
    }
    public bool CheckMagicPack(uint[] tempPack)
    {
        // Example: a pack with three type-2 rewards and two of type 34 gives ExtendNum 3, so
        // CheckPackage is asked about 3 items.
        uint ExtendNum = 0;
        for (int i = 0; i < tempPack.Length; i++)
        {
            if(tempPack[i]!=0)
            {
                if (ConfigManager.Instance.RewardDataDic.ContainsKey(tempPack[i]))
                {
                    if (ConfigManager.Instance.RewardDataDic[tempPack[i]].Type == 2)
                    {
                        ExtendNum++;
                    }
                }
                else
                {
                    Debug.LogError("reward.xml not exists rewardid :" + tempPack[i]);
                }
            }
        }
        return main.Instance.CheckPackage(0, ExtendNum);
    }
    public void AnalysisCmd(stUserReturnHuntDataCmd cmd)
    {
        TempPack = cmd.huntTmpPack;
        RefreshPack();
        // A currentHuntID of 0 is treated as position 1; a value above 4 makes the AnimPos lookup
        // throw.
        if (cmd.currentHuntID == 0)
        {
            Currtid = 1;
            AnimSprite.transform.localPosition = AnimPos[Currtid - 1];
        }
        else
        {
            Currtid = cmd.currentHuntID;
            AnimSprite.transform.localPosition = AnimPos[cmd.currentHuntID - 1];
        }
        main.Instance.LoadingCircle(false);
    }
    public void RefreshPack()
    {
        // IconList must have at least as many entries as the TempPack the server sent.
        for (int i = 0; i < TempPack.Length; i++)
        {
            if (TempPack[i] != 0)
            {
                IconList[i].SetIcon(TempPack[i]);
            }
            else
            {
                IconList[i].HideIcon();
            }
        }
    }
}
