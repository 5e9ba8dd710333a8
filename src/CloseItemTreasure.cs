using UnityEngine;

public class CloseItemTreasure : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        // Hides the treasure tip at once, with no tween.
        InterfaceMain.Instance.ItemsController.TreasureTipPanel.gameObject.SetActive(false);
    }
}
