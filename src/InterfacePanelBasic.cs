/*
 * Base for pop-up panels that scale in two stages with TweenScale. ShowPanel starts at 0.7 and
 * overshoots to 1.2, while HidePanel grows to 1.2 first. Both hand off to TweenOutFinish, which
 * reads isShow to either settle at 1 or shrink to 0.7. After shrinking, TweenInFinish deactivates
 * the panel and restores the drag menu.
 */
using UnityEngine;

public class InterfacePanelBasic : MonoBehaviour {
    private bool isShow;

    public void ClosePanel()
    {
        HidePanel();
    }

    protected void ShowPanel()
    {
        isShow = true;
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        TweenScale tt = TweenScale.Begin(gameObject, 0.1f, new Vector3(1.2f, 1.2f, 1f));
        tt.eventReceiver = gameObject;
        tt.callWhenFinished = "TweenOutFinish";
    }

    protected void HidePanel()
    {
        isShow = false;
        TweenScale tt = TweenScale.Begin(gameObject, 0.15f, new Vector3(1.2f, 1.2f, 1f));
        tt.eventReceiver = gameObject;
        tt.callWhenFinished = "TweenOutFinish";
    }

    /// <summary>
    /// Reads isShow at tween end, so a ShowPanel or HidePanel call made mid-animation decides the
    /// second stage.
    /// </summary>
    void TweenOutFinish()
    {
        if (isShow)
        {
            TweenScale tt = TweenScale.Begin(gameObject, 0.15f, new Vector3(1f, 1f, 1f));
        }
        else
        {
            TweenScale tt = TweenScale.Begin(gameObject, 0.1f, new Vector3(0.7f, 0.7f, 0.7f));
            tt.eventReceiver = gameObject;
            tt.callWhenFinished = "TweenInFinish";
        }
    }

    void TweenInFinish()
    {
        gameObject.SetActive(false);
        DragMenuMain.Instance.ShowDragMenu(true);
    }
}
