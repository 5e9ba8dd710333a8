using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scrolls the server's banner messages across the hub, one after another from right to left.
/// </summary>
public class SysWordMsgManager : MonoBehaviour
{
    public UILabel MsgLabel;

    // Half the banner's width and the scroll speed in units per second.
    private const float HalfWidth = 300f;
    private const float Speed = 80f;

    private Queue<string> msgQueue = new Queue<string>();
    private bool isShowing;

    public void InputMsg(string msg)
    {
        msgQueue.Enqueue(msg);
        if (!isShowing)
        {
            ShowNextMsg();
        }
    }

    /// <summary>
    /// Also the tween's finish callback, called by name.
    /// </summary>
    void ShowNextMsg()
    {
        if (msgQueue.Count == 0)
        {
            isShowing = false;
            MsgLabel.gameObject.SetActive(false);
            return;
        }
        isShowing = true;
        MsgLabel.gameObject.SetActive(true);
        MsgLabel.text = msgQueue.Dequeue();
        // relativeSize times the font scale gives the text width, as in ChatItem.
        float width = MsgLabel.relativeSize.x * MsgLabel.transform.localScale.x;
        Vector3 pos = MsgLabel.transform.localPosition;
        MsgLabel.transform.localPosition = new Vector3(HalfWidth, pos.y, pos.z);
        TweenPosition tween = TweenPosition.Begin(MsgLabel.gameObject, (HalfWidth * 2 + width) / Speed,
            new Vector3(-HalfWidth - width, pos.y, pos.z));
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "ShowNextMsg";
    }
}
