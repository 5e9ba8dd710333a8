/*
 * Drives the login-reward screen. RefreshPanel fills it from the server's login info: remaining
 * days, the monthly card, and today's rewards shuffled into the boxes. After LoginRewardBtn's
 * draw, RewardRetrun records the server's pick and RewardEnd frames the matching box and sets Step
 * to 3, so the next ClickScene requests the reward box, closes the screen and moves Step past
 * every handled case.
 */
using UnityEngine;
using System.Collections;

public class LoginRewardManager : MonoBehaviour
{
    public GameObject[] RewardBoxes;
    private CardManager RewardCard;
    public GameObject CardPanel;
    public UILabel Tip;
    public UILabel HaveDay;
    public UISprite kuang;
    public UIButton loginRewardBtn;

    private uint Cardid;
      [HideInInspector]
    public uint[] Rewardid;
    private uint TakeRewardid;
    /// <summary>
    /// At 2 scene clicks do nothing; 1 plays the box animation and 3 closes the screen once.
    /// </summary>
    private uint Step = 2;

   private static  Callback dz;
     
    /// <summary>
    /// 在界面显示前
    /// </summary>
    public void RefreshPanel(stUserReturnLoginInfoCmd cmd)
    {
        if (!ConfigManager.Instance.RewardDataDic.ContainsKey(cmd.monLoginRewardID))
        {
            Debug.LogError("the id not in RewardXML id=" + cmd.monLoginRewardID);
            return;
        }
        Cardid = ConfigManager.Instance.RewardDataDic[cmd.monLoginRewardID].ItemID;
        uint haveTakeReward = 0;
        foreach (byte item in cmd.login)
        {
            haveTakeReward += item;
        }

        // Days left are the needed days minus the sum of the login bytes; with 7 needed and bytes
        // 1, 1, 0, 1 the label shows 4.
        HaveDay.text = (cmd.monNeedDays - haveTakeReward).ToString();

        // The card is made once and reused on later refreshes.
        if (RewardCard == null)
        {
            GameObject card = (GameObject)GameObject.Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof(GameObject)));
            card.transform.parent = CardPanel.transform;
            card.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            card.transform.localPosition = Vector3.zero;
            RewardCard = card.GetComponent<CardManager>();
        }
        RewardCard.SetObjType(CardObjType.CardCheck, ConfigManager.Instance.CardAttributeDic[Cardid]);

        // Rewardid is the command's own array, so the shuffle below reorders it in place.
        Rewardid = cmd.todayLoginReward;

        #region random change
        System.Random ran = new System.Random();
        int RandKey = 0;
        uint RandValue = 0;
        for (int i = 0; i < Rewardid.Length; i++)
        {
            // Each slot swaps with a random slot anywhere in the array, so the boxes do not follow
            // the server's order; RewardBoxes must have no more boxes than there are ids.
            RandKey = ran.Next(0, Rewardid.Length);
            //交换
            if (RandKey != i)
            {
                RandValue = Rewardid[i];
                Rewardid[i] = Rewardid[RandKey];
                Rewardid[RandKey] = RandValue;
            }
        }
        #endregion
        for (int i = 0; i < RewardBoxes.Length; i++)
        {
            RewardBoxes[i].GetComponent<LoginRewardSetIcon>().Seticon(Rewardid[i]);
        }
    }

    /// <summary>
    /// Flips the boxes, turns them to their backs at 0.25 s, starts moving them at 0.5 s and hides
    /// the loading circle at 1 s.
    /// </summary>
    IEnumerator PlayGetReward()
    {
        foreach (GameObject temp in RewardBoxes)
        {
            temp.GetComponent<TweenRotation>().Play(true);
        }
        yield return new WaitForSeconds(0.25f);
        foreach (GameObject temp in RewardBoxes)
        {
            temp.GetComponent<LoginRewardSetIcon>().ChangeToBg(true);
            temp.GetComponent<LoginRewardSetIcon>().HideStarLabel();
        }
        yield return new WaitForSeconds(0.25f);
        foreach (GameObject temp in RewardBoxes)
        {
            temp.GetComponent<TweenPosition>().Play(true);
        }
        yield return new WaitForSeconds(0.5f);
        main.Instance.LoadingCircle(false);
    }
    public void ClickScene()
    {
        switch (Step)
        {
            case 1:
                main.Instance.LoadingCircle(true);
                Step++;
                //播抽奖的动画
                StartCoroutine(PlayGetReward());
                break;
            case 2:
                break;
            case 3:
                Step++;
                //点击界面 点过一次 以后都不可点击
                stUserRequestRewardBoxCmd cmd = new stUserRequestRewardBoxCmd();
                NetworkManager.Instance.Send(cmd);
                GetComponent<TweenScale>().Play(false);
                // The 0.25 s wait lets the scale-out play before the screen is recycled and the
                // drag menu returns.
                UnityTimer.Start(this, 0.25f, new Callback(
                        () =>
                        {
                            InterfaceMain.Instance.RecycleLoginReward();
                            DragMenuMain.Instance.ShowDragMenu(true);
                        }));

                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Called with the server's chosen reward; setting isEnd moves LoginRewardBtn into its slowing
    /// phase.
    /// </summary>
    public void RewardRetrun(uint RewardID)
    {
        TakeRewardid = RewardID;
        LoginRewardBtn.isEnd = true;
        main.Instance.LoadingCircle(false);
    }
    /// <summary>
    /// Called by LoginRewardBtn when the draw stops; finds the box holding the chosen id after the
    /// shuffle and parks the frame on it. If no id matches, the frame stays where the draw left it.
    /// </summary>
    public void RewardEnd()
    {
        for (int i = 0; i < Rewardid.Length; i++)
        {
            if (Rewardid[i] == TakeRewardid)
            {
                kuang.transform.localPosition = RewardBoxes[i].transform.localPosition;
                break;
            }
        }
        Tip.text = "点击屏幕";
        main.Instance.MessageBox("奖励已发送至邮箱!");
        main.Instance.LoadingCircle(false);
        loginRewardBtn.gameObject.SetActive(false);
        Step = 3;
    }

    public void CheckCard()
    {
        //打开可以用的图鉴
        main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[Cardid]);
    }
}
