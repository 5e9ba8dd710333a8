/*
 * Child button that forwards its click to the ChooseHunYuBtn on its parent, and can swap the
 * sprite of its OpenDes child and resize it to pixel size.
 */
using UnityEngine;

public class OpenButton : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        ChooseHunYuBtn chooseHunYuBtn = transform.parent.GetComponent<ChooseHunYuBtn>();
        if (chooseHunYuBtn != null)
        {
            chooseHunYuBtn.OnClick();
        }
    }

    public void SetOpenButton(string spName)
    {
        UISprite openBut = transform.FindChild("OpenDes").GetComponent<UISprite>();
        if (openBut != null)
        {
            openBut.spriteName = spName;
            openBut.MakePixelPerfect();
        }
    }
}
