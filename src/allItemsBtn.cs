using UnityEngine;

public class allItemsBtn : MonoBehaviour {
	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}

    /// <summary>
    /// Switches to show-all, clears the selection and the quantity, and redraws the grid.
    /// </summary>
    void OnClick()
    {
        ItemsController itemsController = InterfaceMain.Instance.ItemsController;
        itemsController.selectN = -1;
        itemsController.selectedNumLabel.text = "0";
        itemsController.consumableOrAll = -1;
        itemsController.setItemList(-1);
        itemsController.setLabelBtn();
    }
}
