/*
 * Shows one of several lists of sort or filter options in a scrolling panel and moves the panel so
 * the option already chosen elsewhere is in view. SelectItemInit is the entry point. It hides
 * every option object, turns on the ones for the requested SelectType and stacks them downward in
 * 60-unit rows. It then ticks the current choice, read from CardSelect or GroupMain, and sets the
 * panel's SpringPanel target to that choice's row. selectItemList is indexed by the integer value
 * of SelectItemType, so its order must match the enum, and Update toggles the centering component
 * each frame once isOn has been set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectItemController : MonoBehaviour 
{
    /// <summary>
    /// Holds the most recently constructed instance, read through Instance.
    /// </summary>
    private static SelectItemController m_Instance;
    public static SelectItemController Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// Assigning in the constructor makes Instance point at whichever component was constructed
    /// last, with no check for an earlier one.
    /// </summary>
    public SelectItemController()
    {
        m_Instance = this;
    }

    /// <summary>
    /// Parent of all option objects. Its local y is what Update watches, and the SpringPanel on
    /// this same object moves it toward the target chosen in SelectItemInit.
    /// </summary>
    public Transform selectItemsTrans;

    /// <summary>
    /// Enabled or disabled by Update depending on how far selectItemsTrans has scrolled.
    /// </summary>
    public UICenterOnChild uiCenterOnChild;

    /// <summary>
    /// Gate for the per-frame work in Update. Only the MagicSort branch of SelectItemInit sets it
    /// to true, and nothing here sets it back to false.
    /// </summary>
    public bool isOn = false;

    /// <summary>
    /// One GameObject per SelectItemType, at the index equal to that enum value. Each needs a
    /// SelectItem component with an imgHook, because every branch reads it.
    /// </summary>
    public List<GameObject> selectItemList;
    /// <summary>
    /// The category most recently passed to SelectItemInit, written after the layout is done.
    /// </summary>
    [HideInInspector]
    public SelectType currentSelectType;
    /// <summary>
    /// Runs every frame. While isOn is set, centering stays on while the list's local y is at most
    /// 120 and turns off above that: y = 180 disables it, and y = 120 keeps it enabled.
    /// </summary>
    private void Update()
    {

        if (isOn)
        {
            if (selectItemsTrans.localPosition.y > 120)
            {
                uiCenterOnChild.enabled = false;

            }
            else
            {

                uiCenterOnChild.enabled = true;

            }
            

        }
    }

    /// <summary>
    /// The chosen value is not passed in but read from CardSelect.Instance or GroupMain.Instance,
    /// so those must already hold a value from the same category before this is called.
    /// </summary>
    public void SelectItemInit(SelectType type)
    {
        // Clears whatever category was shown before, so only the options of the new type stay
        // active.
        HideAllItem();
        // The order of the additions below is the display order: the row index i, not the enum
        // value, sets each item's position.
        List<SelectItemType> itemList = new List<SelectItemType>();
        switch (type)
        {
            // Attribute sort has eleven rows, so positions run from 0 down to -600 and panel
            // targets from 0 up to 600.
            case SelectType.SortAtt:
                {
                    // None is row 0, so choosing it leaves the list at its unscrolled position.
                    itemList.Add(SelectItemType.None);
                    itemList.Add(SelectItemType.LevelDesc);
                    itemList.Add(SelectItemType.LevelAsc);
                    itemList.Add(SelectItemType.AtkDesc);
                    itemList.Add(SelectItemType.AtkAsc);
                    itemList.Add(SelectItemType.HpDesc);
                    itemList.Add(SelectItemType.HpAsc);
                    itemList.Add(SelectItemType.LeadShipDesc);
                    itemList.Add(SelectItemType.LeadShipAsc);
                    itemList.Add(SelectItemType.WaitTurnDesc);
                    itemList.Add(SelectItemType.WaitTurnAsc);

                    // Row i sits at y = -60*i inside selectItemsTrans, so the fourth entry (i = 3)
                    // lands at -180. Every shown hook is cleared before the current one is ticked,
                    // so at most one of these rows carries a tick.
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].transform.localPosition = new Vector3(0, -60*i, 0);

                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                    }

                    // The enum value of the current choice is used directly as the list index, so
                    // the tick is set on that entry even if it is not one of the rows just shown.
                    selectItemList[(int)CardSelect.Instance.currentAttributeItem].GetComponent<SelectItem>().imgHook.enabled = true;
                    // Each target y is 60 times the chosen item's row, which cancels that row's
                    // -60*i offset. For example, LevelAsc is row 2 at y = -120, so moving the
                    // parent to 120 brings it to the panel origin. A value with no matching case
                    // leaves the target unchanged.
                    switch (CardSelect.Instance.currentAttributeItem)
                    {

                        case SelectItemType.None:
                            {
                                // GetComponent is looked up again on each assignment, and
                                // selectItemsTrans must carry a SpringPanel or setting target
                                // throws a NullReferenceException.
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0,0,-1);

                            }
                            break;
                        case SelectItemType.LevelDesc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.LevelAsc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);
                            }
                            break;
                        case SelectItemType.AtkDesc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                        case SelectItemType.AtkAsc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 240, -1);
                            }
                            break;
                        case SelectItemType.HpDesc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 300, -1);
                            }
                            break;
                        case SelectItemType.HpAsc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 360, -1);
                            }
                            break;
                        case SelectItemType.LeadShipDesc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 420, -1);
                            }
                            break;
                        case SelectItemType.LeadShipAsc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 480, -1);
                            }
                            break;
                        case SelectItemType.WaitTurnDesc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 540, -1);
                            }
                            break;
                        case SelectItemType.WaitTurnAsc:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 600, -1);
                            }
                            break;
                    }
                   
                }
                break;
            // Star filter has seven rows, NoneStar through SixStar, and the chosen row comes from
            // CardSelect.Instance.currentStarItem.
            case SelectType.SortStar:
                {
                    itemList.Add(SelectItemType.NoneStar);
                    itemList.Add(SelectItemType.OneStar);
                    itemList.Add(SelectItemType.TwoStar);
                    itemList.Add(SelectItemType.ThreeStar);
                    itemList.Add(SelectItemType.FourStar);
                    itemList.Add(SelectItemType.FiveStar);
                    itemList.Add(SelectItemType.SixStar);

                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);

                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                    }

                    selectItemList[(int)CardSelect.Instance.currentStarItem].GetComponent<SelectItem>().imgHook.enabled = true;

                    // Same 60-per-row rule: ThreeStar is row 3 at -180, so the target is 180.
                    switch (CardSelect.Instance.currentStarItem)
                    {
                        case SelectItemType.NoneStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0,0,-1);
                            }
                            break;
                        case SelectItemType.OneStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.TwoStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);

                            }
                            break;
                        case SelectItemType.ThreeStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                        case SelectItemType.FourStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 240, -1);
                            }
                            break;
                        case SelectItemType.FiveStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 300, -1);
                            }
                            break;
                        case SelectItemType.SixStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 360, -1);
                            }
                            break;
                    }

                }
                break;

            // Camp filter has five rows, and the chosen row comes from
            // CardSelect.Instance.currentCampItem.
            case SelectType.SortCamp:
                {
                    itemList.Add(SelectItemType.NoneCamp);
                    itemList.Add(SelectItemType.WestShu);
                    itemList.Add(SelectItemType.EastWu);
                    itemList.Add(SelectItemType.NouthWei);
                    itemList.Add(SelectItemType.QunXiong);
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);

                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                    }

                    selectItemList[(int)CardSelect.Instance.currentCampItem].GetComponent<SelectItem>().imgHook.enabled = true;
                    // QunXiong is row 4 at -240, so its target is 240.
                    switch (CardSelect.Instance.currentCampItem)
                    {
                        case SelectItemType.NoneCamp:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);

                            }
                            break;
                        case SelectItemType.WestShu:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.EastWu:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);
                            }
                            break;
                        case SelectItemType.NouthWei:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                        case SelectItemType.QunXiong:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 240, -1);
                            }
                            break;
                    }
                }
                break;
            // The group list is the only branch that reads GroupMain.Instance instead of
            // CardSelect. Its first row is GroupOne, with no 'none' row before it, so GroupOne
            // maps to target 0.
            case SelectType.SortGroup:
                {
                    itemList.Add(SelectItemType.GroupOne);
                    itemList.Add(SelectItemType.GroupTwo);
                    itemList.Add(SelectItemType.GroupThree);
                    itemList.Add(SelectItemType.GroupFour);
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        // Here the hook is cleared before the row is positioned. The two steps are
                        // independent, so the order does not change the result.
                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                      
                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);
                    }
                    selectItemList[ (int)GroupMain.Instance.currentGroupItem].GetComponent<SelectItem>().imgHook.enabled = true;
                    switch (GroupMain.Instance.currentGroupItem)
                    {
                        case SelectItemType.GroupOne:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);
                            }
                            break;
                        case SelectItemType.GroupTwo:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.GroupThree:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);
                            }
                            break;
                        case SelectItemType.GroupFour:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                    }

                }
                break;
            // Magic sort has three rows. The current choice is read from the same
            // currentAttributeItem field that the attribute sort branch uses.
            case SelectType.MagicSort:
                {
                    itemList.Add(SelectItemType.MagicNone);
                    itemList.Add(SelectItemType.MagicLevelAsc);
                    itemList.Add(SelectItemType.MagicLevelDesc);
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;

                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);

                    }
                    selectItemList[(int)CardSelect.Instance.currentAttributeItem].GetComponent<SelectItem>().imgHook.enabled = true;
                    // MagicLevelAsc is row 1 and MagicLevelDesc row 2, giving targets 60 and 120.
                    switch (CardSelect.Instance.currentAttributeItem)
                    {
                        case SelectItemType.MagicNone:
                            {
                                this.selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);
                            }
                            break;
                        case SelectItemType.MagicLevelAsc:
                            {
                                this.selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1); 
                            }
                            break;
                        case SelectItemType.MagicLevelDesc:
                            {
                                this.selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);
                            }
                            break;
                    }

                    // Turns on the centering toggle in Update. The other branches leave isOn as it
                    // was.
                    isOn = true;
                }
                 break;

            // Magic star filter uses the same seven star rows as the card star branch.
            case SelectType.MagicStar:
                {
                    itemList.Add(SelectItemType.NoneStar);
                    itemList.Add(SelectItemType.OneStar);
                    itemList.Add(SelectItemType.TwoStar);
                    itemList.Add(SelectItemType.ThreeStar);
                    itemList.Add(SelectItemType.FourStar);
                    itemList.Add(SelectItemType.FiveStar);
                    itemList.Add(SelectItemType.SixStar);

                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);

                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                    }

                    // This branch shares currentStarItem with the card star branch, so both lists
                    // tick the same entry.
                    selectItemList[(int)CardSelect.Instance.currentStarItem].GetComponent<SelectItem>().imgHook.enabled = true;

                    switch (CardSelect.Instance.currentStarItem)
                    {
                        case SelectItemType.NoneStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);
                            }
                            break;
                        case SelectItemType.OneStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.TwoStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);

                            }
                            break;
                        case SelectItemType.ThreeStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                        case SelectItemType.FourStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 240, -1);
                            }
                            break;
                        case SelectItemType.FiveStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 300, -1);
                            }
                            break;
                        case SelectItemType.SixStar:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 300, -1);
                            }
                            break;
                    }

                }
                break;
            // Magic element filter has five rows, MagicStyleAll through MagicStyleEarth, and reads
            // currentCampItem like the card camp branch does.
            case SelectType.MagicCamp:
                {
                    itemList.Add(SelectItemType.MagicStyleAll);
                    itemList.Add(SelectItemType.MagicStyleWind);
                    itemList.Add(SelectItemType.MagicStyleFire);
                    itemList.Add(SelectItemType.MagicStyleWater);
                    itemList.Add(SelectItemType.MagicStyleEarth);
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        int index = (int)itemList[i];
                        selectItemList[index].SetActive(true);
                        selectItemList[index].transform.localPosition = new Vector3(0, -60 * i, 0);

                        selectItemList[index].GetComponent<SelectItem>().imgHook.enabled = false;
                    }


                    selectItemList[(int)CardSelect.Instance.currentCampItem].GetComponent<SelectItem>().imgHook.enabled = true;
                    // MagicStyleEarth is row 4 at -240, giving target 240.
                    switch (CardSelect.Instance.currentCampItem)
                    {
                        case SelectItemType.MagicStyleAll:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 0, -1);

                            }
                            break;
                        case SelectItemType.MagicStyleWind:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 60, -1);
                            }
                            break;
                        case SelectItemType.MagicStyleFire:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 120, -1);
                            }
                            break;
                        case SelectItemType.MagicStyleWater:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 180, -1);
                            }
                            break;
                        case SelectItemType.MagicStyleEarth:
                            {
                                selectItemsTrans.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, 240, -1);
                            }
                            break;
                    }
                }
                break;
        }
        // A type with no case in the switch still has all items hidden and is recorded here.
        currentSelectType = type;
        itemList.Clear();
    }

    /// <summary>
    /// Deactivates every entry in selectItemList whatever its category. An empty list does nothing.
    /// </summary>
    public void HideAllItem()
    {
        for (int i = 0; i < selectItemList.Count; i++)
        {
            selectItemList[i].SetActive(false);
        }
    }
}
