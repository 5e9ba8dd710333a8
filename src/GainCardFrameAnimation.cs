using UnityEngine;

/// <summary>
/// 抽卡动画: the frame animation played before each drawn card; at its end the controller shows
/// the card (ShowCardInfo).
/// </summary>
public class GainCardFrameAnimation : FrameAnimation
{
    public GetNewCardAnimationControler Controler;

    public void play()
    {
        gameObject.SetActive(true);
        EventObject = Controler.gameObject;
        EventFunction = "ShowCardInfo";
        PlayAgain();
    }
}
