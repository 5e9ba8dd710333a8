/*
 * Removes a material card from the card-strengthen or magic-upgrade screen. A click runs DisShow,
 * which slides the card 800 units left while the listed color tweens fade it to transparent over
 * 0.4 s. When the position tween ends, it calls DestroySucaiCard by name on this object. That
 * method branches on main.Instance.cardRemarkLabel: value 3 removes the magic material and
 * destroys the card. Any other value lets the current CardStrengthenMain interface decide which
 * selection is cleared. Pressing also forwards the press to the drag panel and mirrors it into
 * CardStrengthenMain.sucaiMoveSwitch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CancelOnClick : MonoBehaviour
{
    public GameObject sucaiCard;                                 //素材卡片
    /// <summary>
    /// Filled from the card's SucaiCardControl only in the ShowUpgrade branch of DestroySucaiCard.
    /// </summary>
    [HideInInspector]
    public uint sucaiUID;
    public List<TweenColor> colorTweenList;
    public UIDragPanelContents uiDragPanelContents;

    private void OnClick()
    {
        DisShow();
    }

    /// <summary>
    /// 解决强化界面滚动条摆动问题
    /// </summary>
    private void OnPress(bool pressed)
    {
        uiDragPanelContents.SucaiCardOnPress(pressed);
        // The switch stays true only while the press is held; releasing clears it again.
        if (pressed == true)
        {
            CardStrengthenMain.Instance.sucaiMoveSwitch = true;
        }
        else
        {
            CardStrengthenMain.Instance.sucaiMoveSwitch = false;
        }
    }

    /// <summary>
    /// 卡牌逐渐消失(素材卡除外)
    /// </summary>
    public void DisShow()
    {
        TweenPosition tweenPosition = sucaiCard.GetComponent<TweenPosition>();
        // Only x changes, while the target z is forced to -2. For example, a card at x=120 slides
        // to x=-680.
        float x = sucaiCard.transform.localPosition.x - 800;
        float y = sucaiCard.transform.localPosition.y;

        tweenPosition.from = sucaiCard.transform.localPosition;
        tweenPosition.to = new Vector3(x, y, -2);
        tweenPosition.duration = 0.4f;

        foreach (TweenColor color in colorTweenList)
        {
            color.from = new Color(1, 1, 1, 1);
            color.to = new Color(1, 1, 1, 0);
            color.duration = 0.4f;
            color.Reset();
            color.Play(true);
        }

        // callWhenFinished is a method name resolved on eventReceiver, so renaming
        // DestroySucaiCard requires updating this string.
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.callWhenFinished = "DestroySucaiCard";
        tweenPosition.Reset();
        tweenPosition.Play(true);
    }

    /// <summary>
    /// 素材卡重置位置
    /// </summary>
    public void SucaiCardReset()
    {
        // Undoes the 800-unit shift from DisShow and sets z back to 0. The 0.01 s fade makes the
        // card visible again almost at once, so the same object can show the next material.
        float x = sucaiCard.transform.localPosition.x + 800;
        float y = sucaiCard.transform.localPosition.y;
        sucaiCard.transform.localPosition = new Vector3(x, y, 0);
        foreach (TweenColor color in colorTweenList)
        {
            color.from = new Color(1, 1, 1, 0);
            color.to = new Color(1, 1, 1, 1);
            color.duration = 0.01f;
            color.Reset();
            color.Play(true);
        }
    }

    /// <summary>
    /// 销毁素材卡
    /// </summary>
    public void DestroySucaiCard()
    {
        // In the magic branch the card object is destroyed, whereas the ShowUpgrade branch keeps
        // it and resets it.
        if (main.Instance.cardRemarkLabel == 3)
        {    
            uint uid = sucaiCard.GetComponent<SucaiCardControl>().sucaiMagicUID;
            // The index is read before Remove so the re-init knows which slot was vacated. IndexOf
            // gives -1 if the UID was not in the list.
            int temp = MagicMain.Instance.selectMagicUIDList.IndexOf(uid);
            MagicMain.Instance.selectMagicUIDList.Remove(uid);
            MagicMain.Instance.sucaiGameobjectList.Remove(sucaiCard);
            Destroy(sucaiCard);
            MagicMain.Instance.SucaiMagicInitAfterDestroy(MagicMain.Instance.selectMagicUIDList, temp);
            MagicMain.Instance.ShowUpgradeNeedChip(MagicMain.Instance.targetMagicUID, MagicMain.Instance.selectMagicUIDList);
        }
        else
        {
            switch (CardStrengthenMain.Instance.currentShowInterface)
            {
                case ShowInterface.ShowUpgrade:
                    sucaiUID = sucaiCard.GetComponent<SucaiCardControl>().sucaiCardUID;
                    int temp = CardStrengthenMain.Instance.selectCardsList.IndexOf(sucaiUID);
                    CardStrengthenMain.Instance.selectCardsList.Remove(sucaiUID);
                    SucaiCardReset();
                    CardStrengthenMain.Instance.SucaiCardInitAfterDestroy(CardStrengthenMain.Instance.selectCardsList, temp);
                    CardStrengthenMain.Instance.ShowUpgradeNeedChip(CardStrengthenMain.Instance.targetCardUID, CardStrengthenMain.Instance.selectCardsList);
                    break;

                case ShowInterface.ShowRisingStar:
                    // Rising star, skill-up and rebirth each hold a single card, so clearing
                    // zeroes that UID and re-initialises the panels with 0.
                    CardStrengthenMain.Instance.upstarCardUID = 0;
                    CardStrengthenMain.Instance.showRisingStar.RisingStarCardInit(0);
                    CardStrengthenMain.Instance.showRisingStar.PreviewRisingStarResult(0);
                    CardStrengthenMain.Instance.showRisingStar.RisingStarPanelInit(0);
                    break;

                case ShowInterface.ShowSkillUp:
                    CardStrengthenMain.Instance.upSkillCardUID = 0;
                    CardStrengthenMain.Instance.showSkillUp.UpSkillCardInit(0);
                    CardStrengthenMain.Instance.showSkillUp.UpSkillPanelInit(0);
                    break;

                case ShowInterface.ShowReborn:
                    CardStrengthenMain.Instance.rebornCardUID = 0;
                    CardStrengthenMain.Instance.showReborn.RebornCardInit(0);
                    CardStrengthenMain.Instance.showReborn.RebornPanelInit(0);
                    break;
            }
        }
    }
}
