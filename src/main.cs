/*
 * Acts as a global hub that lives across scene loads, holding the player's session state and
 * offering shared helpers for UI, animation, time and platform SDK calls. Start reads the server
 * list, and DownServerInfoEnd then starts the network, level and config managers and sets
 * InitOver, which lets Update poll the network each frame. LoadLeveL, LoadingCircle and Update
 * share a 30-second timer that reports a lost connection and clears the session. A server time
 * anchored by SetSeverTime plus local elapsed time feeds the time properties. Other scripts reach
 * everything through the static Instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class main : MonoBehaviour
{
   
    /// <summary>
    /// The three managers are built when the component is created, but network and config only get
    /// their Init calls in DownServerInfoEnd.
    /// </summary>
    private NetworkManager network = new NetworkManager ();
    private ConfigManager configManger = new ConfigManager ();
    private LeveLManager levelManager = new LeveLManager ();
    /// <summary>
    /// Seconds since the loading circle was last shown or hidden; Update adds to it only while
    /// StartTiming is true.
    /// </summary>
    private float Timing = 0;
    private bool StartTiming = false;
	/// <summary>
	/// Replaced with a fresh Player by InitPlayerInfo, so other scripts should read it through
	/// Instance each time rather than keep a reference to it.
	/// </summary>
	public Player playInfo = new Player();//存储玩家基本信息

    public GameObject MessageBoxPanel;
    public GameObject LoadingCirclePanel;

    public MessagePanelManager MessagePanelManager;
    public NewHelperManager HelperManager;

    public UITexture LevelAnimTexture;


    public PlaySound SoundManager;

    public GameObject LoseConnect;
    public ShowTips Tips;

    public  GameObject UpLevelAnim;

    public GetRewardManager GetRewardController;

    /// <summary>
    /// Set in the Inspector.
    /// </summary>
    public bool IsDebugMode = false;

	public GameObject SdkBindObj;

    [HideInInspector]
    public uint AccId; 		//账户ID
    [HideInInspector]
    public uint serverid = 0;
    [HideInInspector]
    public int cardRemarkLabel;
    public GameObject cardDetailView;
    
    private GameObject cardClone;

    [HideInInspector]
    public ServerInfo ChooseServer;
    /// <summary>
    /// Selects the SDK branch in DownServerInfoEnd, SDKInit, SDKLogin, SDKBuy, SDKLoginOut and
    /// GetplatformID; SDKNull skips SDK setup and goes straight to Login.
    /// </summary>
    public SDKVersion ThisVersion= SDKVersion.SDKNull;

    /// <summary>
    /// Created on the first PlayGetNewCardAnimation call and reused after that.
    /// </summary>
    private GameObject GetNewCardAnimObj;


    [HideInInspector]
    public List<ChatData> chatDataList = new List<ChatData>();//聊天信息

    [HideInInspector]
    public byte isDoubled = 1;//1：未领取，2：已领取	//成长基金

    [HideInInspector]
    public byte MonCardisTakeToday = 1;//1：未领取，2：已领取//月卡
    [HideInInspector]
    public uint MonCardEndTime = 0;//月卡剩余领取时间
    [HideInInspector]
    public byte[] MyMessagePanelSkipInfo = new byte[10];

    /// <summary>
    /// Capacity used for both the card limit and the magic-circle limit in CheckPackage. It is the
    /// base packnum for the player's current level plus cardmagicAddPack; for example, packnum 40
    /// plus 10 gives 50. A level with no HeroDic entry throws KeyNotFoundException.
    /// </summary>
    public uint PackCount
    {
        get
        {
            uint packnum = ConfigManager.Instance.HeroDic[main.Instance.playInfo.level].packnum;
            return packnum + main.Instance.playInfo.cardmagicAddPack;

        }
    }



    /// <summary>
    /// Stays false until DownServerInfoEnd finishes, so Update never polls the network before
    /// network.Init has run.
    /// </summary>
    private bool InitOver = false;

    private static main s_Instance;
    /// <summary>
    /// Instance returns the most recently constructed object.
    /// </summary>
    public main()
    {
        s_Instance = this;
    }

    private double ServerGetTime;
    private double ServerTime;

    [HideInInspector]
    public SecondaryButton GoSceneType = SecondaryButton.Null;

    [HideInInspector]
    public uint CurrentMu = 1;//当前挑战的数值
    [HideInInspector]
    public BattleMapLevelType CurrentLevel = BattleMapLevelType.Normal;//当前挑战的难度
    [HideInInspector]
    public BattleInfo GoBattleInfo = new BattleInfo();

    public stUserReturnYqdqInfoCmd ARiderInfo;//存储门客信息

    public ServerType servertype=ServerType.INIT;//服务器返回数据类型


    //服务器时间转换

    private double OffsetTime=28800f;
    /// <summary>
    /// Value of Time.realtimeSinceStartup at the moment SetSeverTime was last called. It serves as
    /// the local reference point for working out the current server time.
    /// </summary>
    private double m_CDSTime;

    //战鼓
    [HideInInspector]
    public WardrumBuff wardrumBuff;

    [HideInInspector]
    public byte LoseConnectType;//错误连接类型
    
    //新手引导
    [HideInInspector]
    public byte HadShowPlayerTip = 99;//小于5表示离线7天以上,99表示未领取过首次相遇,0-5表示对应玩家类型领取首次相遇奖励

    //new  Chat
    [HideInInspector]
    public byte newChatNum = 0;//新消息数
    [HideInInspector]
    public uint WorldChatCount = 0;//世界聊天次数


	/// <summary>
	/// Keeps this object alive across scene loads and stops the screen from sleeping, then starts
	/// reading the server list; the rest of the startup happens in DownServerInfoEnd.
	/// </summary>
	void Start () {
        DontDestroyOnLoad(this);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        configManger.ReadServer();
 
        
	}

    /// <summary>
    /// Picks the first server as the default only when the list is non-empty; otherwise
    /// ChooseServer keeps its old value. InitOver is set after all three managers are initialised.
    /// Then either the SDK branch runs, or, with SDKNull, the Login level loads directly.
    /// </summary>
    public void DownServerInfoEnd()
    {
        if (ConfigManager.Instance.ServerInfoList.Count>0)
        {
            ChooseServer = ConfigManager.Instance.ServerInfoList[0];
        }
        network.Init();
        //资源需要的初始化项
        levelManager.Init();
        configManger.Init();
        InitOver = true;

		//初始化sdk
		if(ThisVersion!= SDKVersion.SDKNull)
        {
			SDKInit();
		}
		else
		{
            LoadLeveL(Level.Login);
		}

    }

    /// <summary>
    /// Network polling is gated by InitOver. The loading-circle watchdog fires once Timing passes
    /// 30 seconds: it shows the lost-connection panel with type 0 (which also resets player info),
    /// hides the circle, and stops timing.
    /// </summary>
    void Update()
    {

        if (InitOver)
        {
            network.Update();

            
        }

        if (StartTiming)
        {
            Timing += Time.deltaTime;
            if (Timing>30)
            {
                //显示失去连接
                ShowLoseConnect(0);
				Instance.LoadingCircle(false);
                StartTiming = false;
            }
        }
	}

    /// <summary>
    /// Both NetworkManager.Instance and its client are checked, so quitting before the network is
    /// set up does not throw.
    /// </summary>
    void OnApplicationQuit()
    {
        if(NetworkManager.Instance != null && NetworkManager.Instance.NetworkClient != null)
            NetworkManager.Instance.NetworkClient.DisconnectNow();
    }

    /// <summary>
    /// The last server timestamp plus the real seconds passed since it arrived. For example,
    /// SetSeverTime(1000) at realtime 50 and a read at realtime 80 gives 1030. Before any
    /// SetSeverTime call, this is just the seconds since startup.
    /// </summary>
    public double NowServerTime
    {
        get
        {
            return ServerTime + Time.realtimeSinceStartup - m_CDSTime;
        }
    }

    /// <summary>
    /// Adds the fixed 28800-second (eight-hour) OffsetTime to the server seconds and counts from
    /// the Unix epoch, so the DateTime is shifted from UTC by that amount. ServerGetTime is
    /// overwritten as a side effect.
    /// </summary>
    public System.DateTime NowTime
    {
        get
        {
            ServerGetTime = NowServerTime + OffsetTime;
            System.DateTime StartTime = new System.DateTime(1970, 1, 1);
            System.DateTime NowDTime = StartTime.AddSeconds(ServerGetTime);
            return NowDTime;
        }
    }

    /// <summary>
    /// Formats the given seconds since the Unix epoch as a year-month-day string, without applying
    /// OffsetTime. It also overwrites ServerGetTime with the raw input.
    /// </summary>
    public string GetSverDateTime(double severtime)
    {
        ServerGetTime = severtime;
        System.DateTime StartTime = new System.DateTime(1970, 1, 1);
        System.DateTime NowDTime =StartTime.AddSeconds(severtime);
        string m_display = NowDTime.ToString("yyyy-MM-dd");
        return m_display;
    }
    /** 加载界面*
    *
   *@param[in] level 新加载的界面
        */
    public void LoadLeveL(Level level)
    {
        // Showing the circle starts the 30-second watchdog, so a level load that never calls
        // LoadingCircle(false) ends in the lost-connection panel.
        Instance.LoadingCircle(true);

        DragMenuMain.Instance.HideMenu();
        // The coroutine takes a screenshot to use as a transition overlay before the level manager
        // switches scenes.
        StartCoroutine(LevelAnimTextrue(level));
    }

    /// <summary>
    /// The label text is set first. Both alphas are then forced back to 1 and every TweenColor
    /// child is reset and replayed, so each new message restarts its fade from fully visible, even
    /// if an earlier fade is still running.
    /// </summary>
    public void MessageBox(string msg)
    {
        MessageBoxPanel.SetActive(true);
        MessageBoxPanel.GetComponentInChildren<UILabel>().text = msg;

        UILabel BoxLabel = MessageBoxPanel.GetComponentInChildren<UILabel>();
        BoxLabel.alpha = 1f;

        UISprite BoxSprite = MessageBoxPanel.GetComponentInChildren<UISprite>();
        BoxSprite.alpha = 1f;

        TweenColor[] tween = MessageBoxPanel.GetComponentsInChildren<TweenColor>();
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].Reset();
            tween[i].Play(true);
        }
    }
    /// <summary>
    /// 显示等待图标，防止用户连续点击消息盒
    /// </summary>
    /// <param name="show"></param>
    public void LoadingCircle(bool show)
    {
        // Timing is zeroed on both show and hide, so each new show gets a full 30 seconds.
        Timing = 0;
        // A missing panel is tolerated, but the watchdog flag is still updated.
        if(LoadingCirclePanel)
        {
            LoadingCirclePanel.SetActive(show);
        }
        if(show)
        {
            StartTiming = true;
        }
        else
        {
            StartTiming = false;
        }

    }



    public static main Instance
    {
        get
        {
            return s_Instance;
        }
    }

    /// <summary>
    /// The type and text are passed to the manager before the panel is activated, so it appears
    /// already filled in.
    /// </summary>
    public void ShowMessagePanel(MessagePanelType type, string msg)
    {
        MessagePanelManager.ChangeType(type, msg);
        MessagePanelManager.gameObject.SetActive(true);
    }
    public void SetMessagePanelType(enumDialogType type)
    {
        MessagePanelManager.SetPanelType(type);
    }
    public bool GetMessagePanelSkip(enumDialogType type)
    {
        // Nonzero means the player chose to skip this dialog type; only SetMessagePanelSkip writes
        // a 1 here.
        if (MyMessagePanelSkipInfo[(int)type] == 0)
        {
            return false;
        }
        else 
        {
            return true;
        }
    }
    public void SetMessagePanelSkip(enumDialogType type)
    {
        MyMessagePanelSkipInfo[(int)type] = 1;
    }
    /// <summary>
    /// 隐藏消息对话框
    /// </summary>
    public void HideMessagePanel()
    {
         MessagePanelManager.gameObject.SetActive(false);
    }

    /**
    * @brief 自动摄像机
    * 设置摄像机Y轴位置
    * @param[in] AutoCamera 要设置的摄像机
    */
    public void AutoCamera(Camera AutoCamera)
    {
       // Width over height decides the path. At exactly 1.5 (for example 960x640), an orthographic
       // camera takes the width-based branch: 960/960 gives a size of 1. At 1136x640 the ratio is
       // about 1.78, so the size becomes 640/640 = 1.
       float already = Screen.width / (float)Screen.height;
       if(AutoCamera.orthographic==true) 
       {
           if (already > 1.5)
           { //640
               AutoCamera.orthographicSize = 640 / ((float)Screen.height);
           }
           else
           {
               AutoCamera.orthographicSize = 960 / ((float)Screen.width);
           }
       }
       else if (already < 1.5)
       { //640
           // Perspective cameras change only when the screen is narrower than 1.5. For example, at
           // 1024x768 a 60-degree field of view becomes 60*960/1024*1.2 = 67.5. Repeated calls
           // compound the change, because the current value is scaled each time.
           AutoCamera.fieldOfView = AutoCamera.fieldOfView * 960 / ((float)Screen.width) * 1.2f;
       }
       
    }

   
    
    /// <summary>
    /// Closes the card detail panel, message panel, tutorial, lost-connection panel and loading
    /// circle, returning the shared UI to a neutral state.
    /// </summary>
    public void InitGameMain()
    {
        cardDetailView.GetComponent<CheckCard>().ColsePanel();
        HideMessagePanel();
        HelperManager.EndHelper();
        LoseConnect.SetActive(false);
		Instance.LoadingCircle(false);
    }


    /// <summary>
    /// Resets per-account session values to their defaults and replaces playInfo with a new Player.
    /// chatDataList, newChatNum and MyMessagePanelSkipInfo are left as they are.
    /// </summary>
    public void InitPlayerInfo()
    {
        cardRemarkLabel = 0;
        GoSceneType = SecondaryButton.Null;

        CurrentLevel = BattleMapLevelType.Normal;
        CurrentMu = 1;
        ARiderInfo = null;
        wardrumBuff = null;
        HadShowPlayerTip = 99;//99未领取首次相遇奖励

        HelperManager.Clear();
        
        AccId = 0;
        serverid = 0;
        playInfo = new Player();
        isDoubled = 1;
        MonCardEndTime=0;
        MonCardisTakeToday = 1;

        WorldChatCount = 0;
    }
    /**
    *显示失去连接提示
    */
    public void ShowLoseConnect(byte type)
    {
        
        // The type is stored before the panel is shown, and player info is reset last. Session
        // data is therefore already gone once this returns.
        LoseConnectType = type;
        LoseConnect.GetComponent<LoseConnect>().ShowMessage(type);
        LoseConnect.SetActive(true);
        InitPlayerInfo();
    }
    //显示一条文本通知
    public void ShowTips(string Message)
    {
        Tips.ShowTip(Message);
    }

    //升级动画
    public void  LevelUpAnim()
    {
        // The effect is parented to the main camera with zero local position and unit scale, so it
        // appears centred on screen.
        GameObject LevelUpAnimEffect = (GameObject)Instantiate(UpLevelAnim);
       LevelUpAnimEffect.transform.parent = Camera.mainCamera.gameObject.transform;
       LevelUpAnimEffect.transform.localPosition = new Vector3(0,0,0);
        LevelUpAnimEffect.transform.localScale = new Vector3(1,1,1);
    }
    /**
获取卡牌奖励动画
*method void PlayGetNewCardAnimation()
*@param 卡牌信息数组，奖励信息数组
*@return void
*/
    public void PlayGetNewCardAnimation(CardAttribute[] card,byte type)
    {
        // The prefab is loaded and instantiated only on the first call, under the child named
        // Camera; later calls reuse the same object and only restart its animation.
        if(GetNewCardAnimObj == null)
        {
            Object FightAnimObj = Resources.Load("ScenePrefab/Public/GetNewCardAniamtion");
            GameObject clone = (GameObject)GameObject.Instantiate(FightAnimObj);
            clone.transform.parent = transform.FindChild("Camera");
            clone.transform.localPosition = new Vector3(0f, 0f, -2f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            GetNewCardAnimObj = clone;
        }
        GetNewCardAnimObj.GetComponent<GetNewCardAnimationControler>().StartGainCardAnimation(card,type);
    }
    /// <summary>
    /// 播放卡牌升级动画
    /// </summary>
    /// <param name="card"></param>
    public void PlayUpgradeAnimation(Card card)
    {
        // Unlike the new-card animation, a fresh clone is made on every call at z -5. This card
        // overload and the magic overload differ only in which ShowInfo method they call.
        Object FightAnimObj = Resources.Load("ScenePrefab/Public/UpgradeAnim");
        GameObject clone = (GameObject)GameObject.Instantiate(FightAnimObj);
        clone.transform.parent = transform.FindChild("Camera");
        clone.transform.localPosition = new Vector3(0f, 0f, -5f);
        clone.transform.localScale = new Vector3(1f, 1f, 1f);
        clone.GetComponent<UpgradeAnimController>().ShowCardInfo(card);
    }
    /// <summary>
    /// 播放法术升级动画
    /// </summary>
    /// <param name="magic"></param>
    public void PlayUpgradeAnimation(Magic magic)
    {
        Object FightAnimObj = Resources.Load("ScenePrefab/Public/UpgradeAnim");
        GameObject clone = (GameObject)GameObject.Instantiate(FightAnimObj);
        clone.transform.parent = transform.FindChild("Camera");
        clone.transform.localPosition = new Vector3(0f, 0f, -5f);
        clone.transform.localScale = new Vector3(1f, 1f, 1f);
        clone.GetComponent<UpgradeAnimController>().ShowMagicInfo(magic);
    }
    /**
 *获得服务器时间
 *设置服务器时间
 **/
    public void SetSeverTime(uint Severtime)
    {
        // Stores the server's seconds together with the local realtime of arrival; NowServerTime
        // adds the time elapsed since then.
        ServerTime = Severtime;
        m_CDSTime = Time.realtimeSinceStartup;
    }

    /**
     * 显示img对应的图标
     */
    public void ShowIconByID(UISprite img,uint Id)
    {
        // An id missing from RewardDataDic only logs an error; the sprite keeps its previous name.
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(Id))
        {
            img.spriteName = ConfigManager.Instance.RewardDataDic[Id].iconame;
        }
        else
        {
            Debug.LogError("the icon not in RewardXML id=" + Id);
        }
    
    }
    /**
  * 显示img对应的图标
  */
    public void ShowIconByID(UISprite img, uint Id,UISprite Bg)
    {
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(Id))
        {
            img.spriteName = ConfigManager.Instance.RewardDataDic[Id].iconame;
            // The frame sprite follows the reward type. Type 1 uses the card's quality (quality 3
            // gives AHeadKuang_3), type 2 uses the magic star, and anything else uses the plain
            // frame. For types 1 and 2, an item missing from its table leaves Bg unchanged.
            switch (ConfigManager.Instance.RewardDataDic[Id].Type)
            { 
                case 1:
                    if (ConfigManager.Instance.CardAttributeDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Id].ItemID))
                    {
                        Bg.spriteName = "AHeadKuang_"+ ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[Id].ItemID].quality;
                    }
                    break;
                case 2:
                    if (ConfigManager.Instance.MagicDataDic.ContainsKey(ConfigManager.Instance.RewardDataDic[Id].ItemID))
                    {
                        Bg.spriteName = "AHeadKuang_" +
                            ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[Id].ItemID].star;
                    }
                    break;
                default:
                    Bg.spriteName = "AHeadKuang";
                    break;
            }
            
        }
        else
        {
            Debug.LogError("the icon not in RewardXML id=" + Id);
        }

    }
    public void SetHeadIcon(UISprite img, uint Id)
    {
        // The card's icon field is itself a RewardDataDic id, so the sprite is resolved through
        // ShowIconByID.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(Id))
        {
            ShowIconByID(img, ConfigManager.Instance.CardAttributeDic[Id].icon);
        }
        else
        {
            Debug.LogError("the id not in CardXML id=" + Id);
        }

    }

    /// <summary>
    /// 开启新手引导
    /// 第一次遇到NPC为引导ID8，第一次收到门客为9，第一次开启宝箱为10
    /// </summary>
    public void StartNewHelper(uint tyroID)
    {
        // Zero means there is no tutorial step, so nothing happens.
        if (tyroID == 0) 
        {
            return;
        }

        if (tyroID == 8)
        {
            // Step 8 needs five free card slots before the server is asked to continue. When space
            // is short, CheckPackage also shows the add-package panel, and WaitTotyroID8 records
            // that the step is still pending.
            if (CheckPackage(5, 0))
            {
                stUserRequestReturnAddTyroCmd cmd = new stUserRequestReturnAddTyroCmd();
                NetworkManager.Instance.Send(cmd);
            }
            else
            {
                HelperManager.WaitTotyroID8 = true;
            }

        }
        else if (LeveLManager.Instance.CurrentLevel == Level.Interface)
        {
            // In the Interface level the step starts at once, with the present display hidden
            // first.
            InterfaceMain.Instance.ShowPresent(false);
            HelperManager.StartNewHelper(tyroID);
        }
        else if (LeveLManager.Instance.CurrentLevel == Level.Login
            || LeveLManager.Instance.CurrentLevel == Level.Battle
            || LeveLManager.Instance.CurrentLevel == Level.Battle3D)
        {
            // In Login or battle levels the step is only recorded, and the helper starts it later.
            HelperManager.LoadLevelStart = tyroID;
        }
        else
        {
            // Any other level triggers a load of Interface; the step is recorded after the load
            // has been requested.
            Instance.LoadLeveL(Level.Interface);
            //此处记录需要开启的引导步骤，引导回到基地时会自动开启指定的引导步骤
            HelperManager.LoadLevelStart = tyroID;
        }
    }

    /// <summary>
    /// 显示钻石商店
    /// </summary>
    /// <param name="show"></param>
    public void ShowDiamondShop(bool show)
    {
        if (show)
        {
            // Each call with true instantiates a new Recharge prefab under Camera at z -12, so
            // calling it twice gives two shops.
            Object RechargeObj = Resources.Load("ScenePrefab/Public/Recharge");
            GameObject clone = (GameObject)GameObject.Instantiate(RechargeObj);
            clone.transform.parent = transform.FindChild("Camera");
            clone.transform.localPosition = new Vector3(0f, 0f, -12f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);

            clone.SetActive(show);
        }
        else
        {
            // Hiding destroys only the first RechargeControler found under Camera, immediately and
            // not at the end of the frame.
            RechargeControler item=transform.FindChild("Camera").GetComponentInChildren<RechargeControler>();
            if (item != null)
            {
                DestroyImmediate((item).gameObject);
            }
        }
    }
    /// <summary>
    /// 卡牌经验条
    /// </summary>
    /// <param name="card"></param>
    /// <param name="label"></param>
    /// <param name="slider"></param>
    public void SetCardExpBar(Card card, UILabel label, UISlider slider)
    {
        uint basicLevel = 0;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(card.cardID))
        {
            // A card at its levelcap shows MAX with a full bar. Otherwise the needed exp comes
            // from the next level's row, indexed by star. For example, level 4, star 2, exp 150
            // and a requirement of 300 give "150/300" and 0.5.
            basicLevel = ConfigManager.Instance.CardAttributeDic[card.cardID].levelcap;
            if (card.level == basicLevel)
            {
                label.text = "MAX";
                slider.sliderValue = 1;
            }
            else
            {
                short level = (short)(card.level + 1);
                if (ConfigManager.Instance.CardLevelDic.ContainsKey(level))
                {
                    byte quality = card.star;
                    uint expValue = card.exp;
                    label.text = expValue + "/" + ConfigManager.Instance.CardLevelDic[level][quality];
                    slider.sliderValue = (float)expValue / ConfigManager.Instance.CardLevelDic[level][quality];
                }
                else
                {
                    // When the next level has no row, only an error is logged and the label and
                    // slider keep their old values.
                    Debug.LogError("cardlevel.xml not exists level = " + level);
                }
            }
        }
        else
        {
            Debug.LogError("card.xml not exists cardid =" + card.cardID);
        }
    }
    /// <summary>
    /// 卡牌总属性: the card's attack plus hp, as the server sends them.
    /// </summary>
    public float GetCardAtkAndHp(Card card)
    {
        // The att value is cast to float before the addition, so the sum is done in float
        // arithmetic.
        return (float)card.att + card.hp;
    }
    /// <summary>
    /// 法术经验条
    /// </summary>
    /// <param name="magic"></param>
    /// <param name="label"></param>
    /// <param name="slider"></param>
    public void SetMagicExpBar(Magic magic, UILabel label, UISlider slider)
    {
        // Level 5 is the fixed magic cap. Below it, the row for the current level (not level + 1)
        // is used, indexed by star; for example, level 2, star 1, exp 40 and a requirement of 80
        // give "40/80" and 0.5.
        if (magic.level == 5)
        {
            label.text = "MAX";
            slider.sliderValue = 1;
        }
        else
        {
            short level = magic.level;
            byte quality = magic.star;
            uint expValue = magic.exp;
            if (ConfigManager.Instance.MagicLevelDic.ContainsKey(level))
            {
                label.text = expValue + "/" + ConfigManager.Instance.MagicLevelDic[level][quality];
                slider.sliderValue = (float)expValue / ConfigManager.Instance.MagicLevelDic[level][quality];
            }
            else
            {
                Debug.LogError("fwlevel.xml not exists level:" + level);
            }
        }
    }
    /// <summary>
    /// 卡牌经验条
    /// </summary>
    public void SetCardExpBar(CardAttribute cardInfo, UILabel label, UISlider slider)
    {
        // This overload takes static card data, so exp is fixed at 0 and the bar shows "0/N" with
        // an empty slider for the next level's requirement.
        uint cardId = cardInfo.cardid;
        uint basicLevel = 0;
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardId))
        {
            basicLevel = ConfigManager.Instance.CardAttributeDic[cardId].levelcap;
            if (cardInfo.level == basicLevel)
            {
                label.text = "MAX";
                slider.sliderValue = 1;
            }
            else
            {
                short level = (short)(cardInfo.level + 1);
                if (ConfigManager.Instance.CardLevelDic.ContainsKey(level))
                {
                    byte quality = (byte)cardInfo.quality;
                    uint expValue = 0;
                    label.text = expValue + "/" + ConfigManager.Instance.CardLevelDic[level][quality];
                    slider.sliderValue = (float)expValue / ConfigManager.Instance.CardLevelDic[level][quality];
                }
                else
                {
                    Debug.LogError("cardlevel.xml not exists level = " + level);
                }
            }
        }
        else
        {
            Debug.LogError("card.xml not exists cardid =" + cardId);
        }

    }
    /// <summary>
    /// 法术经验条
    /// </summary>
    /// <param name="label"></param>
    /// <param name="slider"></param>
    public void SetMagicExpBar(MagicXMLData magicXMLInfo, UILabel label, UISlider slider)
    {
        // Works from static magic data: exp is 0 and the requirement comes from level + 1, so the
        // result is "0/N" with an empty slider.
        if (magicXMLInfo.level == 5)
        {
            label.text = "MAX";
            slider.sliderValue = 1;
        }
        else
        {
            short level = (short)(magicXMLInfo.level + 1);
            byte quality = (byte)magicXMLInfo.star;
            uint expValue = 0;
            if (ConfigManager.Instance.MagicLevelDic.ContainsKey(level))
            {
                label.text = expValue + "/" + ConfigManager.Instance.MagicLevelDic[level][quality];
                slider.sliderValue = (float)expValue / ConfigManager.Instance.MagicLevelDic[level][quality];
            }
            else
            {
                Debug.LogError("fwlevel.xml not exists level = " + level);
            }
        }
    }
    /// <summary>
    /// 根据渠道获取平台ID
    /// </summary>
    /// <returns></returns>
    public uint GetplatformID()
    {
        // Maps the SDK version to a numeric platform id, from 1001 to 1010. SDKNull and any
        // unlisted version give 1000.
        uint patform = 1000;
        switch (Instance.ThisVersion)
        {
            case SDKVersion.IOS91:
                patform = 1001;
                break;
            case SDKVersion.IOSUC:
                patform = 1002;
                break;
            case SDKVersion.IOSDJ:
                patform = 1003;
                break;
            case SDKVersion.IOSItools:
                patform = 1004;
                break;
            case SDKVersion.IOSPP:
                patform = 1005;
                break;
            case SDKVersion.IOSKy:
                patform = 1006;
                break;
            case SDKVersion.IOSTB:
                patform = 1007;
                break;
            case SDKVersion.LjSdk:
                patform = 1008;
                break;
            case SDKVersion.ipay:
                patform = 1009;
                break;
			case SDKVersion.mo9:
				patform = 1010;
				break;
            default:
                patform = 1000;
                break;
        }
        return patform;
    }

    /// <summary>
    /// 卡牌详情
    /// </summary>
    /// <param name="cardInfo"></param>
    public void CheckCardView(Card cardInfo)
    {
        // The panel is activated first. The card prefab is created only once and reused as
        // cardClone by all four Check views, scaled 2x and placed to the left inside the panel.
        cardDetailView.SetActive(true);
        if (cardClone == null)
        {
            cardClone = (GameObject)Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof(GameObject)));
            cardClone.transform.parent = cardDetailView.transform;
            cardClone.transform.localScale = new Vector3(2, 2, 1);
            cardClone.transform.localPosition = new Vector3(-266, 17, -2);
        }
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardInfo);

        // Only when cardRemarkLabel is 1 is the unload button shown and set to card mode;
        // otherwise the button keeps whatever state it had before.
        if (main.Instance.cardRemarkLabel == 1)
        {
            cardDetailView.GetComponent<CheckCard>().currentUnLoadType = UnLoadType.Card;
            cardDetailView.GetComponent<CheckCard>().unLoadButton.SetActive(true);
        }
        cardDetailView.GetComponent<CheckCard>().CheckCardPanelInit(cardInfo);
        cardClone.GetComponent<CardManager>().PlayLightAnimation(true);
    }

    /// <summary>
    /// Same shared clone as the Card overload, but with no unload-button handling.
    /// </summary>
    public void CheckCardView(CardAttribute cardInfo)
    {
        cardDetailView.SetActive(true);
        if (cardClone == null)
        {
            cardClone = (GameObject)Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof(GameObject)));
            cardClone.transform.parent = cardDetailView.transform;
            cardClone.transform.localScale = new Vector3(2, 2, 1);
            cardClone.transform.localPosition = new Vector3(-266, 17, -2);
        }
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.CardCheck, cardInfo);
        cardDetailView.GetComponent<CheckCard>().CheckCardPanelInit(cardInfo);
        cardClone.GetComponent<CardManager>().PlayLightAnimation(true);
    }

    public void ResourcesRecycle()
    {
        // Destroying the shared clone makes the next Check view create a new one, because a
        // destroyed Unity object compares equal to null. Unused assets are then unloaded.
        GameObject.DestroyObject(cardClone);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 法术详情
    /// </summary>
    /// <param name="magicInfo"></param>
    public void CheckMagicView(Magic magicInfo)
    {
        cardDetailView.SetActive(true);
        if (cardClone == null)
        {
            cardClone = (GameObject)Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof(GameObject)));
            cardClone.transform.parent = cardDetailView.transform;
            cardClone.transform.localScale = new Vector3(2, 2, 1);
            cardClone.transform.localPosition = new Vector3(-266, 17, -2);
        }
        // Reuses the same cardClone as the card views, switched to MagicCircle mode, and sets the
        // unload button to magic mode when cardRemarkLabel is 1.
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, magicInfo);
        if (main.Instance.cardRemarkLabel == 1)
        {
            cardDetailView.GetComponent<CheckCard>().currentUnLoadType = UnLoadType.Magic;
            cardDetailView.GetComponent<CheckCard>().unLoadButton.SetActive(true);
        }
        cardDetailView.GetComponent<CheckCard>().CheckMagicPanelInit(magicInfo);
        cardClone.GetComponent<CardManager>().PlayLightAnimation(true);
    }

    public void CheckMagicView(MagicXMLData magicXMLInfo)
    {
        cardDetailView.SetActive(true);
        if (cardClone == null)
        {
            cardClone = (GameObject)Instantiate(Resources.Load("ScenePrefab/Public/Card", typeof(GameObject)));
            cardClone.transform.parent = cardDetailView.transform;
            cardClone.transform.localScale = new Vector3(2, 2, 1);
            cardClone.transform.localPosition = new Vector3(-266, 17, -2);
        }
        cardClone.GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, magicXMLInfo);
        cardDetailView.GetComponent<CheckCard>().CheckMagicPanelInit(magicXMLInfo);
        cardClone.GetComponent<CardManager>().PlayLightAnimation(true);
    }

    /// <summary>
    /// 检查背包容量
    /// </summary>
    public bool CheckPackage(uint CardPack, uint MagicPack)
    {
        // Each check compares free slots with the number requested, after casting to int. For
        // example, PackCount 50, cardCurPack 47 and CardPack 5 give 3 < 5, so the card panel
        // appears and false is returned. Cards are checked before magic circles, so at most one
        // panel is shown.
        if ((int)(PackCount - Instance.playInfo.cardCurPack) < (int)CardPack)
        {
            this.ShowMessagePanel(MessagePanelType.AddPackage, "卡牌数量已满，增加卡牌携带数量上限需消耗50元宝");
            return false;
        }
        if ((int)(PackCount - Instance.playInfo.magicCurPack) < (int)MagicPack)
        {
            this.ShowMessagePanel(MessagePanelType.AddMagicPackage, "法阵数量已满，增加法阵携带数量需消耗50元宝");
            return false;
        }
        return true;
    }
    //检查行动力是否充足
    public bool CheckAction(uint ActionValue)
    {
        // On failure, a Yes/No prompt offers to buy action points.
        if (Instance.playInfo.action >= ActionValue)
        {
            return true;
        }
        else
        {
            AddActionMessagePanel("行动力不足,增加100点行动力需要50元宝");
            return false;
        }

    }

    public void AddActionMessagePanel(string msg)
    {
        // The callback is set before the panel is shown, so confirming the dialog runs AddAction.
        MessagePanelManager.handle = this.AddAction;
        ShowMessagePanel(MessagePanelType.YesOrNo, msg);
    }
    public void AddAction()
    {
            // The request is sent only if at least 50 diamonds are available; otherwise
            // CheckDiamond shows the top-up panel.
            if (this.CheckDiamond(50))
            {
                stUserAddActionCmd cmd = new stUserAddActionCmd();
                NetworkManager.Instance.Send(cmd);
            }
    }

    /// <summary>
    /// 货币是否充足
    /// </summary>
    /// <returns></returns>
    public bool CheckDiamond(uint DiamondValue)
    {
        if (playInfo.diamond >= DiamondValue)
        {
            return true;
        }
        else
        {
            ShowMessagePanel(MessagePanelType.AddMoney, "元宝不足,您当前操作需消费" + DiamondValue + "元宝.");
            return false;
        }
    }

    public bool CheckDiamond(uint DiamondValue, MessagePanelStr type)
    {
        // Picks prompt text for AddAction and AddPackage; any other type shows the AddMoney panel
        // with an empty message.
        if (playInfo.diamond >= DiamondValue)
        {
            return true;
        }
        else
        {
            string content = string.Empty;
            switch (type)
            {
                case MessagePanelStr.AddAction:
                    content = "元宝不足,增加100点行动力需要50元宝,请充值后操作.";
                    break;

                case MessagePanelStr.AddPackage:
                    content = "元宝不足,消费50元宝扩充5格背包,,请充值后操作.";
                    break;
            }
            ShowMessagePanel(MessagePanelType.AddMoney, content);
            return false;
        }

    }

    /// <summary>
    /// 玩家等级是否足够
    /// </summary>
    public bool CheckLevel(uint Level)
    {
        // Failure uses the simple MessageBox rather than the message panel.
        if (playInfo.level >= Level)
        { return true; }
        else
        {
            MessageBox("你需要达到" + Level + "级才能进行此操作.");
            return false;
        }
    }
    /// <summary>
    /// 显示物品获取面板
    /// </summary>
    /// <param name="giftID"></param>
    public void ShowGetReward(uint giftID)
    {
        // An unknown gift id does nothing and shows no error.
        if (ConfigManager.Instance.GiftDataDic.ContainsKey(giftID))
        {
            GetRewardController.SetRewardList(ConfigManager.Instance.GiftDataDic[giftID].RewardId);
            GetRewardController.Show(true);
        }
    }

    IEnumerator LevelAnimTextrue(Level level)
    {
        // The short wait lets the UI settle, and WaitForEndOfFrame is needed so that ReadPixels
        // copies a fully rendered frame.
        yield return new WaitForSeconds(0.25f);

        yield return new WaitForEndOfFrame();


        int width = Screen.width;
        int height = Screen.height;

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        tex.Apply();

        LevelAnimTexture.material.mainTexture = tex;
        // The overlay is scaled by screen pixels times the main camera's orthographic size, so
        // with size 1 on a 1136x640 screen it becomes 1136 by 640.
        LevelAnimTexture.transform.localScale = new Vector3(width * Camera.mainCamera.orthographicSize, height * Camera.mainCamera.orthographicSize, 1);
        LevelAnimTexture.alpha = 1;
        LevelAnimTexture.enabled = true;

        yield return new WaitForSeconds(0.15f);

        // The scene is switched only after the overlay has been visible for 0.15 seconds;
        // LevelAnimEnd fades and scales it away afterwards.
        levelManager.LoadLeveL(level);
    
    }

    public void LevelAnimEnd()
    {
       LevelAnimTexture.GetComponent<TweenColor>().Reset();
       LevelAnimTexture.GetComponent<TweenColor>().Play(true);
        // The scale tween starts from the overlay's current scale, which was set by the coroutine,
        // and the colour and scale tweens are reset and played together.
        LevelAnimTexture.GetComponent<TweenScale>().from = LevelAnimTexture.transform.localScale;
        LevelAnimTexture.GetComponent<TweenScale>().Reset();
        LevelAnimTexture.GetComponent<TweenScale>().Play(true);
    }

    public void ListMove(List<GameObject> obj, float Xfrom, float Xto,float Time,float span)
    {
         StartCoroutine(ListMoveAnim(obj, Xfrom, Xto, Time, span));
    }
    /// <summary>
    /// Each object slides along X from Xfrom to Xto while keeping its Y and Z, starting span
    /// seconds after the previous one. For example, 4 items with span 0.1 start at 0, 0.1, 0.2 and
    /// 0.3 seconds. The loading circle is hidden after the last wait, or at once if the list is
    /// empty. Every object needs a TweenPosition.
    /// </summary>
    IEnumerator ListMoveAnim(List<GameObject> obj, float Xfrom, float Xto, float Time,float span)
    {
        for (int i = 0; i < obj.Count; i++)
        {
            TweenPosition AnimScript = obj[i].GetComponent<TweenPosition>();
            AnimScript.from = new Vector3(Xfrom, obj[i].transform.localPosition.y, obj[i].transform.localPosition.z);
            AnimScript.to = new Vector3(Xto, obj[i].transform.localPosition.y, obj[i].transform.localPosition.z);
            AnimScript.duration = Time;
            AnimScript.Reset();
            AnimScript.Play(true);

            yield return new WaitForSeconds(span);

        }
        Instance.LoadingCircle(false);
    }

    public void PanelMoveAnimScAndPos(GameObject panel, Vector3 Xfrom)
    {
        // The position tween runs from the given start to its configured target in 0.2 seconds.
        // The scale tween keeps its configured ends and only gets the same duration. The panel is
        // activated last.
        panel.GetComponent<TweenPosition>().from = Xfrom;
        panel.GetComponent<TweenPosition>().duration = 0.2f;
        panel.GetComponent<TweenPosition>().Reset();
        panel.GetComponent<TweenPosition>().Play(true);
        
        panel.GetComponent<TweenScale>().duration = 0.2f;
        panel.GetComponent<TweenScale>().Reset();
        panel.GetComponent<TweenScale>().Play(true);

        panel.SetActive(true);
    }

    /// <summary>
    /// 添加聊天数据
    /// </summary>
    public void AddChatData(ChatData data)
    { 
        // Keeps at most 50 messages by dropping the oldest one when full.
        if (chatDataList.Count < 50)
        {
            chatDataList.Add(data);
        }
        else
        {
            chatDataList.RemoveAt(0);
            chatDataList.Add(data);
        }

        // newChatNum is a byte, so the count goes back to 0 after 255.
        newChatNum++;       //维护提示消息或动画
        
    }

	private void SDKInit()
	{
        // LjSdk and ipay both use the Android proxy and load Login straight away. Every other
        // version uses the iOS connector, and this method does not load Login for it.
        if (ThisVersion == SDKVersion.LjSdk)
        {
			SdkBindObj.AddComponent<XMCallbackMessage>();
            XMGameProxy.InitAndroid();
            LoadLeveL(Level.Login);
        }
        else if (ThisVersion == SDKVersion.ipay)
        {
            SdkBindObj.AddComponent<XMCallbackMessage>();
            XMGameProxy.InitAndroid();
            LoadLeveL(Level.Login);
        }
        else
        {
            SdkBindObj.AddComponent<IosSDKConector>();
            IosSDKConector.Init();
        }
	}
	
	public void SDKLogin()
	{
        // Only LjSdk goes through the Android proxy; every other version, ipay included, calls
        // IosSDKConector.
        if (ThisVersion == SDKVersion.LjSdk)
        {
            XMGameProxy.Login();
        }
        else
        {
            IosSDKConector.Login();
        }
	}
	
	public void SDKBuy(RechargeItem item)
	{
        // Payment has three routes: LjSdk uses Pay, ipay uses IpayPay, and every other version
        // uses IosSDKConector.
        if (ThisVersion == SDKVersion.LjSdk)
        {
			XMGameProxy.Pay (item);
		}
        else if (ThisVersion == SDKVersion.ipay)
        {
            XMGameProxy.IpayPay(item);
        }
        else
        {
            IosSDKConector.Pay(item);
        }
	}
	
	public void SDKLoginOut()
	{
        // Only LjSdk logs out through the Android proxy; every other version calls IosSDKConector.
        if (ThisVersion == SDKVersion.LjSdk)
        {
			XMGameProxy.Logout ();
		}
        else
        {
            IosSDKConector.Logout();
        }
	}
    public void EnterUserCenter()
    {
        // Calls IosSDKConector whatever ThisVersion is.
        IosSDKConector.EnterUserCenter();
    }
}


/// <summary>
/// Describes the next battle to enter; main keeps one instance in GoBattleInfo, which
/// InitPlayerInfo does not reset. A new instance defaults to id 0, the Tower type, skipping allowed
/// and an empty PVP name.
/// </summary>
public class BattleInfo
{
    public uint Battleid = 0;
    public BattleType type = BattleType.Tower;

    public bool CanSkip=true;
    public string PVPName = string.Empty;
}

/// <summary>
/// Held in main.wardrumBuff, which InitPlayerInfo sets to null; both fields are raw uint values set
/// by the code that creates it.
/// </summary>
public class WardrumBuff
{
    public uint drumID;	//兵迹ID
    public uint drumEndTime;   //结束时间
}
