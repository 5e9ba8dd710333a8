// Stand-in for the NGUI library: panels, scrolling and layout (UIPanel, UIDraggablePanel, UIDragPanelContents, SpringPanel, UIGrid, UITable, UICenterOnChild, UIViewport).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the widgets under it. clipRange is the visible area in the panel's own space: centre x,
/// y, then width and height.
/// </summary>
public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector4 mClipRange;

    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }
}

/// <summary>
/// A scroll view: dragging moves the panel and shifts its clipRange back by the same amount, so
/// the visible area stays in place while the content moves.
/// </summary>
public class UIDraggablePanel : IgnoreTimeScale
{
    /// <summary>
    /// Scrolls back to the start: the content's left and top edges on the visible area's left and
    /// top edges, on each axis where the content is larger than the area.
    /// </summary>
    public void ResetPosition()
    {
        UIPanel panel = GetComponent<UIPanel>();
        Vector3 min, max;
        if (panel == null || !NGUITools.WidgetBounds(transform, out min, out max)) return;

        Vector4 cr = panel.clipRange;
        Vector3 offset = Vector3.zero;
        if (max.x - min.x > cr.z) offset.x = min.x + cr.z * 0.5f - cr.x;
        if (max.y - min.y > cr.w) offset.y = max.y - cr.w * 0.5f - cr.y;
        transform.localPosition -= offset;
        cr.x += offset.x;
        cr.y += offset.y;
        panel.clipRange = cr;
    }

    /// <summary>
    /// A press on the content stops the panel's spring, so the finger holds it.
    /// </summary>
    public void Press(bool pressed)
    {
        if (!pressed) return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>
    /// The finger moved by delta, in the panel's units: the content moves with it.
    /// </summary>
    public void Drag(Vector2 delta)
    {
        transform.localPosition += new Vector3(delta.x, delta.y, 0f);
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null) return;
        Vector4 cr = panel.clipRange;
        cr.x -= delta.x;
        cr.y -= delta.y;
        panel.clipRange = cr;
    }
}

/// <summary>
/// Put on the content of a scroll view so that pressing and dragging it works the panel: the one
/// set, or else the nearest above it.
/// </summary>
public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;

    void Start()
    {
        for (Transform t = transform; draggablePanel == null && t != null; t = t.parent)
            draggablePanel = t.GetComponent<UIDraggablePanel>();
    }

    void OnPress(bool pressed)
    {
        SucaiCardOnPress(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && draggablePanel != null) draggablePanel.Drag(delta);
    }

    /// <summary>
    /// The project's own addition: the press handling, callable from a material card's button.
    /// </summary>
    public void SucaiCardOnPress(bool pressed)
    {
        if (enabled && draggablePanel != null) draggablePanel.Press(pressed);
    }
}

/// <summary>
/// Springs a panel to `target`, shifting its clipRange with it, and turns itself off there.
/// </summary>
public class SpringPanel : IgnoreTimeScale
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    float mThreshold = 0f;

    void Update()
    {
        Transform trans = transform;
        Vector3 before = trans.localPosition;
        if (mThreshold == 0f) mThreshold = (target - before).magnitude * 0.005f;

        // NGUI's spring: each millisecond closes strength thousandths of what is left.
        double ms = Math.Round(Math.Min(Time.deltaTime, 1f) * 1000f);
        Vector3 after = before + (target - before) * (float)(1.0 - Math.Pow(1.0 - 0.001 * strength, ms));
        if ((after - target).magnitude <= mThreshold)
        {
            after = target;
            enabled = false;
        }
        trans.localPosition = after;

        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x;
            cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
    }
}

/// <summary>
/// Lays its active children out in cells of cellWidth by cellHeight, left to right and then
/// downwards, maxPerLine to a row (0: one row), in name order if sorted.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = false;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = NGUITools.ActiveChildren(transform, sorted);
        int x = 0;
        int y = 0;
        foreach (Transform t in list)
        {
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

/// <summary>
/// Lays its active children out by their own sizes (the box around their widgets), `columns` to a
/// row (0: one row) and rows downwards; each column is as wide as its widest child and each row
/// as high as its highest, with `padding` around every child.
/// </summary>
public class UITable : MonoBehaviour
{
    public int columns = 0;
    public Vector2 padding;
    public bool sorted = false;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = NGUITools.ActiveChildren(transform, sorted);
        int count = list.Count;
        int cols = (columns > 0) ? columns : count;
        int rows = (cols > 0) ? (count + cols - 1) / cols : 0;
        Vector3[] mins = new Vector3[count];
        Vector3[] maxs = new Vector3[count];
        float[] widths = new float[cols];
        float[] heights = new float[rows];

        for (int i = 0; i < count; ++i)
        {
            NGUITools.WidgetBounds(list[i], out mins[i], out maxs[i]);
            mins[i] = Vector3.Scale(mins[i], list[i].localScale);
            maxs[i] = Vector3.Scale(maxs[i], list[i].localScale);
            widths[i % cols] = Math.Max(widths[i % cols], maxs[i].x - mins[i].x);
            heights[i / cols] = Math.Max(heights[i / cols], maxs[i].y - mins[i].y);
        }

        float xOffset = 0f;
        float yOffset = 0f;
        for (int i = 0; i < count; ++i)
        {
            Transform t = list[i];
            t.localPosition = new Vector3(xOffset + padding.x - mins[i].x, -yOffset - padding.y - maxs[i].y, t.localPosition.z);
            xOffset += widths[i % cols] + padding.x * 2f;
            if (i % cols == cols - 1)
            {
                xOffset = 0f;
                yOffset += heights[i / cols] + padding.y * 2f;
            }
        }
    }
}

/// <summary>
/// Centres its scroll view on the nearest child when a drag ends; with no pointer here it is
/// only switched on and off.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
}

/// <summary>
/// NGUI fits its camera between two corners from this; fullSize is the orthographic size for the
/// full screen. Here it only keeps the value.
/// </summary>
public class UIViewport : MonoBehaviour
{
    public float fullSize = 1f;
}
