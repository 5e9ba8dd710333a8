using UnityEngine;

/// <summary>
/// 看卡动画: the frame animation played when one card is looked at. The controller sets the card
/// to scale zero; at the end of the frames the card grows to full size, and the end of that tween
/// calls the controller's TweenFinish.
/// </summary>
public class CheckCardFrameAnimation : FrameAnimation
{
    public GetNewCardAnimationControler Controler;

    public void play()
    {
        gameObject.SetActive(true);
        EventObject = gameObject;
        EventFunction = "ShowCard";
        PlayAgain();
    }

    void ShowCard()
    {
        TweenScale tween = TweenScale.Begin(Controler.cardInfo.gameObject, 0.3f, Vector3.one);
        tween.eventReceiver = Controler.gameObject;
        tween.callWhenFinished = "TweenFinish";
    }
}
