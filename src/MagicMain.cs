/*
 * Drives the magic-circle upgrade screen and holds its data. InitScene sends a card-info request,
 * and MagicInfoInit fills magicShowList, magicDic and the four group lists from the
 * stUserReturnCardInfoCmd reply. The player picks a target circle (remarkMagicChoose 1) and
 * material circles (2) through one shared card-select panel. ShowUpgradeNeedChip then prices the
 * upgrade from the materials, SendUpgradeMagicMsg sends it, and UpdateMagic applies changed or
 * removed circles. targetMagicUID, selectMagicUIDList, chip and sucaiGameobjectList form the
 * shared selection state, and the static Instance gives other scripts access to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 符阵主控制脚本，存储间数据
/// </summary>
public class MagicMain : MonoBehaviour
{
    /// <summary>
    /// Assigned in the constructor, so it refers to the most recently constructed MagicMain.
    /// </summary>
    private static MagicMain m_Instance;

    /// <summary>
    /// 选中用来提升法阵经验的符阵所有的UID（包括要升级的法阵的UID,否则会报错）
    /// </summary>
    public List<UInt32> selectMagicUIDList = new List<UInt32>();

    /// <summary>
    /// Card-select panel prefab; it is instantiated once under parentTrans and then reused through
    /// cloneMagicSelect.
    /// </summary>
    public GameObject cardSelectPrefab;
    public Transform parentTrans;

    [HideInInspector]
    public GameObject cloneMagicSelect;

    public GameObject magicUpgradeobj;

    /// <summary>
    /// 用来进行到底是点击目标符阵，还是材料符阵的判定，用来区别右端图标和刷新方法
    /// 1为目标符阵，2为材料符阵
    /// </summary>
    [HideInInspector]
    public int remarkMagicChoose = 0;

    /// <summary>
    /// 目标符阵的UID
    /// </summary>
    [HideInInspector]
    public uint targetMagicUID = 0;

    /// <summary>
    /// 符阵最大等级
    /// </summary>
    [HideInInspector]
    public uint magicMaxLevel = 5;

    public GameObject previewPrefab;
    public Transform previewParentTrans;

    /// <summary>
    /// Experience bar for the target circle; it is visible only while a target is selected.
    /// </summary>
    public GameObject bloodBar;
    public UISlider bloodBarSlider;

    /// <summary>
    /// 存储符阵预制体
    /// </summary>
    public GameObject targetCardPrefab;

    /// <summary>
    /// 存储符阵预制体的父parent
    /// </summary>
    public Transform targetMagicTrans;

    /// <summary>
    /// 克隆要进行升级的那个符阵
    /// </summary>
    GameObject cloneTargetMagic;


    /// <summary>
    /// Label roles by index, as used below: 0 diamond, 1 gold, 2 upgrade cost, 3 target level, 4
    /// experience text or "MAX".
    /// </summary>
    public List<UILabel> magicUpgradeList;

    /// <summary>
    /// 存储选中的法阵Item列表
    /// </summary>
    [HideInInspector]
    public List<GameObject> sucaiGameobjectList;

    /// <summary>
    /// Placeholder shown while no material items exist; ShowSucaiSelect also reads its first three
    /// children as the material buttons.
    /// </summary>
    public GameObject whenNotSelSucai;

    /// <summary>
    /// Parent of the material items; its position and clip range are reset whenever the material
    /// list becomes empty.
    /// </summary>
    public GameObject sucaiMagicPanel;

    /// <summary>
    /// 要升级消耗的游戏币数量
    /// </summary>
    [HideInInspector]
    public UInt32 chip = 0;

    public UISprite buttonSucaiSelect;
    public BoxCollider buttonSucaiBox;

    /// <summary>
    /// 拥有法阵
    /// </summary>
    public List<Magic> magicShowList = new List<Magic>();
    /// <summary>
    /// 编组所有的符阵UID
    /// </summary>
    public List<UInt32> magicGroupList = new List<uint>();

    /// <summary>
    /// Group slot lists, filled in MagicInfoInit; a UID that is missing from magicDic is replaced
    /// by 0, so 0 marks an empty slot.
    /// </summary>
    public List<uint> eMagic1 = new List<uint>();

    public List<uint> eMagic2 = new List<uint>();

    public List<uint> eMagic3 = new List<uint>();

    public List<uint> eMagic4 = new List<uint>();

    /// <summary>
    /// Maps UID to Magic; TargetMagicInit, ShowUpgradeNeedChip and SendUpgradeMagicMsg index it
    /// directly, so every UID they receive must be present.
    /// </summary>
    public Dictionary<uint, Magic> magicDic = new Dictionary<uint, Magic>();

    public MagicMain()
    {
        m_Instance = this;
    }

    void Start()
    {
        InitScene();
    }

    /// <summary>
    /// Resets the selection state before sending the request, so a reused scene starts with no
    /// target, no cost and material selection grayed out; the loaded magic lists are not cleared
    /// here.
    /// </summary>
    public void InitScene()
    {
        remarkMagicChoose = 0;
        targetMagicUID = 0;
        magicMaxLevel = 5;

        chip = 0;
        stUserRequestCardInfoCmd stCmd = new stUserRequestCardInfoCmd();
        NetworkManager.Instance.Send(stCmd);
        // Value 3 makes ShowUpgradeDetailInfo open the magic view; OnDestroy sets it back to 0.
        main.Instance.cardRemarkLabel = 3;

        PanelInit(main.Instance.playInfo);

        ShowSucaiSelect(false);
    }

    /// <summary>
    /// Collections are cleared before their references are dropped, and cardRemarkLabel is reset so
    /// that ShowUpgradeDetailInfo does nothing once this screen is gone.
    /// </summary>
    void OnDestroy()
    {
        cardSelectPrefab = null;
        parentTrans = null;
        cloneMagicSelect = null;
        magicUpgradeobj = null;
        selectMagicUIDList = null;
        previewPrefab = null;
        previewParentTrans = null;

        bloodBar = null;
        bloodBarSlider = null;

        targetCardPrefab = null;
        targetMagicTrans = null;
        cloneTargetMagic = null;
        magicUpgradeList = null;
        sucaiGameobjectList.Clear();
        sucaiGameobjectList = null;
        whenNotSelSucai = null;
        sucaiMagicPanel = null;

        buttonSucaiSelect = null;
        buttonSucaiBox = null;

        magicShowList.Clear();
        magicShowList = null;
        magicGroupList = null;

        eMagic1 = null;
        eMagic2 = null;
        eMagic3 = null;
        eMagic4 = null;

        magicDic.Clear();
        magicDic = null;

        main.Instance.cardRemarkLabel = 0;
    }

    /// <summary>
    /// 显示或隐藏符阵升级面板
    /// </summary>
    /// <param name="show">显示或隐藏</param>
    public void SetMagicUpgradeShow(bool show)
    {
        magicUpgradeobj.SetActive(show);
    }

    /// <summary>
    /// Requires a target and at least one material, then builds a preview under previewParentTrans
    /// at the local origin with unit scale; the upgrade panel is hidden only after the preview has
    /// been set up.
    /// </summary>
    public void PreviewPanel()
    {
        if (targetMagicUID == 0)
        {
            main.Instance.MessageBox("请选择目标法阵");
            return;
        }

        if (selectMagicUIDList.Count == 0)
        {
            main.Instance.MessageBox("请选择材料法阵");
            return;
        }

        DragMenuMain.Instance.ShowDragMenu(false);

        GameObject clothPreviewCloth = Instantiate(previewPrefab) as GameObject;
        clothPreviewCloth.transform.parent = previewParentTrans;
        clothPreviewCloth.transform.localPosition = new Vector3(0, 0, 0);
        clothPreviewCloth.transform.localScale = new Vector3(1, 1, 1);
        clothPreviewCloth.GetComponent<PreviewMain>().MagicPreviewPanelInit(targetMagicUID, selectMagicUIDList);

        SetMagicUpgradeShow(false);
    }


    /// <summary>
    /// 选择卡片选择界面
    /// </summary>
    /// <param name="show"></param>
    public void ShowCardSelect(bool show)
    {
        // Hiding only deactivates an existing panel. Showing builds it the first time, and later
        // reactivates it and reapplies the filters CardSelect currently holds.
        if (show == false)
        {
            if (cloneMagicSelect != null)
            {
                cloneMagicSelect.SetActive(show);
            }
        }
        else
        {
            if (cloneMagicSelect == null)
            {
                main.Instance.LoadingCircle(show);
                cloneMagicSelect = Instantiate(cardSelectPrefab) as GameObject;
                cloneMagicSelect.transform.parent = parentTrans;
                cloneMagicSelect.transform.localPosition = new Vector3(0, 0, 0);
                cloneMagicSelect.transform.localScale = new Vector3(1, 1, 1);

                // 修改选卡片界面的顶部样式
                cloneMagicSelect.GetComponent<CardSelect>().chooseCardOrMagic.text = "已选法阵";
                cloneMagicSelect.GetComponent<CardSelect>().campButtonLabel.text = "属性";

                // Circles whose magicID is missing from MagicDataDic are gathered first and
                // removed afterwards, so the indexed loop never runs over a shrinking list; they
                // stay in magicDic.
                List<Magic> destroyMagicList = new List<Magic>();
                for (int i = 0; i < magicShowList.Count; i++)
                {
                    if (!ConfigManager.Instance.MagicDataDic.ContainsKey(magicShowList[i].magicID))
                    {
                        Debug.LogError("magic.xml not exists magicid :" + magicShowList[i].magicID);
                        destroyMagicList.Add(magicShowList[i]);
                    }
                }
                foreach (var item in destroyMagicList)
                {
                    magicShowList.Remove(item);
                }
                destroyMagicList.Clear();

                cloneMagicSelect.SetActive(show);
                cloneMagicSelect.GetComponent<CardSelect>().SetTopPanel(false);
                // On the first build all filters start cleared: checkbox off, no attribute, star
                // or camp.
                cloneMagicSelect.GetComponent<CardSelect>().CardPanelInit(false, SelectItemType.None, SelectItemType.NoneStar, SelectItemType.NoneCamp);
            }
            else
            {
                cloneMagicSelect.SetActive(show);
                cloneMagicSelect.GetComponent<CardSelect>().CardPanelInit(CardSelect.Instance.isCheckBoxActivate, CardSelect.Instance.currentAttributeItem, CardSelect.Instance.currentStarItem, CardSelect.Instance.currentCampItem);

                // The top panel appears only in material mode, so callers must set
                // remarkMagicChoose before showing the panel.
                if (remarkMagicChoose == 2)
                {
                    cloneMagicSelect.GetComponent<CardSelect>().SetTopPanel(true);
                }
                else
                {
                    cloneMagicSelect.GetComponent<CardSelect>().SetTopPanel(false);
                }
            }
        }
    }

    /// <summary>
    /// Entries with uID 0 are skipped. magicShowList takes every other entry, while magicDic keeps
    /// only the first Magic per uID, so a reply containing uIDs {5, 0, 5} adds two list entries and
    /// one dictionary entry.
    /// </summary>
    public void MagicInfoInit(stUserReturnCardInfoCmd cmd)
    {
        for (int i = 0; i < cmd.magic.Length; i++)
        {
            if (cmd.magic[i].uID != 0)
            {
                magicShowList.Add(cmd.magic[i]);
                if (!magicDic.ContainsKey(cmd.magic[i].uID))
                {
                    magicDic.Add(cmd.magic[i].uID, cmd.magic[i]);
                }
            }
        }

        eMagic1 = new List<uint>(cmd.eMagic1);
        eMagic2 = new List<uint>(cmd.eMagic2);
        eMagic3 = new List<uint>(cmd.eMagic3);
        eMagic4 = new List<uint>(cmd.eMagic4);
        IsMagicUidInGroup();

        // The four raw group arrays are packed end to end: with lengths 2, 3, 1 and 4, eMagic2
        // starts at 2, eMagic3 at 5 and eMagic4 at 6.
        UInt32[] allHelpMagicUIDBox = new UInt32[cmd.eMagic1.Length + cmd.eMagic2.Length + cmd.eMagic3.Length + cmd.eMagic4.Length];

        cmd.eMagic1.CopyTo(allHelpMagicUIDBox, 0);
        cmd.eMagic2.CopyTo(allHelpMagicUIDBox, cmd.eMagic1.Length);
        cmd.eMagic3.CopyTo(allHelpMagicUIDBox, cmd.eMagic1.Length + cmd.eMagic2.Length);
        cmd.eMagic4.CopyTo(allHelpMagicUIDBox, cmd.eMagic1.Length + cmd.eMagic2.Length + cmd.eMagic3.Length);

        // magicGroupList is built from the unfiltered reply arrays, without duplicates or zeros;
        // for example, {3, 0} and {3, 7} give {3, 7}.
        for (int i = 0; i < allHelpMagicUIDBox.Length; i++)
        {
            if (!magicGroupList.Contains(allHelpMagicUIDBox[i]) && allHelpMagicUIDBox[i] != 0)
            {
                magicGroupList.Add(allHelpMagicUIDBox[i]);
            }
        }

        main.Instance.LoadingCircle(false);
    }

    /// <summary>
    /// Each list is iterated through a copy so its slots can be overwritten during the loop.
    /// IndexOf finds the first remaining occurrence, so for an unknown UID 9 the list {9, 9}
    /// becomes {0, 9} and then {0, 0}. The slot count never changes.
    /// </summary>
    public void IsMagicUidInGroup()
    {
        foreach (var item in new List<uint>(eMagic1))
        {
            if (!magicDic.ContainsKey(item) && item != 0)
            {
                Debug.LogError("eMagic1 is no UID in magicDic :" + item);
                eMagic1[eMagic1.IndexOf(item)] = 0;
            }
        }
        foreach (var item in new List<uint>(eMagic2))
        {
            if (!magicDic.ContainsKey(item) && item != 0)
            {
                Debug.LogError("eMagic2 is no UID in magicDic :" + item);
                eMagic2[eMagic2.IndexOf(item)] = 0;
            }
        }
        foreach (var item in new List<uint>(eMagic3))
        {
            if (!magicDic.ContainsKey(item) && item != 0)
            {
                Debug.LogError("eMagic3 is no UID in magicDic :" + item);
                eMagic3[eMagic3.IndexOf(item)] = 0;
            }
        }
        foreach (var item in new List<uint>(eMagic4))
        {
            if (!magicDic.ContainsKey(item) && item != 0)
            {
                Debug.LogError("eMagic4 is no UID in magicDic :" + item);
                eMagic4[eMagic4.IndexOf(item)] = 0;
            }
        }
    }

    /// <summary>
    /// 目标符阵的简单信息的初始化
    /// </summary>
    /// <param name="uID">uID</param>
    public void TargetMagicInit(uint uID)
    {
        // A nonzero uID shows the target. The card object is created once and then reused, and the
        // level and experience labels are refreshed. uID 0 clears the target, the material items,
        // the selection and the cost label.
        if (uID != 0)
        {
            bloodBar.SetActive(true);
            if (cloneTargetMagic == null)
            {
                cloneTargetMagic = Instantiate(targetCardPrefab) as GameObject;
                cloneTargetMagic.transform.parent = targetMagicTrans;
                cloneTargetMagic.transform.localPosition = new Vector3(0, 0, 0);
                cloneTargetMagic.transform.localScale = new Vector3(1.39f, 1.39f, 1);
            }
            cloneTargetMagic.GetComponent<CardManager>().SetObjType(CardObjType.MagicCircle, magicDic[uID]);
            magicUpgradeList[3].text = magicDic[uID].level.ToString();
            if (magicDic[uID].level == magicMaxLevel)
            {
                magicUpgradeList[4].text = "MAX";
                bloodBarSlider.sliderValue = 1;
            }
            else
            {
                // The experience threshold is MagicLevelDic[level][star]. For example, level 2,
                // star 3 and exp 150 with a threshold of 600 give "150/600" and a slider value of
                // 0.25. If the level is absent from the config, the label and slider keep their
                // previous values.
                short magicLevel =(short) magicDic[uID].level;
                byte magicStar = magicDic[uID].star;
                uint magicExp = magicDic[uID].exp;
                if (ConfigManager.Instance.MagicLevelDic.ContainsKey(magicLevel))
                {
                    magicUpgradeList[4].text = magicExp + "/" + ConfigManager.Instance.MagicLevelDic[magicLevel][magicStar];
                    bloodBarSlider.sliderValue = (float)magicExp / (float)ConfigManager.Instance.MagicLevelDic[magicLevel][magicStar];
                }
            }

            // Material selection is enabled only once a target exists.
            ShowSucaiSelect(true);
        }
        else
        {
            bloodBar.SetActive(false);

            if (cloneTargetMagic != null)
            {
                Destroy(cloneTargetMagic);
            }
            if (sucaiGameobjectList.Count != 0)
            {
                foreach (var item in sucaiGameobjectList)
                {
                    Destroy(item);
                }
                sucaiGameobjectList.Clear();
                // The placeholder is reshown only when material items were actually removed.
                whenNotSelSucai.SetActive(true);
            }

            selectMagicUIDList.Clear();
            magicUpgradeList[2].text = "0";

            ShowSucaiSelect(false);
        }
    }

    /// <summary>
    /// 材料符阵的简单信息的初始化
    /// </summary>
    /// <param name="magicsUIDList">材料符阵的UID列表</param>
    public void SucaiMagicInit(List<UInt32> magicsUIDList)
    {
        // An empty list shows the placeholder and returns without removing existing items.
        // Otherwise every item is rebuilt, one per entry and 140 units apart (index 2 sits at y =
        // -280), and each is bound to the UID at the same index of selectMagicUIDList.
        if (magicsUIDList.Count == 0)
        {
            whenNotSelSucai.SetActive(true);
            return;
        }

        whenNotSelSucai.SetActive(false);
        if (sucaiGameobjectList.Count != 0)
        {
            foreach (var item in sucaiGameobjectList)
            {
                Destroy(item);
            }
            sucaiGameobjectList.Clear();
        }
        for (int i = 0; i < magicsUIDList.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("ScenePrefab/Scene3_Card/SucaiCard")) as GameObject;
            go.transform.parent = sucaiMagicPanel.GetComponent<Transform>();
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, -140 * i, 0);

            go.name = "Card" + i;
            go.GetComponent<SucaiCardControl>().SucaiMagic(selectMagicUIDList[i]);
            sucaiGameobjectList.Add(go);
        }
    }

    /// <summary>
    /// 材料符阵的简单信息的初始化
    /// </summary>
    /// <param name="magicsUIDList">材料符阵的UID列表</param>
    /// <param name="index">删除的索引</param>
    public void SucaiMagicInitAfterDestroy(List<UInt32> magicsUIDList, int index)
    {
        // Moves items from the removed index onward up to their new slots: removing index 1 of
        // three leaves two, and the item now at index 1 moves from -280 to -140.
        // sucaiGameobjectList must hold at least as many items as magicsUIDList. An empty list
        // restores the panel layout that DestroySucai also uses.
        if (magicsUIDList.Count == 0)
        {
            whenNotSelSucai.SetActive(true);
            sucaiMagicPanel.GetComponent<Transform>().localPosition = new Vector3(104, 54, -1);
            sucaiMagicPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, -147, 476, 436);
            return;
        }

        whenNotSelSucai.SetActive(false);
        for (int i = index; i < magicsUIDList.Count; i++)
        {
            sucaiGameobjectList[i].transform.localPosition = new Vector3(0, -140 * i, 0);
        }
    }

    /// <summary>
    /// 根据获得到经验计算出升级需要的Chip
    /// </summary>
    /// <param name="uID"></param>
    /// <param name="sucaiMagicsList"></param>
    public void ShowUpgradeNeedChip(uint uID, List<uint> sucaiMagicsList)
    {
        // Cost is the sum, over all materials, of each material's own exp plus its configured
        // intensiveexperience, multiplied by a rate set by the target's star. For example, exp
        // values 50 and 0 with intensiveexperience 100 each give 250, and star 3 gives 5000. A
        // star outside 1 to 5 leaves chip at its previous value.
        byte star = magicDic[uID].star;
        UInt32 expChip = 0;
        if (sucaiMagicsList.Count == 0)
        {
            chip = 0;
        }
        else
        {
            for (int i = 0; i < sucaiMagicsList.Count; i++)
            {
                uint tempMagicID = magicDic[sucaiMagicsList[i]].magicID;
                if (ConfigManager.Instance.MagicDataDic.ContainsKey(tempMagicID))
                {
                    expChip += magicDic[sucaiMagicsList[i]].exp + ConfigManager.Instance.MagicDataDic[tempMagicID].intensiveexperience;
                }
                else
                {
                    Debug.LogError("The magic.xml not exist magicid :" + tempMagicID);
                }
            }
            switch (star)
            {
                case 1:
                    chip = expChip * 10;
                    break;
                case 2:
                    chip = expChip * 12;
                    break;
                case 3:
                    chip = expChip * 20;
                    break;
                case 4:
                    chip = expChip * 30;
                    break;
                case 5:
                    chip = expChip * 40;
                    break;
            }
        }

        // The cost turns red when the player's gold can't cover it; SendUpgradeMagicMsg refuses
        // the same case.
        if (main.Instance.playInfo.gold < chip)
        {
            magicUpgradeList[2].color = Color.red;
            magicUpgradeList[2].text = chip.ToString();
        }
        else
        {
            magicUpgradeList[2].color = new Color(255, 255, 255);
            magicUpgradeList[2].text = chip.ToString();
        }
    }

    /// <summary>
    /// Refreshes the diamond and gold labels and resets the cost label to "0".
    /// </summary>
    public void PanelInit(Player playInfo)
    {
        magicUpgradeList[0].text = playInfo.diamond.ToString();
        magicUpgradeList[1].text = playInfo.gold.ToString();
        magicUpgradeList[2].text = "0";
    }

    /// <summary>
    /// 发送升级符阵消息
    /// </summary>
    public void SendUpgradeMagicMsg()
    {
        // Checks run in this order: a target is chosen, materials are chosen, the target is below
        // the level cap, the gold covers the cost, and the target is not among its own materials.
        // Only then is the request sent.
        if (targetMagicUID == 0)
        {
            main.Instance.MessageBox("请选择目标法阵");
            return;
        }

        if (selectMagicUIDList.Count == 0)
        {
            main.Instance.MessageBox("请选择材料法阵！");
            return;
        }

        if (magicDic[targetMagicUID].level == magicMaxLevel)
        {
            main.Instance.MessageBox("您的法阵已满");
            return;
        }

        if (chip > main.Instance.playInfo.gold)
        {
            main.Instance.MessageBox("游戏币不足,您的法阵无法进行升级操作");
            return;
        }

        foreach (var item in selectMagicUIDList)
        {
            if (item == targetMagicUID)
            {
                main.Instance.MessageBox("数据错误,请重试!");
                return;
            }
        }

        main.Instance.LoadingCircle(true);
        stUserUpdateMagicLevelCmd stCmd = new stUserUpdateMagicLevelCmd();
        stCmd.uMagicUID = targetMagicUID;
        stCmd.mMagicUID = selectMagicUIDList.ToArray();
        NetworkManager.Instance.Send(stCmd);

        // DestroySucai works on sucaiGameobjectList, not on the UID list, so clearing
        // selectMagicUIDList next does not affect it.
        StartCoroutine(DestroySucai());

        selectMagicUIDList.Clear();
        // With an empty material list, chip becomes 0 and the cost label is reset.
        ShowUpgradeNeedChip(targetMagicUID, selectMagicUIDList);
    }

    // 用来优化过度频繁的操作延时
    IEnumerator DestroySucai()
    {
        // Destroys one material item per frame and clears the list only after the last one, so
        // nothing may add to sucaiGameobjectList while this runs or the enumeration fails. It then
        // restores the empty-panel layout and the placeholder.
        if (sucaiGameobjectList.Count != 0)
        {
            foreach (var item in sucaiGameobjectList)
            {
                Destroy(item);
                yield return new WaitForEndOfFrame();
            }
            sucaiGameobjectList.Clear();
        }
        sucaiMagicPanel.GetComponent<Transform>().localPosition = new Vector3(104, 54, -1);
        sucaiMagicPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, -147, 476, 436);
        whenNotSelSucai.SetActive(true);
    }

    /// <summary>
    /// Change types 0 and 1 are ignored. Type 2 replaces the stored Magic for its uID, shows that
    /// circle as the target and refreshes the currency labels. Type 3 removes the circle. The entry
    /// is removed from magicDic before Add, so the key never collides.
    /// </summary>
    public void UpdateMagic(byte changeType, Magic magic)
    {
        switch (changeType)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                for (int i = 0; i < magicShowList.Count; i++)
                {
                    if (magicShowList[i].uID == magic.uID)
                    {
                        magicShowList.Remove(magicShowList[i]);
                    }
                }
                magicDic.Remove(magic.uID);
                magicShowList.Add(magic);
                magicDic.Add(magic.uID, magic);
                TargetMagicInit(magic.uID);
                PanelInit(main.Instance.playInfo);
                break;
            case 3:
                for (int i = 0; i < magicShowList.Count; i++)
                {
                    if (magicShowList[i].uID == magic.uID)
                    {
                        magicShowList.Remove(magicShowList[i]);
                    }
                }
                magicDic.Remove(magic.uID);
                break;
        }
    }

    /// <summary>
    /// 显示符阵选择
    /// </summary>
    public void OnShowCardSelect()
    {
        // remarkMagicChoose is set before ShowCardSelect because that method reads it to choose
        // the top-panel layout.
        DragMenuMain.Instance.ShowDragMenu(false);
        remarkMagicChoose = 1;
        ShowCardSelect(true);
        SetMagicUpgradeShow(false);
    }

    /// <summary>
    /// 显示选择素材符阵选择
    /// </summary>
    public void OnShowMagicSucaiSelect()
    {
        DragMenuMain.Instance.ShowDragMenu(false);
        remarkMagicChoose = 2;
        ShowCardSelect(true);
        SetMagicUpgradeShow(false);
    }

    /// <summary>
    /// 转灰控制
    /// </summary>
    public void ShowSucaiSelect(bool show)
    {
        // Expects at least three children under whenNotSelSucai, each with SelectSucaiMagic and
        // BoxCollider. Their colliders are switched along with the tint, so grayed buttons can't
        // be clicked.
        if (show)
        {
            for (int i = 0; i < 3; i++)
            {
                whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<SelectSucaiMagic>().TurnNormal();
                BoxCollider collider = whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<BoxCollider>();
                collider.enabled = true;
            }

            buttonSucaiSelect.color = Color.white;
            buttonSucaiBox.enabled = true;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<SelectSucaiMagic>().TurnGray();
                BoxCollider collider = whenNotSelSucai.transform.GetChild(i).gameObject.GetComponent<BoxCollider>();
                collider.enabled = false;
            }

            buttonSucaiSelect.color = Color.gray;
            buttonSucaiBox.enabled = false;
        }
    }

    public static MagicMain Instance
    {
        get
        {
            return m_Instance;
        }
    }
}
