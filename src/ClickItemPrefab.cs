/*
 * Item slot in the item list that toggles its highlight on click. Selecting turns off the light
 * and flag of every entry in the controller's itemsList, lights this one and asks the controller
 * to show info for prefabN. Clicking an already selected slot clears the controller's selection
 * instead. The drag panel is reset after every click, even when the list is empty.
 */
using UnityEngine;

public class ClickItemPrefab : MonoBehaviour
{

    public UISprite light;
    public UISprite itemIcon;
    public UILabel numLabel;
    public bool isSelected = false;

    /// <summary>
    /// Index handed to setItemInfoShow when this slot becomes selected.
    /// </summary>
    public int prefabN;

    ItemsController ic; 

	// Use this for initialization
	void Start () {
        ic = InterfaceMain.Instance.ItemsController;
      	}
	
	// Update is called once per frame
	void Update () {
	}


    void selectItem()
    {
        foreach ( GameObject g in ic.itemsList)
        {
            g.transform.GetComponent<ClickItemPrefab>().light.gameObject.SetActive(false);
            g.transform.GetComponent<ClickItemPrefab>().isSelected = false;
        }
        light.gameObject.SetActive(true);
        isSelected = true;
    }

    void OnClick()
    {
        if (ic.itemsList.Count > 0)
        {
            if (!isSelected)
            {
                selectItem();
                ic.setItemInfoShow(prefabN);
            }
            else if (isSelected)
            {
                ic.selectN = -1;
                ic.selectedNumLabel.text = "0";
                light.gameObject.SetActive(false);
                isSelected = false;
            }
        }
        ic.resetDragPanel();
    }
}
