// Stand-in for the NGUI library: NGUITools (sound) and the helpers the layout classes share.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static AudioSource PlaySound(AudioClip clip)
    {
        return PlaySound(clip, 1f, 1f);
    }

    /// <summary>
    /// Plays the clip once through an AudioSource on the main camera (added if missing), where
    /// the scene's listener is.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip == null || volume <= 0.01f) return null;
        Camera cam = Camera.main;
        if (cam == null) return null;
        AudioSource source = cam.GetComponent<AudioSource>();
        if (source == null) source = cam.gameObject.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    /// <summary>
    /// The active children of a transform, in name order if sorted.
    /// </summary>
    internal static List<Transform> ActiveChildren(Transform parent, bool sorted)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        if (sorted) list.Sort(delegate(Transform a, Transform b) { return string.Compare(a.name, b.name); });
        return list;
    }

    /// <summary>
    /// The box around the widgets under root (root's own included), in root's space. Each widget
    /// is centred on its position and is its relativeSize times its scale, as NGUI 2.x sizes
    /// them. False when there is no widget.
    /// </summary>
    internal static bool WidgetBounds(Transform root, out Vector3 min, out Vector3 max)
    {
        min = Vector3.zero;
        max = Vector3.zero;
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i)
        {
            Vector2 size = widgets[i].relativeSize;
            Vector3 centre = Vector3.zero;
            Vector3 half = new Vector3(size.x * 0.5f, size.y * 0.5f, 0f);
            for (Transform p = widgets[i].transform; p != root; p = p.parent)
            {
                centre = p.localPosition + Vector3.Scale(p.localScale, centre);
                half = Vector3.Scale(p.localScale, half);
            }
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), 0f);
            Vector3 lo = centre - half;
            Vector3 hi = centre + half;
            if (i == 0)
            {
                min = lo;
                max = hi;
            }
            else
            {
                min = new Vector3(Math.Min(min.x, lo.x), Math.Min(min.y, lo.y), Math.Min(min.z, lo.z));
                max = new Vector3(Math.Max(max.x, hi.x), Math.Max(max.y, hi.y), Math.Max(max.z, hi.z));
            }
        }
        return widgets.Length > 0;
    }
}
