/*
 * Scene controller that decides on Start which view to open from main.Instance.GoSceneType, then
 * swaps between the hun yu detail panel and the choose panel as data comes in. The constructor
 * stores the instance in a static field, so other classes reach it through Instance;
 * HunYuControler and ReChooseHunyu call RechooseWardrum this way. Each Return method opens the
 * choose panel when the stored ID has no config entry, and otherwise shows the detail panel and
 * fills it.
 */
using UnityEngine;

public class FaneMain : MonoBehaviour
{
    private static FaneMain Instance_;

    public HunYuControler hunYuControler;
    public AltarControler altarControler;
    public ChooseHunYuControler chooseHunYu;

    // Use this for initialization
    public FaneMain()
    {
        // Set in the constructor, so Instance refers to the most recently constructed FaneMain.
        Instance_ = this;
    }

    void Start ()
    {
        InitScene();
	}
    public void InitScene()
    {
        // Soul and Altar only send a request here; Wardrum is decided locally from the stored
        // buff, and any other type loads the Interface level.
        if (main.Instance.GoSceneType == SecondaryButton.Soul)
        {
            stUserRequstJiangHunInfoCmd info = new stUserRequstJiangHunInfoCmd();
            NetworkManager.Instance.Send(info);
        }
        else if(main.Instance.GoSceneType == SecondaryButton.Altar)
        {
            altarControler.gameObject.SetActive(true);
            stUserRequestAltarInfoCmd info = new stUserRequestAltarInfoCmd();
            NetworkManager.Instance.Send(info);
        }
        else if(main.Instance.GoSceneType == SecondaryButton.Wardrum)
        {
            ReturnWardrumData();
        }
        else
        {
            main.Instance.LoadLeveL(Level.Interface);
        }
    }


    // Update is called once per frame
    void Update () 
    {
	
	}

    void OnDestroy()
    {
        
    }

    public static FaneMain Instance
    {
        get 
        {
            return Instance_;
        }
    }
    
    public void ReturnHunYuData(uint hunyu, uint jianghun)
    {
        if (!ConfigManager.Instance.HunYuDic.ContainsKey(hunyu))
        {
            main.Instance.LoadingCircle(false);
            hunYuControler.gameObject.SetActive(false);
            chooseHunYu.ShowChooseHunYuPanel(true,ChooseHunYuControler.ChooseType.hunyu);
        }
        else
        {
            hunYuControler.gameObject.SetActive(true);
            chooseHunYu.ShowChooseHunYuPanel(false,ChooseHunYuControler.ChooseType.Null);
            hunYuControler.RefreshData(hunyu, jianghun);
        }
    }

    public void ReturnWardrumData()
    {
        // The drum ID is cast to byte to match the dictionary key; an ID with no entry opens the
        // drum choice.
        if (!ConfigManager.Instance.WardrumDataDic.ContainsKey((byte)main.Instance.wardrumBuff.drumID))
        {
            main.Instance.LoadingCircle(false);
            chooseHunYu.ShowChooseHunYuPanel(true, ChooseHunYuControler.ChooseType.drum);
        }
        else
        {
            hunYuControler.gameObject.SetActive(true);
            chooseHunYu.ShowChooseHunYuPanel(false, ChooseHunYuControler.ChooseType.Null);
            hunYuControler.SetWardrum();
        }
    }

    public void RechooseWardrum(bool isCancel)
    {
        // Cancel clears the back-button flag and returns to the detail panel. Otherwise the drum
        // choice opens, and the flag is set only while the current drum still has time left.
        if (isCancel)
        {
            chooseHunYu.SetRechooseWardrum(false);
            chooseHunYu.ShowChooseHunYuPanel(false, ChooseHunYuControler.ChooseType.Null);
            hunYuControler.gameObject.SetActive(true);
        }
        else
        {
            chooseHunYu.ShowChooseHunYuPanel(true, ChooseHunYuControler.ChooseType.drum);
            hunYuControler.gameObject.SetActive(false);

            if (main.Instance.wardrumBuff.drumEndTime > main.Instance.NowServerTime)
            {
                chooseHunYu.SetRechooseWardrum(true);
            }
            else
            {
                chooseHunYu.SetRechooseWardrum(false);
            }
        }
    }

    
    public void RefreshAltarData(uint[] data)
    {
        altarControler.RefreshAltarData(data);
    }

    public void ChangeAltarCamp(AltarControler.Camp camp)
    {
        altarControler.ChangeCamp(camp);
    }
}
