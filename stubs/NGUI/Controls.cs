// Stand-in for the NGUI library: buttons and inputs (UIButtonColor, UIButton, UIInput, UISlider, UIButtonMessage, UIButtonActivate).
using System;
using UnityEngine;

/// <summary>
/// Colours a button's widget. defaultColor is the widget's colour when the button starts.
/// </summary>
public class UIButtonColor : MonoBehaviour
{
    Color mColor = Color.white;
    bool mStarted = false;

    public Color defaultColor
    {
        get { Init(); return mColor; }
        set { Init(); mColor = value; }
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        UIWidget widget = GetComponentInChildren<UIWidget>();
        if (widget != null) mColor = widget.color;
    }

    /// <summary>
    /// Turns the widget to defaultColor when enabled, grey when not; at once if immediate,
    /// otherwise over 0.15 s.
    /// </summary>
    public void UpdateColor(bool shouldBeEnabled, bool immediate)
    {
        Init();
        Color c = shouldBeEnabled ? mColor : Color.grey;
        TweenColor.Begin(gameObject, immediate ? 0f : 0.15f, c);
    }
}

/// <summary>
/// A button that can be switched off: switching turns the button and its collider (if any) on or
/// off, so it takes no clicks, and greys it.
/// </summary>
public class UIButton : UIButtonColor
{
    [SerializeField] bool mEnabled = true;

    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return (col != null) ? col.enabled : mEnabled;
        }
        set
        {
            if (isEnabled == value) return;
            mEnabled = value;
            enabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            UpdateColor(value, false);
        }
    }
}

/// <summary>
/// A text field. Only one input is selected at a time.
/// </summary>
public class UIInput : MonoBehaviour
{
    static UIInput mSelected;

    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }

    public bool selected
    {
        get { return mSelected == this; }
        set
        {
            if (value) mSelected = this;
            else if (mSelected == this) mSelected = null;
        }
    }
}

/// <summary>
/// A bar: sliderValue runs from 0 to 1; foreground is the part that fills.
/// </summary>
public class UISlider : IgnoreTimeScale
{
    public Transform foreground;

    [SerializeField] float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set { mValue = Math.Max(0f, Math.Min(1f, value)); }
    }
}

/// <summary>
/// A button that calls a method by name when clicked: functionName on the scripts of target, or
/// of this object where no target is set.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// A button that shows (state true) or hides its target object when clicked.
/// </summary>
public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    void OnClick()
    {
        if (target != null) target.SetActive(state);
    }
}
