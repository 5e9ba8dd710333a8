/*
 * Places a tip at the pointer: moves to the mouse's world point, offsets by (-40, 30, -5) locally,
 * sets the text and replays both colour tweens forward from their start.
 */
using UnityEngine;

public class ShowTips : MonoBehaviour {
   

    public TweenColor LabelColor;
    public TweenColor BgColor;
    public UILabel Label;
    public UISprite Bg;
    public void ShowTip(string message)
    {
        Vector3 worldPoint = Camera.mainCamera.ViewportToWorldPoint(Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition));
        this.transform.position = worldPoint;
        transform.localPosition += new Vector3(-40, 30, -5);
        Label.text = message;
        LabelColor.Reset();
        BgColor.Reset();
        LabelColor.Play(true);
        BgColor.Play(true);
    }
}
