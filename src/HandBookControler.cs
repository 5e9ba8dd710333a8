/*
 * Drives the handbook panel in three modes: a card list, a magic list, or a head-icon picker that
 * reuses the card list. Enabling the object shows a loading circle, highlights the remembered tab,
 * sends the owned-list request and rebuilds the item grid from ConfigManager data. SetHandBook
 * then marks owned entries through HandBookDic and hides the loading circle. Each mode keeps its
 * own selected tab (group, style or headGroup, each 1 to 4), and ChangeHandBookGroup rebuilds the
 * grid and replays the stored owned ids. The grid clones child 0 of table as its row template, so
 * that child must exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandBookControler : MonoBehaviour {

	/// <summary>
    /// 预制体
    /// </summary>
	public GameObject table;//卡片UITable
    
    /// <summary>
    /// Last owned-id list passed to SetHandBook. It is kept so that a tab switch can reapply
    /// ownership by calling with null arguments. A zero entry ends the list.
    /// </summary>
    private uint[] HandBookId;//获得卡牌的ID

	/// <summary>
	/// Set by ShowHandBookPanel before activation, so OnEnable and every refresh work in the right
	/// mode.
	/// </summary>
	private HandBookStyle handBookStyle_;//图鉴的样式（设置头像，卡片图鉴，法术图鉴）
    /// <summary>
    /// Tab buttons; index i stands for tab number i + 1, which SetGroup and ChangeHandBookGroup
    /// both rely on.
    /// </summary>
    public HandBookGroup[] handBookGroup = new HandBookGroup[4];
    /// <summary>
    /// Maps a shortened id (card id / 10000, magic id / 100) to its grid row; cleared and refilled
    /// on every refresh.
    /// </summary>
    private Dictionary<uint, HandBookItem> HandBookDic = new Dictionary<uint, HandBookItem>();

    private byte group = 1;//1、表示魏 2、蜀 3、吴 4、群
    /// <summary>
    /// Selected tab of the magic mode, in the same 1 to 4 range as group.
    /// </summary>
    private byte style = 1;
    /// <summary>
    /// Selected tab of the head-icon mode, also 1 to 4.
    /// </summary>
    private byte headGroup = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
        // The loading circle stays up until SetHandBook runs.
        main.Instance.LoadingCircle(true);
        SetGroup();
        // Asks the server for the owned list; the grid below is built from config data alone,
        // without waiting for a reply.
        stUserRequestTuJianCmd cmd = new stUserRequestTuJianCmd();
        NetworkManager.Instance.Send(cmd);//请求获得已获得卡的列表
        // Head-icon mode uses the card list, filtered by headGroup instead of group.
        if ((handBookStyle_ == HandBookStyle.cardHandBook) || (handBookStyle_ == HandBookStyle.setHeadIcon))
        {
            RefreshList_card();
        }
        else if (handBookStyle_ == HandBookStyle.magicHandBook)
        {
            RefreshList_magic();
        }
    }

    //显示图鉴面板
    public void ShowHandBookPanel(bool show, HandBookStyle style)
    {
        // The mode is set before SetActive so OnEnable sees it; if the object is already active,
        // SetActive(true) does not fire OnEnable again and nothing is rebuilt.
        handBookStyle_ = style;
        gameObject.SetActive(show);
    }

    //根据群组和样式设置图鉴群组
    void SetGroup()
    {
        // Stays 0 for any other mode, which leaves every tab unselected.
        byte groupTmp = 0;
        if (handBookStyle_ == HandBookStyle.cardHandBook)
        {
            groupTmp = group;
        }
        else if (handBookStyle_ == HandBookStyle.magicHandBook)
        {
            groupTmp = style;
        }
        else if (handBookStyle_ == HandBookStyle.setHeadIcon)
        {
            groupTmp = headGroup;
        }
        for (int i = 0; i < handBookGroup.Length; i++ )
        {
            // Every tab is restyled each time, since the same four buttons show faction art in
            // card modes and element art in magic mode.
            handBookGroup[i].SetStyle(handBookStyle_);
            if (groupTmp == i + 1)
            {
                handBookGroup[i].SetSelect(true);
            }
            else
            {
                handBookGroup[i].SetSelect(false);
            }
        }
    }

    //刷新列表—法术图鉴
    void RefreshList_magic()
    {
        // Child 0 is the row template and is also reused as the first item.
        GameObject ob = table.transform.GetChild(0).gameObject;
        if (ob == null)
        {
            return;
        }
        // Keeps only entries of the selected style whose id has MagicDataDic data, in
        // MagicHandBookList order.
        List<MagicXMLData> list = new List<MagicXMLData>();

        for (int i = 0; i < ConfigManager.Instance.MagicHandBookList.Count; i++)
        {
            if ((ConfigManager.Instance.MagicHandBookList[i].style == style) && ConfigManager.Instance.MagicDataDic.ContainsKey(ConfigManager.Instance.MagicHandBookList[i].id))
            {
                list.Add(ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.MagicHandBookList[i].id]);
            }
        }

        // A positive value means rows to add, a negative value rows to remove. Example: 10 entries
        // and 6 rows give 4 clones; 3 entries and 6 rows give -3, which removes the rows at index
        // 3, 2 and 1 in turn, so row 0 survives and 3 rows remain.
        int count = list.Count - table.transform.GetChildCount();//获取项的差值
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject newOb = Instantiate(ob) as GameObject;
                newOb.name = ob.name;
                newOb.transform.parent = table.transform;
                newOb.transform.localPosition = Vector3.zero;
                newOb.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if (Mathf.Abs(count) > 0 && Mathf.Abs(count) < table.transform.GetChildCount())
        {
            for (int i = Mathf.Abs(count); i > 0; i-- )
            {
                // DestroyImmediate detaches the row at once, so the indexes of later children
                // shift before the next pass.
                DestroyImmediate(table.transform.GetChild(i).gameObject);
            }
        }

        // Reposition lays the rows out again after their number changed.
        table.GetComponent<UITable>().Reposition();//刷新

        // Cleared so that keys from the previous tab no longer point at reused rows.
        HandBookDic.Clear();
        HandBookItem tmp = null;
        //自身
        for (int i = 0; i < list.Count; i++)
        {           
            //卡牌自身
            tmp = table.transform.GetChild(i).GetComponent<HandBookItem>();
            if (tmp != null)
            {
                tmp.InitHandBook(list[i].magicID, HandBookStyle.magicHandBook, style);
                // Magic ids that give the same value when divided by 100 share a key (4501 and
                // 4502 both give 45); Dictionary.Add throws on such a duplicate within one tab.
                HandBookDic.Add(list[i].magicID / 100, tmp);
            }
        }

        // Springs the scroll panel (the table's parent) back to (0, 0, -5), adding a SpringPanel
        // the first time.
        SpringPanel sp = table.transform.parent.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = table.transform.parent.gameObject.AddComponent<SpringPanel>();
            sp.target = new Vector3(0, 0, -5);
        }
        else
        {
            sp.target = new Vector3(0, 0, -5);
            sp.enabled = true;
        }
    }

    //刷新列表—卡片图鉴
    void RefreshList_card()
    {
        GameObject ob = table.transform.GetChild(0).gameObject;
        if (ob == null)
        {
            return;
        }
        List<CardAttribute> list = new List<CardAttribute>();

        // Head-icon mode filters by headGroup and card mode by group.
        byte groupTmp = 0;
        if (handBookStyle_ == HandBookStyle.cardHandBook)
        {
            groupTmp = group;
        }
        else if (handBookStyle_ == HandBookStyle.setHeadIcon)
        {
            groupTmp = headGroup;
        }
        for (int i = 0; i < ConfigManager.Instance.CardHandBookList.Count; i++)
        {
            if ((ConfigManager.Instance.CardHandBookList[i].group == groupTmp) && ConfigManager.Instance.CardAttributeDic.ContainsKey(ConfigManager.Instance.CardHandBookList[i].id))
            {
                list.Add(ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.CardHandBookList[i].id]);
            }
        }

        // Same add and remove rule as the magic list.
        int count = list.Count - table.transform.GetChildCount();//获取项的差值
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject newOb = Instantiate(ob) as GameObject;
                newOb.name = ob.name;
                newOb.transform.parent = table.transform;
                newOb.transform.localPosition = Vector3.zero;
                newOb.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if (Mathf.Abs(count) > 0 && Mathf.Abs(count) < table.transform.GetChildCount())
        {
            for (int i = Mathf.Abs(count); i > 0; i--)
            {
                DestroyImmediate(table.transform.GetChild(i).gameObject);
            }
        }

        table.GetComponent<UITable>().Reposition();//刷新

        HandBookDic.Clear();
        HandBookItem tmp = null;
        //自身
        for (int i = 0; i < list.Count; i++)
        {          
            //卡牌自身
            tmp = table.transform.GetChild(i).GetComponent<HandBookItem>();
            if (tmp != null)
            {
                // InitHandBook resets the reused row to the not-owned placeholder.
                tmp.InitHandBook(list[i].cardid, handBookStyle_);
                // Card ids are keyed by id / 10000 with integer division, e.g. 1230001 gives 123;
                // SetHandBook uses the same division to find the row.
                HandBookDic.Add(list[i].cardid / 10000, tmp);
            }
        }

        SpringPanel sp = table.transform.parent.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = table.transform.parent.gameObject.AddComponent<SpringPanel>();
            sp.target = new Vector3(0, 0, -5);
        }
        else
        {
            sp.target = new Vector3(0, 0, -5);
            sp.enabled = true;
        }
    }

    //设置获得卡牌
    public void SetHandBook(uint[] cd, uint[] ma)
    {
        // Each mode replaces HandBookId only when its array is non-null, so SetHandBook(null,
        // null) replays the last list against the current grid.
        if (handBookStyle_ == HandBookStyle.cardHandBook)
        {
            if (cd != null)
            {
                HandBookId = cd;
            }
            // Stops at the first zero id; ids that have no row in the current tab are skipped.
            for (int i = 0; i < HandBookId.Length; i++)
            {
                if (HandBookId[i] != 0)
                {
                    if (HandBookDic.ContainsKey(HandBookId[i] / 10000))
                    {
                        HandBookDic[HandBookId[i] / 10000].SetHandBook(HandBookStyle.cardHandBook);
                    }
                }
                else
                {
                    break;
                }
            }
        }
        else if (handBookStyle_ == HandBookStyle.magicHandBook)
        {
            if (ma != null)
            {
                HandBookId = ma;
            }
            for (int i = 0; i < HandBookId.Length; i++)
            {
                if (HandBookId[i] != 0)
                {
                    // Uses the same /100 key as RefreshList_magic.
                    if (HandBookDic.ContainsKey(HandBookId[i] / 100))
                    {
                        HandBookDic[HandBookId[i] / 100].SetHandBook(HandBookStyle.magicHandBook);
                    }
                }
                else
                {
                    break;
                }
            }
        }
        else if (handBookStyle_ == HandBookStyle.setHeadIcon)
        {
            if (cd != null)
            {
                HandBookId = cd;
            }
            for (int i = 0; i < HandBookId.Length; i++)
            {
                if (HandBookId[i] != 0)
                {
                    if (HandBookDic.ContainsKey(HandBookId[i] / 10000))
                    {
                        HandBookDic[HandBookId[i] / 10000].SetHandBook(HandBookStyle.setHeadIcon);
                    }
                }
                else
                {
                    break;
                }
            }
        }
        // Ends the loading circle begun in OnEnable.
        main.Instance.LoadingCircle(false);
    }
    /// <summary>
    /// 切换图鉴组
    /// </summary>
    public void ChangeHandBookGroup(HandBookGroup.HandBookGroupType type)
    {
        // Selects the tab whose type matches and deselects all the others.
        for (int i = 0; i < handBookGroup.Length; i++)
        {
            if (handBookGroup[i].handBookGroupType == type)
            {
                handBookGroup[i].SetSelect(true);



                if (handBookStyle_ == HandBookStyle.cardHandBook)
                {
                    // Enum values start at 0 while tab numbers start at 1, so wei (0) becomes tab
                    // 1.
                    group = (byte)((byte)type + 1);
                    RefreshList_card();
                    // The grid is rebuilt first so HandBookDic holds the new tab's rows; then the
                    // stored ids are replayed onto them.
                    SetHandBook(null, null);
                }
                else if (handBookStyle_ == HandBookStyle.magicHandBook)
                {
                    style = (byte)((byte)type + 1);
                    RefreshList_magic();
                    SetHandBook(null, null);
                }
                else if (handBookStyle_ == HandBookStyle.setHeadIcon)
                {
                    headGroup = (byte)((byte)type + 1);
                    RefreshList_card();
                    SetHandBook(null, null);
                }               
            }
            else
            {
                handBookGroup[i].SetSelect(false);
            }
        }
    }

    void OnDestroy()
    {
        // Drops the held references when the object is destroyed.
        table = null;
        handBookGroup = null;
        HandBookDic = null;
        HandBookId = null;
    }

    //图鉴的样式（设置头像，卡片图鉴，法术图鉴）
    public enum HandBookStyle
    {
        setHeadIcon = 0,
        cardHandBook = 1,
        magicHandBook = 2,
    }
}
