/*
 * Shows what a hunt collected, as rows built from the huntingSaleItem prefab. SaleResultPanelInit
 * opens the panel and sorts the temporary pack's reward ids into magic items, rubbish and others.
 * MagicItemInit fills earnPanel, and RubbishItemInit fills salePanel, which is placed just below
 * the earned rows. The rows stay in itemsList and rubbishItemList until a click hides the panel,
 * destroys them and restores both panels and the drag menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HuntingSaleResult : InterfacePanelBasic
{
    public GameObject huntingSaleItem;
    public Transform earnPanel;
    public Transform salePanel;
    public UIPanel panel;

    /// <summary>
    /// Filled by SaleResultPanelInit: magic ids for type-2 rewards, and reward ids for rubbish and
    /// everything else.
    /// </summary>
    public List<uint> magicIDList = new List<uint>();
    public List<uint> otherList = new List<uint>();
    public List<uint> rubbishList = new List<uint>();
    List<GameObject> itemsList = new List<GameObject>();
    List<GameObject> rubbishItemList = new List<GameObject>();
    /// <summary>
    /// Number of rows MagicItemInit placed in earnPanel; SaleResultPanelInit uses it to push
    /// salePanel below them.
    /// </summary>
    int earnItemCount = 0;

    void OnClick()
    {
        ShowHuntingSaleResult(false);
        // The rows are destroyed here rather than on the next init, so each opening starts from an
        // empty earnPanel and salePanel.
        foreach (GameObject item in itemsList)
        {
            Destroy(item);
        }
        foreach (GameObject item in rubbishItemList)
        {
            Destroy(item);
        }
        itemsList.Clear();
        rubbishItemList.Clear();
        // Both panels must return to the origin because SaleResultPanelInit adds its offset to
        // salePanel's current position.
        earnPanel.localPosition = new Vector3(0, 0, 0);
        salePanel.localPosition = new Vector3(0, 0, 0);
        DragMenuMain.Instance.ShowDragMenu(true);
    }

    /// <summary>
    /// 显示或隐藏拾得界面
    /// </summary>
    /// <param name="show"></param>
    public void ShowHuntingSaleResult(bool show)
    {
        if (show)
        {
            this.gameObject.SetActive(true);
            ShowPanel();
        }
        else {
            HidePanel();
        }
    }

    public void SaleResultPanelInit(uint[] tempPack)
    {
        this.ShowHuntingSaleResult(true);
        magicIDList.Clear();
        rubbishList.Clear();
        otherList.Clear();
        // Returns the clipping panel to its origin with a 500 by 500 clip area centred on it.
        panel.transform.localPosition = new Vector3(0, 0, 0);
        panel.clipRange = new Vector4(0, 0, 500, 500);
        for (int i = 0; i < tempPack.Length; i++)
        {
            if (tempPack[i] != 0)
            {
              
                if (ConfigManager.Instance.RewardDataDic.ContainsKey(tempPack[i]))
                {
                    if (ConfigManager.Instance.RewardDataDic[tempPack[i]].Type == 2)
                    {
                        // Type 2 stores ItemID, the magic id, so different reward ids that carry
                        // the same magic are counted as one row.
                        magicIDList.Add(ConfigManager.Instance.RewardDataDic[tempPack[i]].ItemID);
                    }
                    else if (ConfigManager.Instance.RewardDataDic[tempPack[i]].Type == 37)
                    {
                        rubbishList.Add(tempPack[i]);
                    }
                    else
                    {
                        otherList.Add(tempPack[i]);
                    }
                }
                else
                {
                    Debug.LogError("reward.xml not exists rewardid :" + tempPack[i]);
                }
            }
        }

        MagicItemInit(magicIDList, otherList);
        // Example: with three earned rows salePanel moves by 160 - 210 = -50, and with none it
        // moves by +160. Its rubbish row then sits at y -70 inside it.
        salePanel.localPosition = salePanel.localPosition + new Vector3(0, 160 - 70  * earnItemCount, 0);
        RubbishItemInit(rubbishList);
    }

    public void MagicItemInit(List<uint> magics, List<uint> others)
    {
        if (magics.Count != 0 || others.Count != 0)
        {
            earnPanel.gameObject.SetActive(true);
            // magicDic counts copies of each magic id, and magicList keeps each id once in
            // first-seen order. So ids [5, 7, 5] give the rows 5 "X 2" then 7 "X 1".
            Dictionary<uint, uint> magicDic = new Dictionary<uint, uint>();
            List<uint> magicList=new List<uint>();
            for (int i = 0; i < magics.Count; i++)
            {
                if (!magicDic.ContainsKey(magics[i]))
                {
                    magicDic.Add(magics[i], 1);
                }
                else
                {
                    magicDic[magics[i]]++;
                }
            }
            foreach (uint item in magics)
            {   
                if (!magicList.Contains(item))
                {
                    magicList.Add(item);
                }
            }
            // index starts after the magic rows, so the gem rows continue the same column, 70
            // units apart from y 160, in the order 34, 35, 36.
            int index = magicList.Count;
            for (int i = 0; i < magicList.Count; i++)
            {
                GameObject smallPanel = (GameObject)Instantiate(huntingSaleItem);
                smallPanel.transform.parent = earnPanel;
                smallPanel.transform.localPosition = new Vector3(-100, 160 - i * 70, 0);
                smallPanel.transform.localScale = new Vector3(1, 1, 1);
                smallPanel.GetComponent<HuntingSaleItem>().SetIconAndName(magicList[i]);
                smallPanel.GetComponent<HuntingSaleItem>().label_count.text = "X " + magicDic[magicList[i]];
                itemsList.Add(smallPanel);
            }


            List<uint> lan = new List<uint>();
            List<uint> zong = new List<uint>();
            List<uint> jin = new List<uint>();

            for (int i = 0; i < others.Count; i++)
            {
                // Every id in others was already found in RewardDataDic by SaleResultPanelInit;
                // types other than 34–36 get no row.
                switch (ConfigManager.Instance.RewardDataDic[others[i]].Type)
                {
                    case 34:
                        lan.Add(others[i]);
                        break;
                    case 35:
                        zong.Add(others[i]);
                        break;
                    case 36:
                        jin.Add(others[i]);
                        break;
                }
            }

            if (lan.Count != 0)
            {
                GameObject lanPanel = (GameObject)Instantiate(huntingSaleItem);
                lanPanel.transform.parent = earnPanel;
                lanPanel.transform.localPosition = new Vector3(-100, 160 - index * 70, 0);
                lanPanel.transform.localScale = new Vector3(1, 1, 1);
                // One row per gem type: the first reward id supplies the icon and name, and the
                // count is how many ids of that type came in.
                lanPanel.GetComponent<HuntingSaleItem>().SetOtherIconAndName(lan[0]);
                lanPanel.GetComponent<HuntingSaleItem>().label_count.text = "X " + lan.Count;
                itemsList.Add(lanPanel);
                index++;
            }
            if (zong.Count != 0)
            {
                GameObject zongPanel = (GameObject)Instantiate(huntingSaleItem);
                zongPanel.transform.parent = earnPanel;
                zongPanel.transform.localPosition = new Vector3(-100, 160 - index * 70, 0);
                zongPanel.transform.localScale = new Vector3(1, 1, 1);
                zongPanel.GetComponent<HuntingSaleItem>().SetOtherIconAndName(zong[0]);
                zongPanel.GetComponent<HuntingSaleItem>().label_count.text = "X " + zong.Count;
                itemsList.Add(zongPanel);
                index++;
            }
            if (jin.Count != 0)
            {
                GameObject jinPanel = (GameObject)Instantiate(huntingSaleItem);
                jinPanel.transform.parent = earnPanel;
                jinPanel.transform.localPosition = new Vector3(-100, 160 - index * 70, 0);
                jinPanel.transform.localScale = new Vector3(1, 1, 1);
                jinPanel.GetComponent<HuntingSaleItem>().SetOtherIconAndName(jin[0]);
                jinPanel.GetComponent<HuntingSaleItem>().label_count.text = "X " + jin.Count;
                itemsList.Add(jinPanel);
                index++;
            }
            // If magics is empty and others holds only types other than 34–36, earnPanel is still
            // shown but holds no rows, and earnItemCount is 0.
            earnItemCount = index;
        }
        else {
            earnPanel.gameObject.SetActive(false);
            earnItemCount = 0;
        }
        
    }
    public void RubbishItemInit(List<uint> rubbish)
    {
        if (rubbish.Count != 0)
        {
            salePanel.gameObject.SetActive(true);
            GameObject rubbishPanel = (GameObject)Instantiate(huntingSaleItem);
            rubbishPanel.transform.parent = salePanel;
            rubbishPanel.transform.localPosition = new Vector3(-100, -70, 0);
            rubbishPanel.transform.localScale = new Vector3(1, 1, 1);
            // All rubbish is shown as a single row with the first id's icon and the total count.
            rubbishPanel.GetComponent<HuntingSaleItem>().SetRubbishIconAndName(rubbish[0]);
            rubbishPanel.GetComponent<HuntingSaleItem>().label_count.text = "X " + rubbish.Count;
            rubbishItemList.Add(rubbishPanel);
        }
        else {
            salePanel.gameObject.SetActive(false);
        }
    }
}
