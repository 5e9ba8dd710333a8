/*
 * Clicking the material slot opens card selection with remarkCardChoose set to 2 and hides the
 * strengthen view and the drag menu; TurnGray and TurnNormal fade the listed tweens between white
 * and gray.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SucaiCardOnClick : MonoBehaviour
{
    /// <summary>
    /// 颜色灰度渐变列表
    /// </summary>
    public List<TweenColor> colorTweenList;

    private void OnClick()
    {
        main.Instance.LoadingCircle(true);

        DragMenuMain.Instance.ShowDragMenu(false);

        CardStrengthenMain.Instance.remarkCardChoose = 2;

        CardStrengthenMain.Instance.ShowCardSelect(true);

        CardStrengthenMain.Instance.SetCardStrengthenShow(false);
    }
    /// <summary>
    /// 灰度渐变
    /// </summary>
    public void TurnGray()
    {
        foreach (TweenColor tween in colorTweenList)
        {
            tween.from = new Color(1f, 1f, 1f);
            tween.to = Color.gray;
            tween.duration = 0.4f;
            // Reset before Play, so each call fades from the newly set start color over 0.4
            // seconds.
            tween.Reset();
            tween.Play(true);
        }
    }
    /// <summary>
    /// 颜色恢复正常
    /// </summary>
    public void TurnNormal()
    {
        foreach (TweenColor tween in colorTweenList)
        {
            tween.from = Color.gray;
            tween.to = new Color(1f, 1f, 1f);
            tween.duration = 0.4f;
            tween.Reset();
            tween.Play(true);
        }
    }
}
