/*
 * Upgrade button on the hun yu panel. It reads the current ID and jiang hun from the parent
 * HunYuControler and stops at the top level. Otherwise it either sends an upgrade request or opens
 * a pop-up that shows the shortfall.
 */
using UnityEngine;

public class UpGradeHunyu : MonoBehaviour {

    public HunYuPopUp buyPopUp;
    public GameObject buyPanel;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        HunYuControler hunYuControler = transform.parent.GetComponent<HunYuControler>();
        if (hunYuControler != null)
        {
            if (hunYuControler.HunyuId % 10 == 0)
            {
                main.Instance.MessageBox("当前魂玉已经是顶级。");
                return;
            }

            uint jianghun = hunYuControler.MyJiangHun;
            uint needJianghun = ConfigManager.Instance.HunYuDic[hunYuControler.HunyuId].consumption;
            if (jianghun < needJianghun)
            {
                // The pop-up text is only the missing amount, so 50 needed with 30 held shows
                // "20"; confirming hides the pop-up and opens buyPanel.
                buyPopUp.SetPopText((needJianghun - jianghun).ToString(), delegate()
                {
                    if (buyPanel != null)
                    {
                        buyPopUp.SetVisible(false);
                        buyPanel.SetActive(true);
                    }
                });
            }
            else
            {
                stUserUpgradeHunYuCmd upGradeHun = new stUserUpgradeHunYuCmd();
                NetworkManager.Instance.Send(upGradeHun);
                main.Instance.LoadingCircle(true);
                // Set right after sending, so RefreshData can report the upgrade result when it
                // handles the reply.
                hunYuControler.currentOperateState = HunYuControler.OperateState.upGrade;
            }
        }
    }
}
