/*
 * Shows the player's item bag as a six-column grid of cells, tracks which entry is selected and
 * how many of it to use, and fills reward tip panels with names and icons from the config tables.
 * itemRecordList is the shared state: changeItemList rebuilds or edits it from server data,
 * setItemList redraws the grid from it, and the helper button scripts read selectN and the count
 * label against it. selectN is an index into itemRecordList, not into the grid, so every removal
 * must shift it. Entries are the config's own ItemRecord objects, so stored counts are written
 * onto those objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemsController : InterfacePanelBasic
{
    public UILabel nameLabel;
    public UILabel infoLabel;
    public UILabel selectedNumLabel;

    public UIButton addButton;
    public UIButton minusButton;
    public UIButton useButton;

    public UIButton allButton;
    public UIButton consumButton;

    public UIDraggablePanel itemsDraggablePanel;

    public GameObject frame_list_bg;
    public GameObject itemPrefab;
    public GameObject gridPanel;

    public UIPanel TreasureTipPanel;

    public UIPanel lackTipPanel;
    public UISprite lackTipSprite;

    /// <summary>
    /// Numbers match the Type field of RewardData records, which setTreasureInfo casts straight to
    /// this enum; only card (1) and magic (2) rewards carry an item id naming a specific card or
    /// magic. The values are explicit, so the order they are listed in does not matter.
    /// </summary>
    public enum RewardType
    {
        card = 1,
        magic = 2,
        exp = 3,
        coins = 4,
        action = 5,
        maxAction = 6,
        lead = 7,
        gold = 8,
        friendValue = 9,
        cardBag = 10,
        cardGroup = 11,
        magicBag = 12,
        maxFriend = 13,
        honor = 14,
        credit = 15,
        sacrifice = 16,
        stars = 17,
        ikkitousenFree = 18,
        ikkitousenPay = 19,
        ikkitousenReset = 20,
        ikkitousenMilitaryFree = 21,
        militaryShop = 22,
        colosseumFree = 23,
        colosseumPay = 24,
        drawCardPrimary = 25,
        jianghun = 26,
        juhunFree = 27,
        juhunPay = 28,
        levelIncome = 29,
        salary = 30,
        title = 31,
        casinoFree = 32,
        casinoLock = 33,
        hunting1 = 34,
        hunting2 = 35,
        hunting3 = 36,
        huntingTrash = 37,
        signin = 38,
        horn = 39,
        none = 99,
        temporaryBag=40,

        WuweiTreasurebox=41,
        RongyaoTreasurebox=42,
        ZhizunTreasurebox=43,
        SucaiTreasurebox=44,
    }

    /// <summary>
    /// Index of the selected entry in itemRecordList, or -1 when nothing is selected; addBtn and
    /// minusBtn index the list with it directly.
    /// </summary>
    public int selectN = -1;
    /// <summary>
    /// Grid filter passed to setItemList: -1 shows every item and 1 only consumables; setLabelBtn
    /// colours the two tab buttons from it.
    /// </summary>
    public int consumableOrAll = -1;
    /// <summary>
    /// Grid cells created by setItemList; they are destroyed and rebuilt on every redraw.
    /// </summary>
    public List<GameObject> itemsList = new List<GameObject>();
    public List<ItemRecord> itemRecordList = new List<ItemRecord>();

    /// <summary>
    /// Replaced in Start by a reference to the config's item table keyed by item id, so records
    /// taken from it are the config's objects.
    /// </summary>
    private Dictionary<uint, ItemRecord> itemDic = new Dictionary<uint, ItemRecord>();

    void Start()
    {
        // The bag request is sent once: the flag is set here and LogoutButton clears it, so the
        // request goes out again only after a logout.
        if (!InterfaceMain.Instance.isSamePlayer)
        {
            InterfaceMain.Instance.isSamePlayer = true;
            stUserRequestItemInfoCmd request = new stUserRequestItemInfoCmd();
            NetworkManager.Instance.Send(request);
        }
        itemDic = ConfigManager.Instance.itemDic;
    }

    void Update()
    {

    }
    void OnDisable()
    {

    }
    void OnEnable()
    {
        ShowPanel();
    }

    void OnClick()
    {
        // Clicking the panel itself hides it through InterfaceMain.
        InterfaceMain.Instance.ShowItemPanel(false);

    }

    /// <summary>
    /// Enables the minus, use and add buttons from the count parsed from selectedNumLabel and the
    /// selected entry's stack size. For a stack of 5, a label of "0" disables minus and use and
    /// enables add, while "5" enables minus and use and disables add. A count above the stack is
    /// written back into the label as the stack size.
    /// </summary>
    public void setAddMminusBtn()
    {
        // The label doubles as the store of the chosen count, so it must hold a plain integer for
        // int.Parse.
        int selectNum = int.Parse(selectedNumLabel.text);
        uint maxnum = itemRecordList[selectN].num;
        if (selectNum < 0)
        {
            selectedNumLabel.text = "0";
            minusButton.isEnabled = false;
            useButton.isEnabled = false;
        }
        if (selectNum == 0)
        {
            minusButton.isEnabled = false;
            useButton.isEnabled = false;
        }
        else
        {
            minusButton.isEnabled = true;
            useButton.isEnabled = true;
        }
        if (selectNum > maxnum)
        {
            selectedNumLabel.text = maxnum.ToString();
            addButton.isEnabled = true;
        }
        if (selectNum == maxnum)
        {
            addButton.isEnabled = false;
        }
        else
        {
            addButton.isEnabled = true;
        }
    }

    /// <summary>
    /// Returns the config's own record for the id, not a copy, or null when the config has no such
    /// item; the new ItemRecord is replaced by TryGetValue.
    /// </summary>
    public ItemRecord getOneItemRecord(UInt32 id)
    {
        if (itemDic.ContainsKey(id))
        {
            ItemRecord item = new ItemRecord();
            itemDic.TryGetValue(id, out item);
            return item;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The server's whole bag replaces the list, so an item changed before it came is not listed
    /// twice. Ids missing from the config are skipped. The grid is redrawn only while the panel is
    /// active, and OnEnable redraws it otherwise.
    /// </summary>
    public void changeItemList(Item[] data)
    {
        selectedNumLabel.text = "0";
        itemRecordList.Clear();
        for (int i = 0; i < data.Length; i++)
        {
            ItemRecord item = new ItemRecord();
            if (itemDic.ContainsKey(data[i].itemID))
            {
                itemDic.TryGetValue(data[i].itemID, out item);
                // The count is written onto the config's shared record, so the same object sits in
                // itemDic and in the list; an id that appears twice in data is added twice as the
                // same object, holding the last count.
                item.num = data[i].itemNum;
                itemRecordList.Add(item);
            }
        }
        if (this.gameObject.activeSelf)
        {
            setItemList(consumableOrAll);
        }
    }

    /// <summary>
    /// Scrolls the item list back to the top by zeroing the panel's position, and clips it to the
    /// frame background's position and size, 10 units shorter in height.
    /// </summary>
    public void resetDragPanel()
    {
        itemsDraggablePanel.transform.localPosition = new Vector3(0, 0, 0);
        itemsDraggablePanel.transform.GetComponent<UIPanel>().clipRange = new Vector4(frame_list_bg.transform.localPosition.x, frame_list_bg.transform.localPosition.y, frame_list_bg.transform.localScale.x,
            frame_list_bg.transform.localScale.y - 10);
    }

    /// <summary>
    /// Applies one item's new count from the server: a positive count updates the entry and selects
    /// it, zero removes it, and an id not yet listed is appended from the config and selected. Ids
    /// the config lacks are ignored.
    /// </summary>
    public void changeItemList(UInt32 id, UInt32 num)
    {
        bool flag = false;
        if (itemRecordList != null)
        {
            for (int i = 0; i < itemRecordList.Count; i++)
            {
                if (id == itemRecordList[i].id)
                {
                    flag = true;
                    if (num > 0)
                    {
                        itemRecordList[i].num = num;
                        selectN = i;
                        selectedNumLabel.text = "1";
                    }
                    else
                    {
                        // Removing shifts later entries down one, so selectN is cleared if it was
                        // this entry and decremented if it was later. Example: with entries A, B,
                        // C and C selected (2), removing B leaves C at index 1 and selectN becomes
                        // 1.
                        itemRecordList.RemoveAt(i);
                        if (selectN == i)
                        {
                            selectN = -1;
                        }
                        else if (selectN > i)
                        {
                            selectN--;
                        }
                        selectedNumLabel.text = "0";
                    }
                }
            }
        }
        if (!flag)
        {
            ItemRecord item = new ItemRecord();
            if (itemDic.ContainsKey(id))
            {
                itemDic.TryGetValue(id, out item);
                item.num = num;
                itemRecordList.Add(item);
                // The new entry is last, so it becomes the selection with a count of one.
                selectN = itemRecordList.Count - 1;
                selectedNumLabel.text = "1";
            }
        }
        if (this.gameObject.activeSelf)
        {
            setItemList(consumableOrAll);
        }
    }

    /// <summary>
    /// Destroys the current cells and builds one per entry that passes the filter: type 1 keeps
    /// consumables, -1 keeps all, and any other value builds no cells.
    /// </summary>
    public void setItemList(int type)
    {
        foreach (GameObject go in itemsList)
        {
            DestroyObject(go);
        }
        itemsList.Clear();
        int gridN = 0;
        for (int i = 0; i < itemRecordList.Count; i++)
        {
            if (type == 1 && itemRecordList[i].isConsumable || type == -1)
            {
                GameObject goo = Instantiate(itemPrefab) as GameObject;
                goo.transform.parent = gridPanel.transform;
                // gridN counts only placed cells, giving 6 columns 115 units apart with rows going
                // down; the eighth cell (gridN 7) lands at column 1, row 1, that is (115, -115).
                goo.transform.localPosition = new Vector3(gridN % 6 * 115, gridN / 6 * -115, 0);
                gridN++;
                goo.transform.localScale = new Vector3(1, 1, 1);
                goo.GetComponent<UIDragPanelContents>().draggablePanel = itemsDraggablePanel.GetComponentInChildren<UIDraggablePanel>();

                ClickItemPrefab click = goo.GetComponent<ClickItemPrefab>();
                // prefabN keeps the index into itemRecordList rather than the grid position, so a
                // click under the consumables filter still finds the right entry.
                click.prefabN = i;
                uint num = itemRecordList[i].num;
                // Counts up to 98 are shown as is; 99 and above show "99+".
                if (num < 99)
                {
                    click.numLabel.text = itemRecordList[i].num.ToString();
                }
                else
                {
                    click.numLabel.text = "99+";
                }
                click.itemIcon.spriteName = itemRecordList[i].picture;
                itemsList.Add(goo);
            }
        }
    }
    /// <summary>
    /// Makes the given list index the selection, shows its name and description and resets the
    /// chosen count to one. The parameter shadows the field, hence this.selectN.
    /// </summary>
    public void setItemInfoShow(int selectN)
    {
        this.selectN = selectN;
        nameLabel.text = itemRecordList[selectN].name;
        infoLabel.text = itemRecordList[selectN].info;
        selectedNumLabel.text = "1";
    }

    /// <summary>
    /// Names a card or magic reward from its attribute table by item id; an id missing from the
    /// table leaves the label's text unchanged, and every other type clears it.
    /// </summary>
    public void setRewardName(UILabel label, RewardType type, uint itemId)
    {
        switch (type)
        {
            case RewardType.card:
                if (ConfigManager.Instance.CardAttributeDic.ContainsKey(itemId))
                {
                    label.text = ConfigManager.Instance.CardAttributeDic[itemId].cardname;
                }
                break;
            case RewardType.magic:
                if (ConfigManager.Instance.MagicDataDic.ContainsKey(itemId))
                {
                    label.text = ConfigManager.Instance.MagicDataDic[itemId].magicname;
                }
                break;
            default:
                label.text = string.Empty;
                break;
        }
    }
    /// <summary>
    /// Gives the fixed display text for a reward type that needs no item id; card, magic, none and
    /// any unlisted value get an empty label.
    /// </summary>
    public void setRewardName(UILabel label, RewardType type)
    {
        switch (type)
        {
            case RewardType.exp:
                label.text = "经验";
                break;
            case RewardType.coins:
                label.text = "金币";
                break;
            case RewardType.action:
                label.text = "行动力";
                break;
            case RewardType.maxAction:
                label.text = "行动力上限";
                break;
            case RewardType.lead:
                label.text = "领导力";
                break;
            case RewardType.gold:
                label.text = "元宝";
                break;
            case RewardType.friendValue:
                label.text = "友情值";
                break;
            case RewardType.cardBag:
                label.text = "卡牌背包数";
                break;
            case RewardType.cardGroup:
                label.text = "卡组数量";
                break;
            case RewardType.magicBag:
                label.text = "法阵背包数";
                break;
            case RewardType.maxFriend:
                label.text = "好友上限";
                break;
            case RewardType.honor:
                label.text = "荣誉";
                break;
            case RewardType.credit:
                label.text = "声望";
                break;
            case RewardType.sacrifice:
                label.text = "祭奠值";
                break;
            case RewardType.stars:
                label.text = "关卡星星数";
                break;
            case RewardType.ikkitousenFree:
                label.text = "每日一骑当千次数";
                break;
            case RewardType.ikkitousenPay:
                label.text = "每日一骑当千付费次数";
                break;
            case RewardType.ikkitousenReset:
                label.text = "每日一骑当千重置次数";
                break;
            case RewardType.ikkitousenMilitaryFree:
                label.text = "每日一骑当千免费刷新武将次数";
                break;
            case RewardType.militaryShop:
                label.text = "一骑当千荣誉商店重置次数";
                break;
            case RewardType.colosseumFree:
                label.text = "每日竞技场免费挑战次数";
                break;
            case RewardType.colosseumPay:
                label.text = "每日竞技场可付费挑战次数";
                break;
            case RewardType.drawCardPrimary:
                label.text = "每日低级抽卡次数";
                break;
            case RewardType.jianghun:
                label.text = "将魂值";
                break;
            case RewardType.juhunFree:
                label.text = "每日免费聚魂次数";
                break;
            case RewardType.juhunPay:
                label.text = "每日付费聚魂次数";
                break;
            case RewardType.levelIncome:
                label.text = "每日关卡收益";
                break;
            case RewardType.salary:
                label.text = "俸禄值";
                break;
            case RewardType.title:
                label.text = "称号";
                break;
            case RewardType.casinoFree:
                label.text = "每日赌场免费次数";
                break;
            case RewardType.casinoLock:
                label.text = "每日赌场免费锁牌次数";
                break;
            case RewardType.hunting1:
                label.text = "猎命碎片1值";
                break;
            case RewardType.hunting2:
                label.text = "猎命碎片2值";
                break;
            case RewardType.hunting3:
                label.text = "猎命碎片3值";
                break;
            case RewardType.huntingTrash:
                label.text = "猎命垃圾值";
                break;
            case RewardType.signin:
                label.text = "签到次数";
                break;
            case RewardType.horn:
                label.text = "喇叭";
                break;
            case RewardType.temporaryBag:
                label.text = "临时背包";
                break;
            case RewardType.WuweiTreasurebox:
                label.text="无畏宝箱";
                break;
            case RewardType.RongyaoTreasurebox:
                label.text="荣耀宝箱";
                break;
            case RewardType.ZhizunTreasurebox:
                label.text="至尊宝箱";
                break;
            case RewardType.SucaiTreasurebox:
                label.text="素材宝箱";
                break;
            default:
                label.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Opens the reward tip for one RewardData id: the name comes from the item's own table for
    /// card and magic rewards and from the type's fixed text otherwise, and the amount is shown
    /// after "*".
    /// </summary>
    public void setTreasureInfo(uint rewardId)
    {
        TreasureTipPanel.gameObject.SetActive(true);
        RewardData d = new RewardData();
        ConfigManager.Instance.RewardDataDic.TryGetValue(rewardId,out d);
        RewardTip tip = TreasureTipPanel.GetComponent<RewardTip>();
		main.Instance.ShowIconByID(tip.rewardTipSprite, rewardId ,tip.rewardTipFrame);
        if (d.Type == 1 || d.Type==2)
        {
            setRewardName(tip.rewardTipName, (RewardType)d.Type, d.ItemID);
        }
        else
        {
            setRewardName(tip.rewardTipName, (RewardType)d.Type);
        }

        tip.rewardTipNum.text = "*" + d.Num.ToString();
        // Assigned after ShowIconByID has been handed the same sprite, so the record's icon name
        // is the one that stays.
        tip.rewardTipSprite.spriteName = d.iconame;
    }

    /// <summary>
    /// Shows the tip for an action gain with a fixed name and icon; useBtn calls it with 30 or 50
    /// for its two action items.
    /// </summary>
    public void setTreasureStrengthInfo(uint strength)
    {
        TreasureTipPanel.gameObject.SetActive(true);
        RewardTip tip = TreasureTipPanel.GetComponent<RewardTip>();
        tip.rewardTipName.text = "行动力";
        tip.rewardTipNum.text = "*" + strength.ToString();
        tip.rewardTipSprite.spriteName = "bonus1005";
    }

    /// <summary>
    /// Linear search of the current bag by id; useBtn uses it to check that paired items are both
    /// held.
    /// </summary>
    public bool doesGetItem(uint itemId)
    {
        for (int i = 0; i < itemRecordList.Count; i++)
        {
            if (itemRecordList[i].id == itemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Colours the All and Consumables tab buttons to match consumableOrAll; 0 leaves them as they
    /// are.
    /// </summary>
    public void setLabelBtn()
    {
        switch (consumableOrAll)
        {
            case -1:
                consumButton.GetComponent<UIButton>().defaultColor = Color.white;
                consumButton.GetComponent<UIButton>().UpdateColor(true, true);
                allButton.GetComponent<UIButton>().defaultColor = new Color(0.6388889f, 0.34166667f, 0.1f);
                allButton.GetComponent<UIButton>().UpdateColor(false, true);
                break;
            case 0:
                break;
            case 1:
                consumButton.GetComponent<UIButton>().defaultColor = new Color(0.6722222f, 0.53055555f, 0.4138889f);
                consumButton.GetComponent<UIButton>().UpdateColor(false, true);
                allButton.GetComponent<UIButton>().defaultColor = Color.white;
                allButton.GetComponent<UIButton>().UpdateColor(true, true);
                break;
        }
    }
}
