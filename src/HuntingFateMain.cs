/*
 * Scene entry point that holds the hunting, gamble and exchange panels and routes calls to them
 * through the static Instance. Start shows the hunting panel or the gamble panel according to
 * main.Instance.GoSceneType, and loads the main interface level for any other type. Hunt data from
 * the server arrives in RetrunHuntingDataFormCmd. It stores the gem counts and passes the update
 * to whichever of the exchange or hunting panels is active.
 */
using UnityEngine;
public class HuntingFateMain : MonoBehaviour {
    private static HuntingFateMain Instance_;
    public GambleControler GambleControler;
    public HuntingFateManager HuntingFateController; 
    public ExChangeManager ExChangeController;
    /// <summary>
    /// Gem counts read by index 0–2 in ExChangeManager and ExChangeThing; each hunt-data message
    /// replaces the whole array.
    /// </summary>
    public uint[] HuntinggemData;
    public HuntingFateMain()
    {
        // Set at construction, so Instance refers to the most recently constructed
        // HuntingFateMain.
        Instance_ = this;
    }
   
    void Start () {
        InitScene();
	}
    //进入场景处理
    public void InitScene()
    {
        if (main.Instance.GoSceneType == SecondaryButton.ZhenTu)
        {
            HuntingFateController.gameObject.SetActive(true);
            HuntingFateController.InitPanel();
            //鉴定界面
        }
        else if (main.Instance.GoSceneType == SecondaryButton.Tavern)
        {
            GambleControler.gameObject.SetActive(true);
            GambleControler.InitScene();
            //赌
        }
        else {//返回主城
            main.Instance.LoadLeveL(Level.Interface);
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
   void OnDestoy(){
  
   
	}
    public void SetBetDayCount(uint count,byte[] result)
   {
    if(GambleControler!=null)
   {
    GambleControler.SetBetDayCount(count,result);
   }
     
   }
   public void SetGambleResult(byte[] result)
   {
    if(GambleControler!=null)
    {
        GambleControler.SetGambleResult(result);
    }
   }
    public void ShowGamble(bool show)
    {
        GambleControler.Show(show);
    }
    public static HuntingFateMain Instance
    {
        get { return Instance_; }
    }
    public void HuntingFate()
    {
        HuntingFateController.HuntingFate();
    }
    public void AutoSell()
    {
        HuntingFateController.AutoSell();
    }
    public void ExChange()
    {
        HuntingFateController.gameObject.SetActive(false);
        DragMenuMain.Instance.ShowDragMenu(false);
        ExChangeController.gameObject.SetActive(true);
    }
    public void RetrunToHunting()
    {
        ExChangeController.gameObject.SetActive(false);
        HuntingFateController.gameObject.SetActive(true);
        DragMenuMain.Instance.RefreshMenu();
    }
    public void RetrunHuntingDataFormCmd(stUserReturnHuntDataCmd cmd)
    {
         HuntinggemData=cmd.HuntingData;
          // The exchange panel takes priority. While it is open, the hunting panel gets no
          // AnalysisCmd, and the loading circle shown for an exchange request is hidden here.
          if(ExChangeController.gameObject.activeSelf)
        {
            
            ExChangeController.RefreshFragment();
            ExChangeController.RefreshPanel();
            main.Instance. LoadingCircle(false);
         }
        else if(HuntingFateController.gameObject.activeSelf)
        {
            HuntingFateController.AnalysisCmd(cmd);
        }
    }
    public void SynchroMoney()
    {
        // InitPanel also sends a new hunt-data request, not only the gold label update.
        HuntingFateController.InitPanel();
    }
    public void RefreshMoney()
    {
        GambleControler.SynchroMoney();
    }

  
}
