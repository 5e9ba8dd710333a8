/*
 * Plays reveal sequences for newly gained cards, or for a single card being checked.
 * StartGainCardAnimation stores the batch and reveals cards one per click, counting playNumber
 * down from the last index. isPlayed blocks clicks until SetIsPlay runs, either directly from
 * ShowCardInfo or one second after TweenFinish. When no cards remain, or Skip is pressed, the
 * object hides, shows every collected card in CardListViewControler and destroys itself. A single
 * check skips the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetNewCardAnimationControler : MonoBehaviour {
	
	#region for Animation
	private byte Buytype;
	/// <summary>
	/// Cards still to reveal. PlayGainCardAnimation decrements it before indexing, so a batch of 3
	/// is shown as indices 2, 1, 0.
	/// </summary>
	private int playNumber = 0;
	private CardAttribute[] cardArray;
	#endregion

	[HideInInspector]
	public CardManager cardInfo;
	
	public GameObject skip;
	public GameObject rebuy;
	private bool isPlayed = true;
	public GainCardFrameAnimation gainCardFrameAnimation;
	public CheckCardFrameAnimation checkCardFrameAnimation;
	public GameObject CloseTip;
	/// <summary>
	/// Collects every card passed to StartGainCardAnimation. It is not cleared here, so repeated
	/// batches on one instance all end up in the final list.
	/// </summary>
	private List<CardAttribute> Allcard = new List<CardAttribute>();
	
	// Use this for initialization
	private void Awake()
	{
		// Builds a child with its own UIPanel at z -1 and instantiates the shared Card prefab
		// under it. cardInfo is that prefab's CardManager, reused for every card shown.
		GameObject carParent = new GameObject();
		carParent.name = "carParent";
		carParent.transform.parent = this.transform;
		carParent.transform.localPosition = new Vector3(0,0,-1);
		carParent.transform.localScale = new Vector3(1,1,1);
		carParent.AddComponent<UIPanel>();
		
		GameObject Prefab = Instantiate(Resources.Load("ScenePrefab/Public/Card")) as GameObject;
		Prefab.transform.parent = carParent.transform;
		Prefab.transform.localPosition = new Vector3(0,0,0);
		Prefab.transform.localScale = new Vector3(1,1,1);
		
		cardInfo = Prefab.GetComponent<CardManager>();
	}
	
	private void Init()
	{
		skip.SetActive(false);
		rebuy.SetActive(false);
		cardInfo.gameObject.SetActive(false);
		gainCardFrameAnimation.gameObject.SetActive(false);
		checkCardFrameAnimation.gameObject.SetActive(false);
		CloseTip.SetActive(false);
	}
	
	private void OnDestroy()
	{
		cardArray = null;
		cardInfo = null;
		rebuy = null;
		skip = null;
		gainCardFrameAnimation = null;
		checkCardFrameAnimation = null;
		CloseTip = null;
	}
	
	private void OnClick()
	{
		if(!isPlayed)
		{
			return;
		}
		
		else
		{
			// More cards pending: hide the current card and frames, then reveal the next one.
			if (playNumber > 0)
			{
				cardInfo.gameObject.SetActive(false);
				gainCardFrameAnimation.gameObject.SetActive(false);
				checkCardFrameAnimation.gameObject.SetActive(false);
				CloseTip.SetActive(false);
				PlayGainCardAnimation();
			}
			else
			{
				gameObject.SetActive(false);
				// The list is only shown after a gain sequence; PlayCheckCardAnimaton nulls
				// cardArray, so a single check just closes.
				if(cardArray != null)
				{
					cardListViewControler.ShowCardList(Allcard);
				}
				
				DestroyImmediate(gameObject);
				Resources.UnloadUnusedAssets();
			}
		}
	}
	
	private void ShowCardInfo()
	{
		if (null != cardInfo)
		{
			cardInfo.gameObject.SetActive(true);
			SetIsPlay();
			CloseTip.SetActive(true);
		}
	}
	
	private void TweenFinish()
	{
		// The close tip appears at once, but clicks stay blocked for one more second until the
		// timer calls SetIsPlay.
		UnityTimer.Start(this,1.0f,SetIsPlay);
		CloseTip.SetActive(true);
	}
	
	private void SetIsPlay()
	{
		isPlayed = true;
	}
	
	public void Skip()
	{
		gameObject.SetActive(false);
		if(cardArray != null)
		{
			cardListViewControler.ShowCardList(Allcard);
		}
		DestroyImmediate(gameObject);
		Resources.UnloadUnusedAssets();
	}
	
	public void Rebuy()
	{
		// Re-purchase depends on the stored Buytype. A card purchase is repeated only while the
		// DrawCard scene is loaded; a gold purchase goes through the interface shop controller
		// when one exists.
		switch(Buytype)
		{
			case (byte)ShopEnum.BuyCard:
				if(LeveLManager.Instance.CurrentLevel == Level.DrawCard)
				{
			    	DrawCardMain.Instance.ReBuy();
				}
				break;
			case (byte)ShopEnum.BuyGold:
				if (null != InterfaceMain.Instance.ShopControler)
				{
					InterfaceMain.Instance.ShopControler.BuyProcess(null,true);
				}
				break;
		}
	}
	
	/// <summary>
	/// Lazily instantiates the CardListView prefab as a sibling at z -3 when no instance exists,
	/// and stores it in the static Instance so later calls reuse it.
	/// </summary>
	CardListViewControler cardListViewControler
	{
		get
		{
			if(CardListViewControler.Instance == null)
			{
				Object go = Resources.Load("ScenePrefab/Public/CardListView");
				GameObject cardListView = Instantiate(go) as GameObject;
				cardListView.transform.parent = transform.parent;
				cardListView.transform.localPosition = new Vector3(0,0,-3);
				cardListView.transform.localScale = new Vector3(1f,1f,1f);
				CardListViewControler.Instance
					= cardListView.GetComponent<CardListViewControler>();
			}
			return CardListViewControler.Instance;
		}
	}
	
	// 播放抽卡动画
	public void StartGainCardAnimation(CardAttribute[] card, byte buytype)
	{
		Init();
		Buytype = buytype;
		cardArray = card;
		// card must hold at least one element, because PlayGainCardAnimation immediately reads
		// cardArray[playNumber - 1].
		playNumber = cardArray.Length;
		foreach(var temp in card)
		{
			Allcard.Add(temp);
		}
		// Buttons shown per purchase type: a card purchase shows rebuy only, gold shows rebuy and
		// skip, and NoBuy shows skip only.
		switch(Buytype)
		{
			case (byte)ShopEnum.BuyCard:
				rebuy.SetActive(true);
				break;
			case (byte)ShopEnum.BuyGold:
				rebuy.SetActive(true);
				skip.SetActive(true);
				break;
			case (byte)ShopEnum.NoBuy:
				skip.SetActive(true);
				break;
		}
		
		PlayGainCardAnimation();
	}
	
	// 播放看卡动画
	public void StartCheckCardAnimation(CardAttribute card)
	{
		PlayCheckCardAnimaton(card);
	}
	
	// 播放抽卡动画
	private void PlayGainCardAnimation()
	{
		isPlayed = false;
		playNumber -- ;
		gameObject.SetActive(true);
		cardInfo.gameObject.SetActive(false);
		// The next card is loaded into cardInfo while it stays hidden; the frame animation plays
		// first, and ShowCardInfo makes the card visible.
		cardInfo.SetObjType(CardObjType.CardCheck,cardArray[playNumber]);
		gainCardFrameAnimation.play();
	}
	
	// 播放看卡动画
	private void PlayCheckCardAnimaton(CardAttribute card)
	{
		isPlayed = false;
		cardArray = null;
		playNumber = 0;
		gameObject.SetActive(true);
		checkCardFrameAnimation.play();
		
		cardInfo.SetObjType(CardObjType.CardCheck,card);
		cardInfo.gameObject.SetActive(true);
		// The card is active but scaled to zero, so it cannot be seen until something rescales it.
		cardInfo.transform.localScale = Vector3.zero;
	}
}
