/*
 * Each property finds a named child (Info, RightText or LeftText) on every access and sets its
 * UILabel text. Only Pay, which holds the price, can also be read.
 */
using UnityEngine;



public class DrawCardItem : MonoBehaviour
{

    public string Info
    {
        set { transform.FindChild("Info").GetComponent<UILabel>().text = value; }
    }
    public string Pay
    {
        get { return transform.FindChild("RightText").GetComponentInChildren<UILabel>().text; }
        set { transform.FindChild("RightText").GetComponentInChildren<UILabel>().text = value; }
    }
    public string Dtime
    {
        set { transform.FindChild("LeftText").GetComponentInChildren<UILabel>().text = value; }
    }
}
