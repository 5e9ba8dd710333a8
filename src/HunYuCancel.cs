using UnityEngine;

/// <summary>
/// Cancel button; the HunYuPopUp must sit on the parent.
/// </summary>
public class HunYuCancel : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hiding the popup also drops its pending action.
    /// </summary>
    void OnClick()
    {
        HunYuPopUp hunYuPoup = transform.parent.GetComponent<HunYuPopUp>();
        if (hunYuPoup != null)
        {
            hunYuPoup.SetVisible(false);
        }
    }
}
