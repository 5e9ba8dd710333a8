using UnityEngine;

public class ConsumItemBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        ItemsController ic = InterfaceMain.Instance.ItemsController;
        // Clears the selection first, so a selected index cannot point into the old list after the
        // filter changes.
        ic.selectN = -1;
        ic.selectedNumLabel.text = "0";
        ic.consumableOrAll = 1;
        // Filter 1 here, where the panel opens with -1; the labels are set after the list is
        // rebuilt.
        ic.setItemList( 1 );
        ic.setLabelBtn();
    }
}
