/*
 * Shows or hides the magic-group view and pushes the four entries of a magic group into four fixed
 * MagicPanelController panels, each tagged with its own MagicPanelType.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroupMagicController : MonoBehaviour
{
    public MagicPanelController magicPanelController1;
    public MagicPanelController magicPanelController2;
    public MagicPanelController magicPanelController3;
    public MagicPanelController magicPanelController4;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ShowGroupMagic(bool show)
    {
        this.gameObject.SetActive(show);
    }

    /// <summary>
    /// magicGroup needs at least four entries: element 0 goes to magic1, element 1 to magic2, and
    /// so on up to element 3.
    /// </summary>
    public void MagicInit(Player playerInfo, List<uint> magicGroup)
    {
        magicPanelController1.SetMagicPanelInit(MagicPanelType.magic1, playerInfo, magicGroup[0]);
        magicPanelController2.SetMagicPanelInit(MagicPanelType.magic2, playerInfo, magicGroup[1]);
        magicPanelController3.SetMagicPanelInit(MagicPanelType.magic3, playerInfo, magicGroup[2]);
        magicPanelController4.SetMagicPanelInit(MagicPanelType.magic4, playerInfo, magicGroup[3]);       
    }
}
