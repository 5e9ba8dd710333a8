/*
 * Entry point for the card-draw screen. It becomes the static Instance when constructed,
 * initialises the controller on Start, and passes server replies on to it. ExchangeReturn plays
 * the new-card animation for a known card id and then requests fresh draw data. ReBuy repeats the
 * slot stored in LastDraw.
 */
using UnityEngine;



public class DrawCardMain : MonoBehaviour {

    public DrawCardControler drawCardControler;

    private static DrawCardMain instance_;
    public byte LastDraw;
    // Use this for initialization
    void Start () {
        InitScene();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnDestroy()
    {
        drawCardControler = null;
        LastDraw = 0;
        StopAllCoroutines();
    }

    public void InitScene()
    {
        drawCardControler.InitScene();
    }
  
    /// <summary>
    /// Instance is assigned in the constructor, so the most recently constructed DrawCardMain
    /// becomes Instance.
    /// </summary>
    public DrawCardMain()
    {
        instance_ = this;
    }
    public static DrawCardMain Instance
    {
        get
        {
            return instance_;
        }
    }
    public void DrawDataReturn(stUserReturnDrawDataCmd cmd)
    {
        drawCardControler.DrawDataReturn(cmd);
    }
    public void ExchangeReturn(uint cardId)
    {
        // An unknown id is logged, and the method returns before hiding the loading circle or
        // requesting a refresh.
        if (ConfigManager.Instance.CardAttributeDic.ContainsKey(cardId) == false)
        {
            Debug.LogError("没有的卡牌id：" + cardId);
            return;
        }
        CardAttribute[] cardAttribute = new CardAttribute[] { ConfigManager.Instance.CardAttributeDic[cardId] };

        main.Instance.PlayGetNewCardAnimation(cardAttribute, 1);
        
        main.Instance.LoadingCircle(false);
        drawCardControler.RefreshDrawCard();
    }

    public void ReBuy()
    {
     
        // LastDraw 0, the value before any draw and after OnDestroy, matches no case and does
        // nothing.
        switch (LastDraw)
        { 
            case 1:
                drawCardControler.SendDrawCardItem1();
                break;
            case 2:
                drawCardControler.SendDrawCardItem2();
                break;
            case 3:
                drawCardControler.SendDrawCardItem3();
                break;
        }
    }
}
