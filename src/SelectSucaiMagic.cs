/*
 * Material-selection button: a click opens the shared card-select panel in material mode
 * (remarkMagicChoose 2). TurnGray and TurnNormal, called from MagicMain.ShowSucaiSelect, tween its
 * colors.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectSucaiMagic : MonoBehaviour
{

    public List<TweenColor> colorTweenList;

    void OnClick()
    {
        main.Instance.LoadingCircle(true);
        DragMenuMain.Instance.ShowDragMenu(false);
        MagicMain.Instance.remarkMagicChoose = 2;
        MagicMain.Instance.ShowCardSelect(true);
        MagicMain.Instance.SetMagicUpgradeShow(false);
    }

    /// <summary>
    /// Resets and replays each tween over 0.4 s from white to gray, so repeated calls restart from
    /// the start color; TurnNormal runs the reverse.
    /// </summary>
    public void TurnGray()
    {
        foreach (TweenColor tc in colorTweenList)
        {
            tc.from = Color.white;
            tc.to = Color.gray;
            tc.duration = 0.4f;
            tc.Reset();
            tc.Play(true);
        }
    }

    public void TurnNormal()
    {
        foreach (TweenColor tc in colorTweenList)
        {
            tc.from = Color.gray;
            tc.to = Color.white;
            tc.duration = 0.4f;
            tc.Reset();
            tc.Play(true);
        }
    }
}
