using UnityEngine;

public class CloseItemLack : MonoBehaviour
{

	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClick()
    {
        // Hides the lack tip at once, with no tween.
        InterfaceMain.Instance.ItemsController.lackTipPanel.gameObject.SetActive(false);
    }
}
