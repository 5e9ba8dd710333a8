/*
 * Unity button handler that, unless isTimeClick(1) or a failed CheckPackage(1, 0) stops it, calls
 * one of three send methods on drawCardControler, chosen by drawCardType; any value other than
 * item1 or item2 goes to item3.
 */
using UnityEngine;

public class DrawCardBtn : ButtonBasic
{
    public enum DrawCardType
    {
        item1,
        item2,
        item3,
    }

    public DrawCardType drawCardType;
    public DrawCardControler drawCardControler;
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    void OnClick()
    {
        if(isTimeClick(1))return;
        if (!main.Instance.CheckPackage(1, 0))return;
        if (drawCardType == DrawCardType.item1)
        {
            drawCardControler.SendDrawCardItem1();
        }
        else if (drawCardType == DrawCardType.item2)
        {
            drawCardControler.SendDrawCardItem2();
        }
        else
        {
            drawCardControler.SendDrawCardItem3();
        }
    }
}
