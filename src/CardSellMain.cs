/*
 * Runs a sell screen for cards and magic. InitScene requests the player's inventory. CardInfoInit
 * takes the reply and fills the display lists, the uID dictionaries and the group lists, then
 * drops entries that have no config data. Card textures load over several frames before the
 * selection panel is built. SendSaleMsg checks the sellCards or sellMagics list picked by
 * currentSellType and asks for confirmation when an item has three or more stars. The two Cmd
 * methods then send the uIDs, and AfterSendMsg removes the sold items and redraws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class CardSellMain : MonoBehaviour {
    public CardSelect CardSelectController;
    /// <summary>
    /// Set to SellCard in InitScene and read by SendSaleMsg, AfterSendMsg and PanelInit to choose
    /// between the card and magic lists.
    /// </summary>
    [HideInInspector]
    public SellType currentSellType;
    public SellPanelController sellPanelController;
    public UILabel labelCamp;
    /// <summary>
    /// Assigned in the constructor, so Instance returns the most recently constructed CardSellMain.
    /// </summary>
    static CardSellMain m_Instance;
    #region
    /// <summary>
    /// Cards with a nonzero uID from the inventory reply. CardInfoInit appends to this list without
    /// clearing it, and InitCard and AfterSendMsg remove entries from it.
    /// </summary>
    public List<Card> cardShowList = new List<Card>();
    public List<UInt32> cardGroupList = new List<UInt32>();    //解析后卡牌表,用于判断已有卡牌是否适用出售选中
    /// <summary>
    /// The four card group lists are replaced on each CardInfoInit. IsCardUidInGroup then sets any
    /// uID not found in cardDic to 0.
    /// </summary>
    public List<UInt32> cardA1 = new List<uint>();
    public List<UInt32> cardA2 = new List<uint>();
    public List<UInt32> cardA3 = new List<uint>();
    public List<UInt32> cardA4 = new List<uint>();
    /// <summary>
    /// Maps uID to card. When a reply holds the same uID twice, the first card is kept.
    /// </summary>
    public Dictionary<UInt32, Card> cardDic = new Dictionary<uint, Card>();
    #endregion


    #region 卡片魔法相关

    public List<Magic> magicShowList = new List<Magic>();    
    public List<UInt32> magicGroupList = new List<UInt32>();//解析后法阵表,用于判断已有卡牌是否适用出售选中
    public List<UInt32> eMagic1 = new List<uint>(); 
    public List<UInt32> eMagic2 = new List<uint>();
    public List<UInt32> eMagic3 = new List<uint>();
    public List<UInt32> eMagic4 = new List<uint>();
    public Dictionary<UInt32, Magic> magicDic = new Dictionary<uint, Magic>();
    #endregion

    /// <summary>
    /// Holds textures under two kinds of key: a card's config pic id, or its star count as a string
    /// for the background image.
    /// </summary>
    public Dictionary<string, Texture2D> cardPicDic = new Dictionary<string, Texture2D>();

    public List<Card> sellCards = new List<Card>();    //准备出售的卡
    public List<Magic> sellMagics = new List<Magic>();  //准备出售的法

    public CardSellMain()
		: base() {
		m_Instance = this;
	}
    void Start()
    {
        InitScene();
    }
    /// <summary>
    /// Sets the sell type and the gold display before sending the card info request.
    /// </summary>
    public void InitScene()
    {
        // Maintainers should check what else reads main.Instance.cardRemarkLabel before changing
        // this value.
        main.Instance.cardRemarkLabel = 4;
        currentSellType = SellType.SellCard; //默认为出售卡牌
        sellPanelController.NowHave();    //场上剩余金币为现有金币
        stUserRequestCardInfoCmd cmd = new stUserRequestCardInfoCmd();
        NetworkManager.Instance.Send(cmd);   //请求卡牌列表
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Takes the inventory reply and fills the card state, then the magic state, and finally calls
    /// InitCard and InitMagic so unknown config ids are removed.
    /// </summary>
    public void CardInfoInit(stUserReturnCardInfoCmd cmd)
    {
        //背包卡牌初始化
        for (int i = 0; i < cmd.cards.Length; i++)
        {
            // uID 0 marks an empty slot. It is kept out of both the show list and the dictionary.
            if (cmd.cards[i].uID == 0) { continue; }
            cardShowList.Add(cmd.cards[i]);   //每个卡所包含的属性
            if (!cardDic.ContainsKey(cmd.cards[i].uID))
            {
                cardDic.Add(cmd.cards[i].uID, cmd.cards[i]);
            }
        }
        // The lists are copied so that IsCardUidInGroup can zero entries without changing the
        // arrays in cmd.
        cardA1 = new List<UInt32>(cmd.cardA1);
        cardA2 = new List<UInt32>(cmd.cardA2);
        cardA3 = new List<UInt32>(cmd.cardA3);
        cardA4 = new List<UInt32>(cmd.cardA4);

        this.IsCardUidInGroup();
        // Concatenates the four arrays from cmd. For example, lengths 2, 3, 1 and 4 give a 10-slot
        // array with offsets 0, 2, 5 and 6.
        UInt32[] a1_4 = new UInt32[cmd.cardA1.Length + cmd.cardA2.Length + cmd.cardA3.Length + cmd.cardA4.Length];
        cmd.cardA1.CopyTo(a1_4, 0);
        cmd.cardA2.CopyTo(a1_4, cmd.cardA1.Length);
        cmd.cardA3.CopyTo(a1_4, (cmd.cardA1.Length + cmd.cardA2.Length));
        cmd.cardA4.CopyTo(a1_4, cmd.cardA1.Length + cmd.cardA2.Length + cmd.cardA3.Length);
        for (int i = 0; i < a1_4.Length; i++)
        {
            // Keeps one copy of each nonzero uID, in first-seen order. Contains is a linear scan,
            // so this loop grows quadratically with the number of grouped uIDs.
            if (!cardGroupList.Contains(a1_4[i]))
            {
                if (a1_4[i] != 0)
                {
                    cardGroupList.Add(a1_4[i]);
                }
            }
        }


        //法阵魔法初始化
        for (int i = 0; i < cmd.magic.Length; i++)
        {
            if (cmd.magic[i].uID == 0) { continue; }
            magicShowList.Add(cmd.magic[i]);
            if (!magicDic.ContainsKey(cmd.magic[i].uID))
            {
                magicDic.Add(cmd.magic[i].uID, cmd.magic[i]);
            }
        }
        eMagic1 = new List<uint>(cmd.eMagic1);
        eMagic2 = new List<uint>(cmd.eMagic2);
        eMagic3 = new List<uint>(cmd.eMagic3);
        eMagic4 = new List<uint>(cmd.eMagic4);

        this.IsMagicUidInGroup();
        // Same concatenation as the card groups, using the four magic arrays.
        uint[] e1_4 = new uint[cmd.eMagic1.Length + cmd.eMagic2.Length + cmd.eMagic3.Length + cmd.eMagic4.Length];
        cmd.eMagic1.CopyTo(e1_4, 0);
        cmd.eMagic2.CopyTo(e1_4, cmd.eMagic1.Length);
        cmd.eMagic3.CopyTo(e1_4, (cmd.eMagic1.Length + cmd.eMagic2.Length));
        cmd.eMagic4.CopyTo(e1_4, cmd.eMagic1.Length + cmd.eMagic2.Length + cmd.eMagic3.Length);
        for (int i = 0; i < e1_4.Length; i++)
        {
            if (!magicGroupList.Contains(e1_4[i]))
            {
                if (e1_4[i] != 0)
                {
                    magicGroupList.Add(e1_4[i]);
                }
            }
        }
        
        InitCard();
        InitMagic();             
    }
    /// <summary>
    /// Zeroes any nonzero group entry whose uID is missing from cardDic and logs it, so group lists
    /// only refer to cards in the dictionary. It must run after cardDic is filled.
    /// </summary>
    public void IsCardUidInGroup()
    {
        for (int i = 0; i < cardA1.Count; i++)
        {
            if (!this.cardDic.ContainsKey(cardA1[i]) && cardA1[i] != 0)
            {
                Debug.LogError("cardA1 is no UID in cardDic :" + cardA1[i]);
                cardA1[i] = 0;
            }
        }
        for (int i = 0; i < cardA2.Count; i++)
        {
            if (!this.cardDic.ContainsKey(cardA2[i]) && cardA2[i] != 0)
            {
                Debug.LogError("cardA2 is no UID in cardDic :" + cardA2[i]);
                cardA2[i] = 0;
            }
        }
        for (int i = 0; i < cardA3.Count; i++)
        {
            if (!this.cardDic.ContainsKey(cardA3[i]) && cardA3[i] != 0)
            {
                Debug.LogError("cardA3 is no UID in cardDic :" + cardA3[i]);
                cardA3[i] = 0;
            }
        }
        for (int i = 0; i < cardA4.Count; i++)
        {
            if (!this.cardDic.ContainsKey(cardA4[i]) && cardA4[i] != 0)
            {
                Debug.LogError("cardA4 is no UID in cardDic :" + cardA4[i]);
                cardA4[i] = 0;
            }
        }
    }
    /// <summary>
    /// Magic counterpart of IsCardUidInGroup, checked against magicDic.
    /// </summary>
    public void IsMagicUidInGroup()
    {
        for (int i = 0; i < eMagic1.Count; i++)
        {
            if (!this.magicDic.ContainsKey(eMagic1[i]) && eMagic1[i] != 0)
            {
                Debug.LogError("eMagic1 is no UID in magicDic :" + eMagic1[i]);
                eMagic1[i] = 0;
            }
        }
        for (int i = 0; i < eMagic2.Count; i++)
        {
            if (!this.magicDic.ContainsKey(eMagic2[i]) && eMagic2[i] != 0)
            {
                Debug.LogError("eMagic2 is no UID in magicDic :" + eMagic2[i]);
                eMagic2[i] = 0;
            }
        }
        for (int i = 0; i < eMagic3.Count; i++)
        {
            if (!this.magicDic.ContainsKey(eMagic3[i]) && eMagic3[i] != 0)
            {
                Debug.LogError("eMagic3 is no UID in magicDic :" + eMagic3[i]);
                eMagic3[i] = 0;
            }
        }
        for (int i = 0; i < eMagic4.Count; i++)
        {
            if (!this.magicDic.ContainsKey(eMagic4[i]) && eMagic4[i] != 0)
            {
                Debug.LogError("eMagic4 is no UID in magicDic :" + eMagic4[i]);
                eMagic4[i] = 0;
            }
        }
    }
    /// <summary>
    /// Removes cards whose cardID is not in CardAttributeDic before starting the texture coroutine.
    /// ImgResouseLoad indexes that dictionary directly, so an unknown id would throw there.
    /// </summary>
    public void InitCard()
    {
        //检查卡牌列表里的ID是不是和Confg里的相符合
        List<Card> cards = new List<Card>();
        for (int i = 0; i < cardShowList.Count; i++)
        {
            if (!ConfigManager.Instance.CardAttributeDic.ContainsKey(cardShowList[i].cardID))
            {
                Debug.LogError("card.xml not exists cardid :" + cardShowList[i].cardID);
                cards.Add(cardShowList[i]);
                continue;
            }
        }    
        // Removal happens after the scan because removing from cardShowList while indexing it
        // would skip elements.
        foreach (Card c in cards)
        {
            cardShowList.Remove(c);
        }
        cards.Clear();
        StartCoroutine(ImgResouseLoad());
    }
    /// <summary>
    /// Loads each card's picture and star background, then builds the card panel with no filters.
    /// If cardShowList is empty, the panel is built at once inside StartCoroutine, before InitMagic
    /// runs. Otherwise it is built frames later, after InitMagic.
    /// </summary>
    IEnumerator ImgResouseLoad()
    {
        Texture2D mainTexture;
        Texture2D imgCardBgTex;
        string picId;
        string cardBgId;
        for (int i = 0; i < cardShowList.Count; i++)
        {
            picId = ConfigManager.Instance.CardAttributeDic[cardShowList[i].cardID].pic;
            cardBgId = cardShowList[i].star.ToString();
            // A texture is loaded for every card, even when its key is already cached.
            mainTexture = Resources.Load("CardImgSimple/" + picId, typeof(Texture2D)) as Texture2D;
            imgCardBgTex = Resources.Load("CardImgSimple/bg_level"+cardBgId, typeof(Texture2D)) as Texture2D;

            if (!cardPicDic.ContainsKey(picId))
            {
                cardPicDic.Add(picId, mainTexture);
            }
            if (!cardPicDic.ContainsKey(cardBgId))
            {
                cardPicDic.Add(cardBgId, imgCardBgTex);
            }

            // Spreads loading over frames, one card per frame.
            yield return 0;
        }
        CardSelectController.CardPanelInit(false,SelectItemType.None,SelectItemType.NoneStar,SelectItemType.NoneCamp);
    }

    /// <summary>
    /// Filters magicShowList against MagicDataDic in the same way InitCard filters cards, but loads
    /// no textures.
    /// </summary>
    public void InitMagic()
    {
        //检查法阵列表里的ID是不是和Confg里的相符合
        List<Magic> magic = new List<Magic>();
        for (int i = 0; i < magicShowList.Count; i++)
        {
            if (!ConfigManager.Instance.MagicDataDic.ContainsKey(magicShowList[i].magicID))
            {
                Debug.LogError("magic.xml not exists magicid :" + magicShowList[i].magicID);
                magic.Add(magicShowList[i]);
                continue;
            }
        }
        foreach (Magic m in magic)
        {
            magicShowList.Remove(m);
        }
        magic.Clear();
    }

    /// <summary>
    /// When the selection is empty, shows a message and sends nothing.
    /// </summary>
    public void SendSaleMsg()
    {
        switch (CardSellMain.Instance.currentSellType)
        {
            case SellType.SellCard:
                if(CardSellMain.Instance.sellCards.Count==0)
                {
                    main.Instance.MessageBox("请选择出售卡牌");
                    return;
                }
                foreach (Card c in CardSellMain.Instance.sellCards)
                {
                    // One card with three or more stars is enough to stop here. The YesOrNo panel
                    // gets SellCardCmd as its handle, and this method returns without sending.
                    if (c.star >= 3)
                    {
                        main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "出售的卡牌中带有高级卡牌,点击确定继续出售!");
                        main.Instance.MessagePanelManager.handle = SellCardCmd;
                        return;
                    }
                }
                this.SellCardCmd();
                break;
            case SellType.SellMagic:
                if (CardSellMain.Instance.sellMagics.Count == 0)
                {
                    main.Instance.MessageBox("请选择出售法阵");
                    return;
                }
                foreach (Magic m in CardSellMain.Instance.sellMagics)
                {
                    // Same three-star check for magic, with SellMagicCmd as the panel handle.
                    if (m.star >= 3)
                    {
                        main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "出售的法阵中带有高级法阵,点击确定继续出售!");
                        main.Instance.MessagePanelManager.handle = SellMagicCmd;
                        return;
                    }
                }
                this.SellMagicCmd();
                break;

        }
    }

    /// <summary>
    /// The uID array matches the order of sellCards. Once Send returns, AfterSendMsg removes the
    /// sold cards from the local lists at once.
    /// </summary>
    public void SellCardCmd()
    {
        stUserSellCardCmd cmd = new stUserSellCardCmd();
        cmd.dwSize = (uint)CardSellMain.Instance.sellCards.Count;
        cmd.uID = new uint[cmd.dwSize];
        for (int i = 0; i < CardSellMain.Instance.sellCards.Count; i++)
        {
            cmd.uID[i] = CardSellMain.Instance.sellCards[i].uID;
        }
        cmd.type = 1;           //1为出售卡牌，2为处理法阵
        NetworkManager.Instance.Send(cmd);
        Instance.AfterSendMsg();
    }
    /// <summary>
    /// Uses the same command type as cards, with the magic uIDs.
    /// </summary>
    public void SellMagicCmd()
    {
        stUserSellCardCmd cmd = new stUserSellCardCmd();
        cmd.dwSize = (uint)CardSellMain.Instance.sellMagics.Count;
        cmd.uID = new uint[cmd.dwSize];
        for (int i = 0; i < CardSellMain.Instance.sellMagics.Count; i++)
        {
            cmd.uID[i] = CardSellMain.Instance.sellMagics[i].uID;
        }
        cmd.type = 2;           //1为出售卡牌，2为处理法阵
        NetworkManager.Instance.Send(cmd);
        Instance.AfterSendMsg();
    }
    /// <summary>
    /// 清理缓冲区和出售区
    /// </summary>
    public  void AfterSendMsg()
    {
        // Chooses which list to clear by currentSellType, not by which Cmd method made the call.
        switch (currentSellType)
        {
            case SellType.SellCard:
                foreach (Card c in sellCards)
                {
                    cardShowList.Remove(c);
                }
                sellCards.Clear();
                break;
            case SellType.SellMagic:
                foreach (Magic m in sellMagics)
                {
                    magicShowList.Remove(m);
                }
                sellMagics.Clear();
                break;
        }
        // Rebuilds the panel with the filters currently selected, so the sold items vanish without
        // resetting the filters.
        this.CardSelectController.CardPanelInit(this.CardSelectController.isCheckBoxActivate,
            this.CardSelectController.currentAttributeItem,this.CardSelectController.currentStarItem,this.CardSelectController.currentCampItem);
        // Resets both price texts. sellPrice keeps the "X " prefix format that SellPanelController
        // uses.
        this.sellPanelController.sellAllNum.text = "0";
        this.sellPanelController.sellPrice.text = "X 0";
        main.Instance.SoundManager.AudioPlay(SoundName.CardSell);
    }

    /// <summary>
    /// Sets the filter label for the current sell type ("阵营" for cards, "属性" for magic), then
    /// rebuilds the panel with the current filters.
    /// </summary>
    public void PanelInit()
    {
        switch (currentSellType)
        {
            case SellType.SellCard:
                labelCamp.text = "阵营";
                break;
            case SellType.SellMagic:
                labelCamp.text = "属性";
                break;
        }
        CardSelectController.CardPanelInit(CardSelectController.isCheckBoxActivate, 
            CardSelectController.currentAttributeItem,CardSelectController.currentStarItem,CardSelectController.currentCampItem);

    }


    public void ShowAboveThreeStars()
    {
        CardSelectController.SelectSpecialCard();  
    }
    public static CardSellMain Instance { get { return m_Instance; } }
}
