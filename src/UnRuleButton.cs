/*
 * On click, converts the mouse position into a pixel of this object's texture, scaled by the main
 * camera's orthographicSize and offset by the object's local position, then logs that pixel's
 * colour, its coordinates and the texture size.
 */
using UnityEngine;

public class UnRuleButton : MonoBehaviour 
{
	void OnClick()
	{
        UITexture txt = GetComponent<UITexture>();
        Texture2D tex2d = txt.mainTexture as Texture2D;

        float X = Camera.mainCamera.orthographicSize;
        int x = (int)((tex2d.width / 2 - transform.localPosition.x) + Input.mousePosition.x * X - Screen.width / 2*X);
        int y = (int)(tex2d.height / 2 + (transform.localPosition.y - Input.mousePosition.y * X + Screen.height / 2 * X));

        Color TEST = tex2d.GetPixel(x, y);
        Debug.LogError(x + "||" + y);
        Debug.LogError(TEST);
        Debug.LogError(tex2d.width + "||" + tex2d.height);
    }
}
