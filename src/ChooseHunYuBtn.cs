/*
 * One of three choice buttons (primary, advance, grade) under a ChooseHunYuControler.
 * SetChooseType restyles the button for hunyu or drum mode by swapping its background sprite, tips
 * text and the setting passed to OpenButton. OnClick forwards the choice to the controller on the
 * direct parent.
 */
using UnityEngine;

public class ChooseHunYuBtn : MonoBehaviour
{
    public enum HunYuType
    {
        primary,
        advance,
        grade,
    }

    /// <summary>
    /// Set per button; it decides both the styling and which Choose method a click calls.
    /// </summary>
    public ChooseHunYuBtn.HunYuType hunyutype;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetChooseType(ChooseHunYuControler.ChooseType type)
    {
        UISprite background = transform.FindChild("Background").GetComponentInChildren<UISprite>();
        UILabel tips = transform.FindChild("tips").GetComponent<UILabel>();
        OpenButton button = transform.GetComponentInChildren<OpenButton>();
        // Without a background sprite or an OpenButton there is nothing to restyle, so the call
        // returns without changes.
        if (background == null || button == null)
        {
            return;
        }

        if (type == ChooseHunYuControler.ChooseType.hunyu)
        {
            if (hunyutype == ChooseHunYuBtn.HunYuType.primary)
            {
                tips.text = string.Empty;
                background.spriteName = "Hunyu1";
                button.SetOpenButton("openNeed0");
            }
            else if (hunyutype == ChooseHunYuBtn.HunYuType.advance)
            {
                tips.text = "战力提升上限+5%";
                background.spriteName = "Hunyu2";
                button.SetOpenButton("openNeed20w");
            }
            else if (hunyutype == ChooseHunYuBtn.HunYuType.grade)
            {
                tips.text = "战力提升上限+10%";
                background.spriteName = "Hunyu3";
                button.SetOpenButton("openNeed500");
            }
        }
        else if (type == ChooseHunYuControler.ChooseType.drum)
        {
            // Drum mode never writes the tips label, so any text set earlier in hunyu mode stays
            // visible.
            if (hunyutype == ChooseHunYuBtn.HunYuType.primary)
            {     
                background.spriteName = "zhangu1";
                button.SetOpenButton("openNeed5000");
            }
            else if (hunyutype == ChooseHunYuBtn.HunYuType.advance)
            {
               
                background.spriteName = "zhangu2";
                button.SetOpenButton("openNeed50");
            }
            else if (hunyutype == ChooseHunYuBtn.HunYuType.grade)
            {
                background.spriteName = "zhangu3";
                button.SetOpenButton("openNeed100");
            }
        }
    }

    public void OnClick()
    {
        // Only the immediate parent is searched, so a button nested deeper does nothing when
        // clicked.
        ChooseHunYuControler chooseControler = transform.parent.GetComponent<ChooseHunYuControler>();
        if (chooseControler == null)
        {
            return;
        }
        if (hunyutype == ChooseHunYuBtn.HunYuType.primary)
        {
            chooseControler.ChoosePrimary();
        }
        else if (hunyutype == ChooseHunYuBtn.HunYuType.advance)
        {
            chooseControler.ChooseAdvance();
        }
        else
        {
            chooseControler.ChooseGrade();
        }
    }
}
