/*
 * Detail panel for either the current hun yu or the active war drum. RefreshData fills it from the
 * hun yu config and reports the result of an upgrade or buy by comparing against the previous ID
 * and jiang hun kept in fields, then resets currentOperateState. SetWardrum fills the same labels
 * with drum bonuses, hides the hun yu widgets and starts a countdown that Update runs once per
 * second, calling FaneMain.RechooseWardrum when it reaches zero. Most labels are properties that
 * look up a named child on each access.
 */
using UnityEngine;

public class HunYuControler : MonoBehaviour {

    /// <summary>
    /// The last ID and jiang hun shown; RefreshData compares a new result against them before
    /// overwriting them.
    /// </summary>
    private uint HunyuId_;
    private uint MyJiangHun_;

    public enum OperateState
    {
        nothing,
        upGrade,
        buy
    }

    private uint warDrumEnd;
    private float timing;
    /// <summary>
    /// Only SetWardrum sets this, and this class never clears it, so once in drum mode the panel
    /// runs the countdown on every enable.
    /// </summary>
    private bool isWarDrum;

    /// <summary>
    /// UpGradeHunyu sets this to upGrade before it sends its request; the next RefreshData reads it
    /// and resets it.
    /// </summary>
    public OperateState currentOperateState;

	// Use this for initialization
	void Start () 
    {
	    
	}

    // Update is called once per frame
    void Update () {
        if(!isWarDrum)
        {
            return;
        }

	    if(warDrumEnd > 0)
        {
            timing += Time.deltaTime;
            if (timing >= 1.0f)
            {
                --warDrumEnd;
                string time = string.Empty;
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

                // At zero the drum has run out, so FaneMain reopens the drum choice and hides this
                // panel; warDrumEnd stays zero, so this block stops running.
                if(warDrumEnd == 0)
                {
                    FaneMain.Instance.RechooseWardrum(false);
                }
            }
        }
	}

    void OnEnable()
    {
        if(!isWarDrum)
        {
            return;
        }

        // Re-read from server time on every enable, so time spent hidden is counted.
        if (main.Instance.wardrumBuff.drumEndTime > main.Instance.NowServerTime)
        {
            warDrumEnd = (uint)(main.Instance.wardrumBuff.drumEndTime - main.Instance.NowServerTime);
        }
        else if (warDrumEnd > 0)
        {
            // The drum ran out while the panel was hidden: Update's next tick reaches zero and
            // opens the drum choice, which this panel cannot do while it is being activated.
            warDrumEnd = 1;
            timing = 1.0f;
        }
    }

