/*
 * Builds the cumulative recharge reward list. It creates one row per AccumulateDataList entry,
 * each told whether its stage is collected and whether it can be claimed. A header shows the
 * current stage, a progress bar and the amount left to reach the next stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargePanelManager : MonoBehaviour {

    public UILabel TitleLabel;
    public UISlider ProBar;
    public UILabel TitleLabel2;
    public UILabel TitleLabel3;
    public UILabel TitleLabel4;
    public UISprite Diamond;
    public UILabel TitleLabel5;

    public GameObject RechargeRewardObj;
    public UIDraggablePanel DargPanel;

    List<GameObject> RechargeObjList = new List<GameObject>();
    


    /// <summary>
    /// takeTotalConsume needs at least as many entries as AccumulateDataList; a nonzero entry means
    /// that stage is collected.
    /// </summary>
    public void InitPanel(uint Rechargecount, uint[] takeTotalConsume)
    {
        // Rows from the previous call are destroyed, so each call rebuilds the list from scratch.
        foreach (GameObject _ob in RechargeObjList)
        {
            Destroy(_ob);
        }
        RechargeObjList.Clear();

        // Resets the scroll: the panel goes back to the origin and the clip is fixed to a 750 by
        // 330 area centred at y -122.
        DargPanel.transform.localPosition = Vector3.zero;
        DargPanel.transform.GetComponent<UIPanel>().clipRange = new Vector4(0, -122, 750, 330);

        int Step = 0;
        for (int i=0;i<ConfigManager.Instance.AccumulateDataList.Count;i++)
        {
            accumulateData data = ConfigManager.Instance.AccumulateDataList[i];

            GameObject _ob = Instantiate(RechargeRewardObj) as GameObject;
            _ob.transform.parent = DargPanel.transform;
            // Rows sit 110 units apart starting at y -10: row 0 at -10, row 1 at -120.
            _ob.transform.localPosition = new Vector3(0, -10 - i * 110, 0);
            _ob.transform.localScale = new Vector3(1, 1, 1);
            _ob.GetComponent<UIDragPanelContents>().draggablePanel = DargPanel;
            RechargeObjList.Add(_ob);
            


            bool hadGet = false;
            bool canGet = false;
            if (takeTotalConsume[i] != 0)
            {
                hadGet = true;
            }

            if (Rechargecount >= data.RechargeValue)
            {
                canGet = true;
                // Step ends as one past the last stage reached; with ascending thresholds that
                // equals the number of stages reached.
                Step = i + 1;
            }

            _ob.GetComponent<RechargeRewardObjManager>().InitPanel(ConfigManager.Instance.AccumulateDataList[i], hadGet, canGet);
        }

        TitleLabel.text = "第" + Step + "阶段";
        // Once every stage is reached, the bar is full and only the final label shows.
        if (Step >= ConfigManager.Instance.AccumulateDataList.Count)
        {
            ProBar.sliderValue = 1.0f;
            TitleLabel2.enabled = false;
            TitleLabel3.enabled = false;
            TitleLabel4.enabled = false;
            Diamond.enabled = false;
            TitleLabel5.enabled = true;
        }
        else
        {
            accumulateData ndata = ConfigManager.Instance.AccumulateDataList[Step];
            // Example: with thresholds 100, 500 and 1000 and 600 recharged, Step is 2, the next
            // threshold is 1000, the bar is 0.6, 400 is left and stage 3 is the target.
            ProBar.sliderValue = (float)Rechargecount / (float)ndata.RechargeValue;
            TitleLabel3.text = (ndata.RechargeValue - Rechargecount).ToString();
            TitleLabel4.text = "可达到第" + (Step+1) + "阶段";
        }
    }
}
