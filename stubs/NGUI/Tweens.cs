// Stand-in for the NGUI library: the tweens (IgnoreTimeScale, UITweener and its Tween* kinds).
using System;
using UnityEngine;

/// <summary>
/// NGUI's base for scripts that animate while the game is paused. Here they all step with the
/// engine's Time.deltaTime.
/// </summary>
public class IgnoreTimeScale : MonoBehaviour
{
}

/// <summary>
/// Moves a value from `from` to `to` over `duration` seconds, forwards or backwards. When it gets
/// to the end it sends callWhenFinished to eventReceiver and stops, unless that call started it
/// again.
/// </summary>
public abstract class UITweener : IgnoreTimeScale
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor = 0f;
    bool mForward = true;

    void Update()
    {
        // A zero duration ends on the next frame, as in NGUI.
        float amountPerDelta = (duration > 0f) ? 1f / duration : 1000f;
        mFactor += (mForward ? amountPerDelta : -amountPerDelta) * Time.deltaTime;

        if (mFactor > 1f || mFactor < 0f)
        {
            mFactor = Math.Max(0f, Math.Min(1f, mFactor));
            OnUpdate(mFactor);

            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            }

            // Reset or Play in the callback keeps the tween running.
            if ((mFactor == 1f && mForward) || (mFactor == 0f && !mForward))
            {
                enabled = false;
            }
        }
        else
        {
            OnUpdate(mFactor);
        }
    }

    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
    }

    public void Play()
    {
        Play(true);
    }

    /// <summary>
    /// Back to the start of the current direction, and the value set there.
    /// </summary>
    public void Reset()
    {
        mFactor = mForward ? 0f : 1f;
        OnUpdate(mFactor);
    }

    protected abstract void OnUpdate(float factor);

    /// <summary>
    /// The object's tween of type T (added if missing), set to play forwards from the start with
    /// no finish callback.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mForward = true;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>
    /// For Begin with no duration: the end value at once.
    /// </summary>
    protected void Finish()
    {
        mFactor = 1f;
        OnUpdate(1f);
        enabled = false;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        if (duration <= 0f) comp.Finish();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        if (duration <= 0f) comp.Finish();
        return comp;
    }
}

/// <summary>
/// Euler angles, turned through the in-between angles.
/// </summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localEulerAngles = from * (1f - factor) + to * factor;
    }
}

/// <summary>
/// Colours the first widget on the object or under it.
/// </summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponentInChildren<UIWidget>();
        if (widget != null)
        {
            widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
                from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
        }
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        UIWidget widget = go.GetComponentInChildren<UIWidget>();
        comp.from = (widget != null) ? widget.color : new Color(0f, 0f, 0f, 1f);
        comp.to = color;
        if (duration <= 0f) comp.Finish();
        return comp;
    }
}

/// <summary>
/// Moves, scales and turns the object from one transform's place to another's. With no `from`
/// it starts where the object was when it first moved.
/// </summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    bool mStarted = false;
    Vector3 mPos;
    Vector3 mScale;
    Quaternion mRot;

    protected override void OnUpdate(float factor)
    {
        if (to == null) return;
        Transform trans = transform;
        if (!mStarted)
        {
            mStarted = true;
            mPos = trans.position;
            mScale = trans.localScale;
            mRot = trans.rotation;
        }
        Vector3 pos = (from != null) ? from.position : mPos;
        Vector3 scale = (from != null) ? from.localScale : mScale;
        Quaternion rot = (from != null) ? from.rotation : mRot;
        trans.position = pos * (1f - factor) + to.position * factor;
        trans.localScale = scale * (1f - factor) + to.localScale * factor;
        trans.rotation = Lerp(rot, to.rotation, factor);
    }

    /// <summary>
    /// Turns from a to b the short way round (blended and normalised; exact at both ends).
    /// </summary>
    static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        float sign = (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) ? -1f : 1f;
        Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
            a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
        float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }
}
