/*
 * Turns a horizontal drag over the exchange list into a page turn. OnPress records where the press
 * began, and Update watches the pointer while it is held. Once the pointer has moved more than 50
 * pixels, Update asks ExChangeManager whether that side has a page, slides the panel 850 units and
 * changes the page. MoveEnd then snaps the panel back and redraws it.
 */
using UnityEngine;

public class ExChangeDargPanel : MonoBehaviour
{
    public ExChangeManager ExChangeController;
    public TweenPosition MovePanelTween;
    public BoxCollider MoveBox;
    /// <summary>
    /// Set only while the press lasts and cleared after a turn, so one drag turns at most one page.
    /// </summary>
    bool StartDarg;
    float StartDargXpos;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (StartDarg)
        {
            // A rightward drag goes to the previous page (CanDarg(false)) and a leftward one to
            // the next, since PageChange(true) raises Page.
            if (Input.mousePosition.x - StartDargXpos > 50)
            {
                if (ExChangeController.CanDarg(false))
                {
                    MoveBox.enabled = false;
                    StartDarg = false;
                    MovePanelTween.to = new Vector3(850, 0, 0);
                    MovePanelTween.Reset();
                    MovePanelTween.Play(true);
                    // Page changes now, but the slots are rebuilt only in MoveEnd, so the old
                    // content stays in view while the panel slides.
                    ExChangeController.PageChange(false);
                }
            }
            else if (Input.mousePosition.x - StartDargXpos < -50)
            {
                if (ExChangeController.CanDarg(true))
                {
                    MoveBox.enabled = false;
                    StartDarg = false;
                    MovePanelTween.to = new Vector3(-850, 0, 0);
                    MovePanelTween.Reset();
                    MovePanelTween.Play(true);
                    ExChangeController.PageChange(true);
                }
            }
        }
    }
    void OnPress(bool isPress)
    {
        if (isPress)
        {
            StartDargXpos = Input.mousePosition.x;
            StartDarg = true;
        }
        else
        {
            StartDarg = false;
        }
    }
    public void MoveEnd()
    {
        MovePanelTween.transform.localPosition=Vector3.zero;
        ExChangeController.RefreshPanel();
        MoveBox.enabled = true;
    }
}