    /// <summary>
    /// warDrumEnd is set only while the drum is still running; otherwise it keeps its old value.
    /// </summary>
    public void SetWardrum()
    {
        main.Instance.LoadingCircle(false);
        isWarDrum = true;
        if (main.Instance.wardrumBuff.drumEndTime > main.Instance.NowServerTime)
        {
            warDrumEnd = (uint)(main.Instance.wardrumBuff.drumEndTime - main.Instance.NowServerTime);
        }

        WardrumData wardrumData = null;
        // An unknown drum ID leaves wardrumData null, so the layout change below is skipped and
        // the labels stay as they were.
        if(ConfigManager.Instance.WardrumDataDic.ContainsKey((byte)main.Instance.wardrumBuff.drumID))
            wardrumData = ConfigManager.Instance.WardrumDataDic[(byte)main.Instance.wardrumBuff.drumID];

        if (wardrumData != null)
        {
            attack.text = "[ffcc00]出战武将攻击加成[-]     +[ff0034]" + wardrumData.atk + "%[-]";
            hp.text = "[ffcc00]出战武将生命加成[-]     +[ff0034]" + wardrumData.hp + "%[-]";
            momentum.text = "[ffcc00]出战武将气势加成[-]     +[ff0034]" + wardrumData.momentum + "%[-]";

            // drumID 1 to 3 map to icons zhangu1 to zhangu3; any other ID keeps the current icon.
            if(main.Instance.wardrumBuff.drumID == 1)
            {
                icon.spriteName = "zhangu1";
            }
            else if(main.Instance.wardrumBuff.drumID == 2)
            {
                icon.spriteName = "zhangu2";
            }
            else if (main.Instance.wardrumBuff.drumID == 3)
            {
                icon.spriteName = "zhangu3";
            }

            // Labels used only in hun yu mode are blanked, and the gold and diamond counters are
            // moved to fixed positions.
            attper.text = string.Empty;
            hpper.text = string.Empty;
            jianghunNeed.text = string.Empty;
            jianghunTips.text = string.Empty;
            juhunPrompt.text = string.Empty;

            coin_.localPosition = new Vector3(-195, 0, -1);
            diamond_.localPosition = new Vector3(-440, 0, -1);

            coin.text = main.Instance.playInfo.gold.ToString();
            diamond.text = main.Instance.playInfo.diamond.ToString();

            bling_.gameObject.SetActive(false);

            if(level != null)
            {
                level.gameObject.SetActive(false);
            }
            if(LvSlider != null)
            {
                LvSlider.gameObject.SetActive(false);
            }
            buy.SetActive(false);
            UpGradeHunyu upGrade = transform.GetComponentInChildren<UpGradeHunyu>();
            if(upGrade != null)
            {
                upGrade.gameObject.SetActive(false);
            }
            // Switches the re-choose button to its drum form, so a click reopens the drum choice.
            ReChooseHunyu rehunyu = transform.GetComponentInChildren<ReChooseHunyu>();
            if(rehunyu != null)
            {
                rehunyu.SetChoosetype(ReChooseHunyu.ReChoosetype.wardrum);
            }
        }
    }


    public void RefreshData(uint id,uint jh)
    {
        main.Instance.LoadingCircle(false);

        HunYuData hunyuData = ConfigManager.Instance.HunYuDic[id];

        if(currentOperateState == OperateState.upGrade)
        {
            // The level is the last digit of the ID, with 0 meaning 10; 1010 is level 10 and 2003
            // is level 3. A new level higher than the stored one counts as a successful upgrade.
            uint newLevel = (uint)(id % 10 == 0 ? 10 : id % 10);
            uint oldLevel = (uint)(HunyuId_ % 10 == 0 ? 10 : HunyuId_ % 10);
            if (newLevel > oldLevel)
            {
                main.Instance.MessageBox("当前魂玉升到" + newLevel + "级");
            }
            else
            {
                main.Instance.MessageBox("升级失败！");
            }
        }
        else if(currentOperateState == OperateState.buy)
        {
            // A buy counts as a success only if the jiang hun total rose; the gain is the
            // difference, so 120 after 100 reports 20.
            if (jh > MyJiangHun_)
            {
                main.Instance.MessageBox("购买成功，增加" + (jh - MyJiangHun_) + "将魂值");
                buyHunYuController.RefreshBuyHunYuPanel();
            }
            else
            {
                main.Instance.MessageBox("购买失败！");
            }
        }

        if (hunyuData != null)
        {
            // Stored before the labels are filled, because the consumption lookup below reads them
            // back through HunyuId and MyJiangHun.
            HunyuId_ = id;
            MyJiangHun_ = jh;

            attack.text = "[ffcc00]出战武将攻击[-]     +[ff0034]" + hunyuData.attack + "[-]";
            hp.text = "[ffcc00]出战武将生命[-]     +[ff0034]" + hunyuData.hp + "[-]";
            momentum.text = "[ffcc00]出战武将气势[-]     +[ff0034]" + hunyuData.momentum + "[-]";
            attper.text = "[ffcc00]攻击加成[-]            [ff0034]" + hunyuData.attper + "%[-]";
            hpper.text = "[ffcc00]生命加成[-]            [ff0034]" + hunyuData.hpper + "%[-]";

            uint ___hunyuLevel = id % 10;
            ___hunyuLevel = (uint)(___hunyuLevel == 0 ? 10 : ___hunyuLevel);
            level.text = "LV" + ___hunyuLevel;
            bling.text = jh.ToString();
            coin.text = main.Instance.playInfo.gold.ToString();
            diamond.text = main.Instance.playInfo.diamond.ToString();
            juhunPrompt.text = "聚魂获得";

            // A last digit of 0 means the top level; otherwise the text shows the shortfall or
            // that an upgrade is possible, so 30 held against 50 needed shows 20.
            uint consumption = ConfigManager.Instance.HunYuDic[HunyuId].consumption;
            if(id % 10 == 0)
                jianghunNeed.text = "当前魂玉已是顶级";
            else if(MyJiangHun < consumption)
                jianghunNeed.text = "聚魂还需要" + (consumption - MyJiangHun)  + "将魂";
            else
                jianghunNeed.text = "当前魂玉已可升级";

            if(id/1000 == 1)
            {
                icon.spriteName = "Hunyu1";
            }
            else if(id/1000 == 2)
            {
                icon.spriteName = "Hunyu2";
            }
            else if(id/1000 == 3)
            {
                icon.spriteName = "Hunyu3";
            }

        }

        // Reset so that a later refresh not triggered by an upgrade or buy shows no result
        // message.
        currentOperateState = OperateState.nothing;
    }
    
