// Stand-in for the NGUI library: the widgets (UIWidget, UILabel, UISprite, UITexture).
using System;
using UnityEngine;

/// <summary>
/// Base of everything NGUI draws. It keeps its colour, material and texture; in NGUI 2.x a
/// widget's size is its transform's scale.
/// </summary>
public class UIWidget : MonoBehaviour
{
    [SerializeField] Color mColor = Color.white;
    [SerializeField] Material mMat;
    [SerializeField] Texture mTex;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public virtual Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    /// <summary>
    /// The material's texture when there is a material, otherwise the texture set here.
    /// </summary>
    public virtual Texture mainTexture
    {
        get { return (mMat != null) ? mMat.mainTexture : mTex; }
        set
        {
            mTex = value;
            if (mMat != null) mMat.mainTexture = value;
        }
    }

    /// <summary>
    /// Size in units of the scale: one for sprites and textures.
    /// </summary>
    public virtual Vector2 relativeSize
    {
        get { return new Vector2(1f, 1f); }
    }

    /// <summary>
    /// Rounds the scale and the position to whole pixels.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3((float)Math.Round(scale.x), (float)Math.Round(scale.y), 1f);
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3((float)Math.Round(pos.x), (float)Math.Round(pos.y), (float)Math.Round(pos.z));
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = (value != null) ? value : ""; }
    }

    /// <summary>
    /// Printed size in units of the font size (the label's scale). With no font to measure, each
    /// character counts one em: the longest line wide, one em per line high.
    /// </summary>
    public override Vector2 relativeSize
    {
        get
        {
            string[] lines = mText.Split('\n');
            int width = 0;
            foreach (string line in lines)
            {
                if (line.Length > width) width = line.Length;
            }
            return new Vector2(width, lines.Length);
        }
    }
}

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

public class UITexture : UIWidget
{
}
