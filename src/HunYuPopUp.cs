/*
 * Pop-up that shows a text and holds one callback. RequesthunYu runs the callback once and hides
 * the pop-up, and SetVisible(false) drops it, so a closed pop-up never fires an old callback.
 */
using UnityEngine;

public class HunYuPopUp : MonoBehaviour {

    public delegate void PopUpHandler();

    public UILabel popText_;

    private PopUpHandler popUpHandler;
    
	void Start () 
    {
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetPopText(string popText, PopUpHandler handler)
    {
        if (popText_ != null)
        {
           popText_.text = popText;
        }

        popUpHandler = handler;
        SetVisible(true);
    }

    public void RequesthunYu()
    {
        if (popUpHandler != null)
        {
            popUpHandler();    
            popUpHandler = null;
            SetVisible(false);
        }
    }

    public void SetVisible(bool show)
    {
        if (!show) 
        {
            popUpHandler = null;
        }
        gameObject.SetActive(show);
    }
}
