using UnityEngine;

/// <summary>
/// 序列帧动画: shows the frames ImageName_01, ImageName_02 … up to frameNumber on the UISprite of
/// this object, one every Speed seconds. Enabling the script starts it from the first frame.
/// When a pass ends (except in Loop and Rotate), EventFunction is called on EventObject by
/// SendMessage.
/// </summary>
public class FrameAnimation : MonoBehaviour
{
    //资源名字，帧名为 名字_01、名字_02…
    public string ImageName;
    //总共的帧数
    public int frameNumber;
    //每帧的时间（秒）
    public float Speed = 0.08f;
    /// <summary>
    /// Once: plays one pass, then hides the sprite. StayEnd: plays one pass and keeps the last
    /// frame. Loop: repeats without end. EndLoop: repeats, calling back at the end of each pass.
    /// Rotate: runs forwards, then backwards, without end.
    /// </summary>
    public FrameAnimMode Mode;
    //播放完毕时需要Call的对象
    public GameObject EventObject;
    //播放完毕Call对象里的function
    public string EventFunction;

    private UISprite sprite;
    private int nowFrame;
    private int step;
    private float timing;

    void OnEnable()
    {
        sprite = GetComponent<UISprite>();
        nowFrame = 1;
        step = 1;
        timing = 0f;
    }

    void Update()
    {
        timing += Time.deltaTime;
        if (timing < Speed)
        {
            return;
        }
        timing -= Speed;
        nowFrame += step;

        if (nowFrame > frameNumber)
        {
            switch (Mode)
            {
                case FrameAnimMode.Once:
                    sprite.enabled = false;
                    enabled = false;
                    CallEvent();
                    return;
                case FrameAnimMode.StayEnd:
                    enabled = false;
                    CallEvent();
                    return;
                case FrameAnimMode.Loop:
                    nowFrame = 1;
                    break;
                case FrameAnimMode.EndLoop:
                    nowFrame = 1;
                    CallEvent();
                    break;
                case FrameAnimMode.Rotate:
                    step = -1;
                    nowFrame = frameNumber - 1;
                    break;
            }
        }
        else if (nowFrame < 1)
        {
            // Only Rotate runs backwards: it turns forwards again at the first frame.
            step = 1;
            nowFrame = 2;
        }
        ShowFrame();
    }

    /// <summary>
    /// Starts again from the first frame, showing the sprite again.
    /// </summary>
    public void PlayAgain()
    {
        enabled = true;
        OnEnable();
        sprite.enabled = true;
        ShowFrame();
    }

    void ShowFrame()
    {
        sprite.spriteName = ImageName + "_" + nowFrame.ToString("00");
    }

    void CallEvent()
    {
        if (EventObject != null && !string.IsNullOrEmpty(EventFunction))
        {
            EventObject.SendMessage(EventFunction);
        }
    }
}
