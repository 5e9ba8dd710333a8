using UnityEngine;

/// <summary>
/// Closing the buy panel refreshes it first, so it reopens with current values.
/// </summary>
public class CloseBuyPanel : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // The parent must hold a BuyHunYuController.
        transform.parent.gameObject.GetComponent<BuyHunYuController>().RefreshBuyHunYuPanel();
        transform.parent.gameObject.SetActive(false);
    }
}