    public uint MyJiangHun
    {
        get
        {
            return MyJiangHun_;
        }
    }
    

    public uint HunyuId
    {
        get
        {
            return HunyuId_;
        }
    }

    public UILabel bling
    {
        get
        {
            return bling_.GetComponentInChildren<UILabel>();
        }
    }

    public UILabel coin
    {
        get
        {
            return coin_.GetComponentInChildren<UILabel>();
        }
    }

    public UILabel diamond
    {
        get
        {
            return diamond_.GetComponentInChildren<UILabel>();
        }
    }

    //魂玉图标
    public UISprite icon;
    public Transform bling_;
    public Transform coin_;
    public Transform diamond_;

    /// <summary>
    /// These properties call FindChild on every access, so child names must match the panel's
    /// hierarchy exactly; "Lvel" serves both level and LvSlider.
    /// </summary>
    public UILabel WarDrumTime
    {
        get
        {
            return transform.FindChild("WarDrumTime").GetComponent<UILabel>();
        }
    }
    //描述文本
    public UILabel attack
    {
        get
        {
            return transform.FindChild("Item1").GetComponentInChildren<UILabel>();
        }
    }

    public UILabel hp
    {
        get
        {
            return transform.FindChild("Item2").GetComponentInChildren<UILabel>();
        }
    }

    public UILabel momentum
    {
        get
        {
            return transform.FindChild("Item3").GetComponentInChildren<UILabel>();
        }
    }

    public UILabel attper
    {
        get
        {
            return transform.FindChild("Item4").GetComponentInChildren<UILabel>();
        }
    }

    public UILabel hpper
    {
        get
        {
            return transform.FindChild("Item5").GetComponentInChildren<UILabel>();
        }
    }

    public UILabel level
    {
        get
        {
            return transform.FindChild("Lvel").GetComponentInChildren<UILabel>();
        }
    }

    public UISlider LvSlider
    {
        get
        {
            return transform.FindChild("Lvel").GetComponentInChildren<UISlider>();
        }
    }

    //升级所需将魂
    public UILabel jianghunNeed
    {
        get
        {
            return transform.FindChild("jianghunNeed").GetComponent<UILabel>();
        }
    }

    public UILabel juhunPrompt
    {
        get
        {
            return transform.FindChild("Head").FindChild("juhunPrompt").GetComponent<UILabel>();
        }
    }

    public GameObject buy;
    public BuyHunYuController buyHunYuController;

    public UILabel jianghunTips;

}
